/*
 * A podium that rises 1 unit when triggered. Its crystal is hidden from Awake until Trigger shows
 * it. Update then carries the podium up at 0.75 units per second.
 */
using UnityEngine;

public class CrystalPodium : TriggerableObject
{
    public CrystalObject crystal;

    private Vector3 targetPosition;
    private bool moving;
    private float moveSpeed = 0.75f;

    private void Awake() 
    {
        crystal.gameObject.SetActive(false);
        // The target is fixed in Awake, so a later Trigger raises the podium to the same height.
        // The rise lasts about 1.33 seconds.
        targetPosition = new Vector3(transform.position.x, transform.position.y + 1.00f, transform.position.z);    
    }

    void Update()
    {
        if (moving)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);

            if (transform.position == targetPosition)
            {
                Debug.Log("Crystal podium movement complete.");
                moving = false;
            }
        }
    }

    public override void Trigger()
    {
        Debug.Log("Triggered crystal podium.");
        crystal.gameObject.SetActive(true);
        moving = true;
    }
}
