/*
 * A mini-game base that, after the shared completion steps, fires up to two optional triggerable
 * objects.
 */
using UnityEngine;

public abstract class TriggerMiniGame : MiniGame
{
    public TriggerableObject triggerable;

    public TriggerableObject secondaryTriggerable;

    public override void HandleCompleted()
    {
        // The base steps run first, so the player has already left the game view when the triggers
        // fire.
        base.HandleCompleted();
        if (triggerable != null)
        {
            triggerable.Trigger();
        }

        if (secondaryTriggerable != null)
        {
            secondaryTriggerable.Trigger();
        }
    }
}
