using UnityEngine;

/// <summary>
/// Dial lock: it is solved when every dial shows its targetNumber.
/// </summary>
public class Combination : TriggerMiniGame {
    public CombinationDial[] dials;

    /// <summary>
    /// Called by a dial after every turn. It returns early until all dials are correct, then locks
    /// them and finishes the puzzle.
    /// </summary>
    public override void HandleCompleted()
    {
        for (int i = 0; i < dials.Length; ++i) {
            if (!dials[i].AtCorrectNumber()) {
                return;
            }
        }
        for (int i = 0; i < dials.Length; ++i) {
            dials[i].SetInteractive(false);
            dials[i].Unhighlight();
        }
        base.HandleCompleted();
    }
}
