/*
 * Passes Interact straight to ButtonObject and returns its result, adding nothing.
 */
using UnityEngine;

public class CombinationLever : ButtonObject
{
    public override bool Interact()
    {
        if (!base.Interact()) {
            return false;
        }

        return true;
    }
}
