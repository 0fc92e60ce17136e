/*
 * Records the order in which candles are lit and compares it with sequence. Candles report their
 * ids through AddToUserSequence and then call CheckCompleted. Lighting the candle whose id equals
 * the first character of sequence starts the recorded order over.
 */
using UnityEngine;

public class CandleFlame : DoorMiniGame
{
    public string sequence;
    public CandleFlameCandle[] candles;

    private string firstInSequence;
    private string userSequence;

    public override void Awake()
    {
        base.Awake();
        if (sequence.Length > 0) {
            // Only the first character is kept, so the restart works only for a one-character
            // candle id.
            firstInSequence = sequence.Substring(0, 1);
            Debug.Log("Candle Flame sequence: " + sequence + " First in sequence: " + firstInSequence);
        }
    }

    public override void HandleCompleted()
    {
        base.HandleCompleted();
    }

    public bool CheckCompleted()
    {
        // This is exact string equality. With sequence "ABC", lighting B, then A, B and C gives
        // "ABC", because lighting A throws away the earlier B.
        return userSequence == sequence;
    }

    public void AddToUserSequence(string candleId)
    {
        if (candleId == firstInSequence) {
            userSequence = candleId;
        } else {
            // Any other id is appended, so an extra candle makes the string longer and it can't
            // match again until the first candle is lit again.
            userSequence += candleId;
        }
        Debug.Log("Candle Flame sequence: " + userSequence);
    }
}
