/*
 * A lever puzzle that is solved when every child switch reports on. Each switch calls
 * CheckComplete when its lever finishes moving.
 */
using UnityEngine;

public class SwitchFlip : TriggerMiniGame
{
    public SwitchFlipSwitch[] switches;

    private void Start()
    {
        // The array is filled from the children at Start, which replaces anything set in the
        // inspector.
        switches = GetComponentsInChildren<SwitchFlipSwitch>();
    }

    public void CheckComplete()
    {
        for (int i = 0; i < switches.Length; i++)
        {
            if (!switches[i].IsSwitchedOn())
            {
                return;
            }
        }

        // If a single switch is off, the check stops before this call.
        HandleCompleted();
    }
}
