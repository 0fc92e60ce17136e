/*
 * After the base completion handling, opens the assigned door if one is set.
 */
using UnityEngine;

public class DoorMiniGame : MiniGame {
    public PuzzleDoorObject door;

    public override void HandleCompleted()
    {
        base.HandleCompleted();
        if (door != null) {
            door.Open();
        }
    }
}
