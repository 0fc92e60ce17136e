/*
 * A button that resets the linked Pegagram board when it is used.
 */
using UnityEngine;

public class PegagramResetButton : ButtonObject
{
    public Pegagram pegagram;
    
    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        Debug.Log("Reset Pegagram game.");
        // Reset destroys every peg and spawns pegs again only in the sockets marked startWithPeg.
        pegagram.Reset();
        return true;
    }
}
