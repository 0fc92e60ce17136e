/*
 * Plays the configured musicIndex through the music manager on each activation, ignoring the
 * entering object.
 */
using UnityEngine;

public class MusicTrigger : Trigger
{
    public int musicIndex;
    public MusicManager musicManager;

    public override void Activate(GameObject enteringObject)
    {
        musicManager.PlayByIndex(musicIndex);
    }
}
