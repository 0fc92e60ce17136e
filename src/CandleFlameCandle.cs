/*
 * A clickable candle that turns its flame on or off. Only lighting reports the candle's id to the
 * CandleFlame found in its parents. Each accepted click then asks that puzzle whether the order is
 * complete.
 */
using UnityEngine;

public class CandleFlameCandle : InteractiveObject
{
    public string candleId;
    public GameObject flame;
    public Material flameMaterial;

    private CandleFlame candleFlame;
    private bool lit;

    public override void Awake()
    {
        base.Awake();
        // Needs a CandleFlame on this object or one of its ancestors, because Interact and
        // ToggleLit use it directly.
        candleFlame = GetComponentInParent<CandleFlame>();
        flame.GetComponent<Renderer>().material = flameMaterial;
    }

    public override bool Interact()
    {
        if (!base.Interact()) {
            return false;
        }

        Debug.Log("Clicked candle " + name);
        // The toggle runs before the check, so a candle lit by this click is already part of the
        // compared order.
        ToggleLit();
        if (candleFlame.CheckCompleted()) {
            candleFlame.HandleCompleted();
        }
        return true;
    }

    private void ToggleLit()
    {
        if (lit) {
            flame.SetActive(false);
        } else {
            flame.SetActive(true);
            // Putting the flame out does not remove the id from the recorded order.
            candleFlame.AddToUserSequence(candleId);
        }
        lit = !lit;
    }
}
