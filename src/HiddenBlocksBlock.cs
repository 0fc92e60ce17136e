/*
 * A block that turns a quarter turn about its local up axis each time it is used, and counts its
 * turns in position, which wraps through 0 to 3. Interact and Randomize only set a target
 * rotation; Update eases toward that target and advances position once the yaw matches. Randomize
 * chains a run of turns, each one started from Update as the previous one ends. Reset returns both
 * the rotation and position to zero, so the two stay in step.
 */
using UnityEngine;

public class HiddenBlocksBlock : InteractiveObject
{
    public int position;

    public int targetPosition;

    private int maxPosition = 3;

    private Quaternion targetRotation;

    private float rotateSpeed = 500f;

    private bool rotating;

    private bool continuousRotation;

    private float rotationPerInteraction = 90f;

    private int randomizeRotations;

    private int randomizeRotationProgress;

    public override void Awake()
    {
        Reset();
    }

    public void Update()
    {
        if (rotating)
        {
            transform.localRotation = Quaternion.RotateTowards(transform.localRotation, targetRotation, rotateSpeed * Time.deltaTime);
            // Position is advanced only here, when a turn has finished, so it stays at the old
            // value while the block is still moving.
            if (transform.localRotation.eulerAngles.y == targetRotation.eulerAngles.y)
            {
                Debug.Log("Rotation complete at " + transform.localRotation.y);
                rotating = false;
                IncrementPosition();

                if (continuousRotation)
                {
                    // Trace with randomizeRotations 4: Randomize starts turn one; completions one
                    // to three each start another turn and raise progress to 3; completion four
                    // starts a fifth turn and raises progress to 4, and StopRotation cancels that
                    // fifth turn in the same frame, so exactly four turns happen.
                    Rotate();
                    randomizeRotationProgress++;
                    if (randomizeRotationProgress >= randomizeRotations)
                    {
                        StopRotation();
                    }
                }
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
            Rotate();
        }

        return true;
    }

    public bool AtTargetPosition()
    {
        return position == targetPosition;
    }

    private void IncrementPosition()
    {
        position++;
        if (position > maxPosition)
        {
            position = 0;
        }
    }

    public void Reset()
    {
        randomizeRotations = 0;
        randomizeRotationProgress = 0;
        position = 0;
        transform.localRotation = Quaternion.identity;
    }

    public void Randomize()
    {
        randomizeRotationProgress = 0;
        // Unity's integer Random.Range excludes its upper bound, so a run is 4 to 11 turns.
        randomizeRotations = Random.Range(4, 12);
        continuousRotation = true;
        Rotate();
    }

    private void Rotate()
    {
        Debug.Log("Starting rotation at " + transform.localRotation.y);
        // The new target is the current rotation plus 90 degrees about local up, so each turn is
        // relative to wherever the block now stands.
        targetRotation = transform.localRotation * Quaternion.AngleAxis(rotationPerInteraction, Vector3.up);
        rotating = true;
    }

    private void StopRotation()
    {
        rotating = false;
        continuousRotation = false;
        randomizeRotations = 0;
        randomizeRotationProgress = 0;
    }
}
