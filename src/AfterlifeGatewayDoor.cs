/*
 * Slides the door along world X by moveOffset once Open is called. The destination is fixed in
 * Awake from the starting position, and Update moves the door there at a constant speed.
 */
using UnityEngine;

public class AfterlifeGatewayDoor : MonoBehaviour
{
    public float moveOffset;

    private Vector3 targetPosition;
    private bool moving;
    private float moveSpeed = 0.65f;

    private void Awake()
    {
        // With moveOffset 2 and a start at x 5, the door stops at x 7.
        targetPosition = new Vector3(transform.position.x + moveOffset, transform.position.y, transform.position.z);
    }

    void Update()
    {
        if (moving)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

            if (transform.position == targetPosition)
            {
                moving = false;
            }
        }
    }

    public void Open()
    {
        moving = true;
    }
}
