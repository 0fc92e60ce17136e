/*
 * A panel that turns 60 degrees about local up per click and tracks six positions, 0 to 5. Update
 * eases toward the target rotation at 150 degrees per second. When the yaw matches, Update
 * advances position and asks RotateMatch to check the whole puzzle. Clicks that arrive during a
 * turn are ignored.
 */
using UnityEngine;

public class RotateMatchPanel : InteractiveObject
{
    /// <summary>
    /// The inspector value must match the panel's starting orientation, because position is only
    /// ever counted up from it.
    /// </summary>
    public int position;

    public int targetPosition;

    private RotateMatch rotateMatch;

    private int maxPosition = 5;

    private Quaternion targetRotation;

    private float rotateSpeed = 150f;

    private bool rotating;

    /// <summary>
    /// The angle is negative, so each turn goes the opposite way to a positive yaw; six turns make
    /// a full circle.
    /// </summary>
    private float rotationPerInteraction = -60f;

    public override void Awake()
    {
        base.Awake();
        rotateMatch = GetComponentInParent<RotateMatch>();
    }

    private void Update()
    {
        if (rotating)
        {
            // At 150 degrees per second, one 60-degree turn takes about 0.4 seconds.
            transform.localRotation = Quaternion.RotateTowards(transform.localRotation, targetRotation, rotateSpeed * Time.deltaTime);
            if (transform.localRotation.eulerAngles.y == targetRotation.eulerAngles.y)
            {
                Debug.Log("Rotation complete at " + transform.localRotation.y);
                rotating = false;
                IncrementPosition();
                rotateMatch.HandleCompleted();
            }
        }
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        if (!rotating)
        {
            Debug.Log("Starting rotation at " + transform.localRotation.y);
            targetRotation = transform.localRotation * Quaternion.AngleAxis(rotationPerInteraction, Vector3.up);
            rotating = true;
            if (audioSource != null)
            {
                audioSource.Play();
            }
        }

        return true;
    }

    public bool AtTargetPosition()
    {
        return position == targetPosition;
    }

    private void IncrementPosition()
    {
        // Example: with position 4 and target 1, three clicks give 5, then 0, then 1.
        position++;
        if (position > maxPosition)
        {
            position = 0;
        }
    }
}
