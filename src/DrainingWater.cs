/*
 * Lowers a water surface 0.5 below its starting height when triggered. At 0.1 units per second,
 * the drain takes 5 seconds.
 */
using UnityEngine;

public class DrainingWater : TriggerableObject
{
    private Vector3 targetPosition;
    private bool moving;
    private float moveSpeed = 0.10f;

    private void Awake() 
    {
        // The target is set once from the Awake position, so repeated triggers do not lower the
        // water further.
        targetPosition = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z);    
    }

    void Update()
    {
        if (moving)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

            if (transform.position == targetPosition)
            {
                Debug.Log("Draining water complete.");
                moving = false;
            }
        }
    }

    public override void Trigger()
    {
        Debug.Log("Triggered draining water.");
        moving = true;
    }
}
