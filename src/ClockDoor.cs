/*
 * A door that, once clicked, turns -160 degrees about its own up axis at 80 degrees per second and
 * turns on the clock weights. Interact sets interactive to false, so the door opens only once.
 */
using UnityEngine;

public class ClockDoor : InteractiveObject
{
    public Clock clock;

    private Quaternion targetRotation;
    private bool rotating;
    private float openSpeed = 80;

    private void Update()
    {
        if (rotating) {
            // At 80 degrees per second, the 160-degree swing takes about two seconds.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, openSpeed * Time.deltaTime);
            if (transform.rotation.eulerAngles.y == targetRotation.eulerAngles.y) {
                Debug.Log("Rotation complete at " + transform.rotation.y);
                rotating = false;
            }
        }
    }

    public override bool Interact()
    {
        if (!base.Interact()) {
            return false;
        }

        interactive = false;

        Open();
        clock.ActivateWeights();
        if (audioSource != null) {
            audioSource.Play();
        }

        return true;
    }

    public void Open()
    {
        Debug.Log("Starting rotation at " + transform.rotation.y);
        // Multiplying on the right turns the door about its own local up axis, and the negative
        // axis makes the turn -160 degrees.
        targetRotation = transform.rotation * Quaternion.AngleAxis(160f, Vector3.up * -1);
        rotating = true;
        if (audioSource != null) {
            audioSource.Play();
        }
    }
}
