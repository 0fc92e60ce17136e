/*
 * Swings the book's top half 180 degrees about the negative X axis after a single interaction.
 * Update turns it at openSpeed degrees per second until its local euler angles match the target.
 */
using UnityEngine;

public class Book : InteractiveObject
{
    public GameObject topHalf;
    
    private Quaternion targetRotation;
    private bool rotating;
    private float openSpeed = 80.0f;

    void Update()
    {
        if (rotating)
        {   
            
            // At 80 degrees per second, the 180-degree swing takes about 2.25 seconds.
            topHalf.transform.localRotation = Quaternion.RotateTowards(topHalf.transform.localRotation, targetRotation, openSpeed * Time.deltaTime);

            // Completion is judged on all three euler angles of the local rotation.
            if (topHalf.transform.localRotation.eulerAngles == targetRotation.eulerAngles)
            {
                Debug.Log("Rotation complete at " + topHalf.transform.localRotation.y);
                rotating = false;
            }
        }
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        // Interaction is turned off before opening, so a second interaction is refused by the base
        // check.
        interactive = false;
        Open();

        return true;
    }

    public void Open()
    {
        Debug.Log("Starting rotation at " + topHalf.transform.localRotation.y);
        // The target is relative to the current local rotation, so the swing is applied on top of
        // whatever pose the half starts in.
        targetRotation = topHalf.transform.localRotation * Quaternion.AngleAxis(180, Vector3.left);
        rotating = true;
    }
}
