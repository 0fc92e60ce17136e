/*
 * Spins the object about its local Y axis at 50 degrees per second.
 */
using UnityEngine;

public class RotatingProps : MonoBehaviour
{
    private float rotateSpeed = 50;

    void Update()
    {
        transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
    }
}
