/*
 * A valve-sorting puzzle with a move limit of 7. Valves are lifted and dropped into sockets; every
 * drop that does not solve the puzzle costs a move, and the gauge shows how many moves remain.
 * Reaching the limit sends every valve back to its starting socket and resets the count. The
 * currently lifted valve is tracked here for the sockets and valves to share.
 */
using UnityEngine;

public class ValveSwitch : TriggerMiniGame
{
    public ValveSwitchSocket[] sockets;

    public ValveSwitchValve[] valves;

    public ValveSwitchGauge gauge;

    private int moves;

    private ValveSwitchValve selectedValve;

    private int maximumMoves = 7;

    public override void Awake()
    {
        base.Awake();
    }

    public override void HandleCompleted()
    {
        base.HandleCompleted();

        // Once solved, the valves are locked so the finished layout cannot be changed.
        for (int i = 0; i < valves.Length; i++)
        {
            valves[i].SetInteractive(false);
            valves[i].Unhighlight();
        }

        gauge.ShowNumber(0);
    }

    public bool CheckCompleted()
    {
        for (int i = 0; i < valves.Length; i++)
        {
            if (!valves[i].InCorrectSlot())
            {
                return false;
            }
        }

        return true;
    }

    public void HandleFailed()
    {
        for (int i = 0; i < sockets.Length; i++)
        {
            // Every socket is emptied and closed first, so the valves can be placed back without
            // meeting a stale reference.
            sockets[i].RemoveValve();
            sockets[i].GetComponent<BoxCollider>().enabled = false;
        }

        for (int i = 0; i < valves.Length; i++)
        {
            valves[i].ResetToOriginalSocket();
        }

        // Only the sockets at indexes 6 and 7 are left clickable after the reset, so the array
        // must hold at least eight sockets.
        sockets[6].GetComponent<BoxCollider>().enabled = true;
        sockets[7].GetComponent<BoxCollider>().enabled = true;

        moves = 0;
        // This is 7 - 0, so the gauge shows the full move count again.
        gauge.ShowNumber(maximumMoves - moves);
        audioSource.Play();
    }

    public bool CheckFailed()
    {
        return moves >= maximumMoves;
    }

    public void IncrementMoves(int increment)
    {
        moves += increment;
        // Example: after 3 moves the gauge shows 7 - 3 = 4.
        gauge.ShowNumber(maximumMoves - moves);
    }

    public bool HasSeletedValve()
    {
        return selectedValve != null;
    }

    public ValveSwitchValve GetSelectedValve()
    {
        return selectedValve;
    }

    public void SetSelectedValve(ValveSwitchValve valve)
    {
        selectedValve = valve;
    }

    public void ResetSelectedValve()
    {
        selectedValve = null;
    }
}
