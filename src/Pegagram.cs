/*
 * A peg-solitaire board. Awake indexes the child sockets by socket id. One peg at a time can be
 * selected; while selected, its collider is off, and ResetSelectedPeg restores the collider and
 * drops the peg back into place. Sockets carry out the jumps, and each jump removes a peg and
 * calls CheckComplete, which ends the game when at most one active peg is left. Reset clears the
 * board and spawns pegs again in the starting sockets.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pegagram : TriggerMiniGame 
{
    private Dictionary<int, PegagramSocket> sockets;

    private PegagramPeg selectedPeg;

    public override void Awake()
    {
        base.Awake();
        PegagramSocket[] socketObjects = GetComponentsInChildren<PegagramSocket>();
        sockets = new Dictionary<int, PegagramSocket>();
        for (int i = 0; i < socketObjects.Length; i++)
        {
            // Dictionary.Add throws if two sockets share an id, so each socketId must be unique.
            sockets.Add(socketObjects[i].socketId, socketObjects[i]);
        }
    }

    public void CheckComplete()
    {
        PegagramPeg[] pegs = GetComponentsInChildren<PegagramPeg>();
        int activePegs = 0;
        for (int i = 0; i < pegs.Length; i++)
        {
            // Removed pegs are deactivated before they are destroyed, so they must be skipped.
            if (pegs[i].isActiveAndEnabled)
            {
                activePegs++;
            }
        }

        // The game is solved when one peg remains; zero is accepted too.
        if (activePegs <= 1)
        {
            HandleCompleted();
        }
    }

    public void Reset()
    {
        // The selection is dropped first, so a lifted peg is restored before it can be destroyed.
        ResetSelectedPeg();
        Debug.Log("Sockets to reset: " + sockets.Count);
        // Sockets are looked up by ids 1 through Count, so socket ids are expected to run without
        // gaps from 1.
        for (int i = 1; i <= sockets.Count; i++)
        {
            if (sockets[i].HasPeg())
            {
                Debug.Log("Destroying a peg!");
                Destroy(sockets[i].GetPeg().gameObject);
            }
            
            if (sockets[i].startWithPeg)
            {
                sockets[i].SpawnPeg();
            }
        }
    }

    public PegagramSocket GetSocketById(int socketId)
    {
        if (sockets.ContainsKey(socketId))
        {
            return sockets[socketId];
        }
        return null;
    }

    public bool HasSeletedPeg()
    {
        return selectedPeg != null;
    }

    public PegagramPeg GetSelectedPeg()
    {
        return selectedPeg;
    }

    public void SetSelectedPeg(PegagramPeg peg)
    {
        selectedPeg = peg;
        // While its collider is off, the lifted peg no longer takes clicks until ResetSelectedPeg
        // turns the collider back on.
        selectedPeg.GetComponent<BoxCollider>().enabled = false;
    }

    public void ResetSelectedPeg()
    {
        if (selectedPeg != null)
        {
            selectedPeg.GetComponent<BoxCollider>().enabled = true;
            selectedPeg.ResetPosition();
            selectedPeg = null;
        }
    }
}
