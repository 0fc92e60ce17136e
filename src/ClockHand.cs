/*
 * Spins the object about its local Z axis at rotateSpeed degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

public class ClockHand : MonoBehaviour
{
    public float rotateSpeed;

    private void Update()
    {
        transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
    }
}
