/*
 * A clock weight that, when clicked, reports its position to the Clock. It sinks 0.15 units at 0.2
 * units per second, then rises back to where it started, taking 0.75 seconds each way. Clicks are
 * refused while it moves, so each trip comes from one AddPosition call.
 */
using UnityEngine;

public class ClockWeight : InteractiveObject
{
    public Clock clock;
    public string position;

    private Vector3 openPosition;
    private Vector3 targetPosition;
    private bool moving;
    private bool closing;
    private float moveSpeed = 0.2f;

    public override void Awake()
    {
        base.Awake();
        // The starting local position is the rest point that every rise returns to.
        openPosition = transform.localPosition;
    }

    private void Update()
    {
        if (moving) {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, targetPosition, moveSpeed * Time.deltaTime);
            float distance = Vector3.Distance(transform.localPosition, targetPosition);
            // MoveTowards reaches the target exactly, so this 0.01 test is met on the last step.
            if (distance <= 0.01) {
                moving = false;
                if (closing) {
                    closing = false;
                    // The end of the sink starts the rise, and the end of the rise leaves the
                    // weight idle.
                    Open();
                }
            }
        }
    }

    public override bool Interact()
    {
        if (!base.Interact() || moving) {
            return false;
        }

        Debug.Log("Set clock weight position: " + position);
        clock.AddPosition(position);
        Close();
        if (audioSource != null) {
            audioSource.Play();
        }

        return true;
    }

    private void Open()
    {
        targetPosition = openPosition;
        moving = true;
    }

    private void Close()
    {
        // The offset is taken from the current position. Because clicks are refused while moving,
        // this is the rest point.
        targetPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 0.15f, transform.localPosition.z);
        closing = true;
        moving = true;
    }
}
