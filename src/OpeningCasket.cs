/*
 * A casket lid that starts opening as soon as it wakes. Trigger sets a target turned -110 degrees
 * about the lid's own X axis. Update then turns the lid at 100 degrees per second, which takes
 * about 1.1 seconds.
 */
using UnityEngine;

public class OpeningCasket : TriggerableObject
{
    private Quaternion targetRotation;
    private bool rotating;
    private float openSpeed = 100.0f;

    private void Awake() 
    {
        // Calling Trigger from Awake plays the opening on scene load without any outside trigger.
        Trigger();    
    }

    public override void Trigger()
    {
        Debug.Log("Starting rotation at " + transform.rotation.y);
        // Right-multiplying applies the turn in local space, and each further Trigger adds another
        // -110 degrees from the current pose.
        targetRotation = transform.rotation * Quaternion.AngleAxis(-110, Vector3.right);
        rotating = true;
    }

    void Update()
    {
        if (rotating)
        {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, openSpeed * Time.deltaTime);

            // All three euler angles are compared, so the lid stops only at its target.
            if (transform.rotation.eulerAngles == targetRotation.eulerAngles)
            {
                Debug.Log("Rotation complete at " + transform.rotation.y);
                rotating = false;
            }
        }
    }
}
