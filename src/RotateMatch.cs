/*
 * A door mini-game made of rotating panels. Each panel reports here after every turn, and
 * completion goes ahead only once every panel is at its target position.
 */
using UnityEngine;

public class RotateMatch : DoorMiniGame 
{
    public RotateMatchPanel[] panels;

    /// <summary>
    /// This is called after every panel turn, so it returns early until all panels match; then it
    /// locks and unhighlights them before the base completion runs.
    /// </summary>
    public override void HandleCompleted()
    {
        for (int i = 0; i < panels.Length; i++)
        {
            if (!panels[i].AtTargetPosition())
            {
                return;
            }
        }

        for (int i = 0; i < panels.Length; i++)
        {
            panels[i].SetInteractive(false);
            panels[i].Unhighlight();
        }

        base.HandleCompleted();
    }
}
