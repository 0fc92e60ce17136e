/*
 * An interactive switch that only logs its name; it stays interactive, so it can be flipped
 * repeatedly.
 */
using UnityEngine;

public class SwitchObject : InteractiveObject
{
    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        Debug.Log("Flipped switch: " + name);

        return true;
    }
}
