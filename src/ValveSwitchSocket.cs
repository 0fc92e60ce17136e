/*
 * A socket that can hold one valve. Its collider is on only while it is empty, so only empty
 * sockets can receive a click. When a valve is lifted, clicking an empty socket drops it there,
 * clears the selection, and then either completes the puzzle or charges one move, resetting the
 * board when the limit is reached.
 */
using UnityEngine;

public class ValveSwitchSocket : InteractiveObject
{
    public int socketId;

    private ValveSwitch valveSwitch;

    private ValveSwitchValve valve;

    public override void Awake()
    {
        base.Awake();
        // The ValveSwitch must be this socket's direct parent.
        valveSwitch = transform.parent.gameObject.GetComponent<ValveSwitch>();
        valve = GetComponentInChildren<ValveSwitchValve>();

        if (valve != null)
        {
            // An occupied socket starts closed to clicks; a valve turns the collider back on when
            // it is lifted out.
            GetComponent<BoxCollider>().enabled = false;
        }
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        if (valveSwitch.HasSeletedValve())
        {
            ValveSwitchValve newValve = valveSwitch.GetSelectedValve();
            newValve.AddToSocket(this);
            GetComponent<BoxCollider>().enabled = false;
            valveSwitch.ResetSelectedValve();

            // The completion check comes before the move count, so a solving drop never counts
            // toward failure.
            if (valveSwitch.CheckCompleted())
            {
                valveSwitch.HandleCompleted();
            }
            else
            {
                valveSwitch.IncrementMoves(1);
                // Example: with 6 moves used, a wrong drop makes 7, the gauge shows 0, and
                // HandleFailed resets the board and shows 7 again. Putting a lifted valve back
                // into its own socket also costs a move.
                if (valveSwitch.CheckFailed())
                {
                    valveSwitch.HandleFailed();
                }
            }

            if (audioSource != null)
            {
                audioSource.Play();
            }
        }

        return true;
    }

    public bool ContainsValve()
    {
        return valve != null;
    }

    public bool ContainsCorrectValve()
    {
        if (valve != null)
        {
            return valve.InCorrectSlot();
        }
        // An empty socket never counts as correct.
        return false;
    }

    public ValveSwitch GetValveSwitch()
    {
        return valveSwitch;
    }

    public ValveSwitchValve GetValve()
    {
        return valve;
    }

    public void SetValve(ValveSwitchValve valve)
    {
        this.valve = valve;
    }

    public void RemoveValve()
    {
        valve = null;
    }

}
