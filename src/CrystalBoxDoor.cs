/*
 * Once Open is called, lowers the box door 0.35 below its starting position at 0.5 units per
 * second. Update stops it on arrival.
 */
using UnityEngine;

public class CrystalBoxDoor : MonoBehaviour
{
    private Vector3 targetPosition;
    private bool moving;
    private float moveSpeed = 0.5f;

    private void Awake()
    {
        targetPosition = new Vector3(transform.position.x, transform.position.y - 0.35f, transform.position.z);
    }

    void Update()
    {
        if (moving)
        {
            // MoveTowards does not step past its target, so the position reaches it and the check
            // below ends the move. The 0.35 drop at 0.5 per second takes 0.7 seconds.
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

            if (transform.position == targetPosition)
            {
                Debug.Log("Lowering box door movement complete.");
                moving = false;
            }
        }
    }

    public void Open()
    {
        moving = true;
    }
}
