/*
 * A dial that shows a digit from 0 to 9 by swapping materials. Each click moves it on by one and
 * asks the parent Combination to check all dials.
 */
using UnityEngine;

public class CombinationDial : InteractiveObject
{
    public int currentNumber;
    public int targetNumber;
    public Material[] materials;

    private Combination combination;
    private int maxNumber = 9;

    public override void Awake()
    {
        base.Awake();
        // The Combination must be on the direct parent, not on any other ancestor.
        combination = transform.parent.gameObject.GetComponent<Combination>();
    }

    public override bool Interact()
    {
        if (!base.Interact()) {
            return false;
        }

        IncrementNumber();

        return true;
    }

    public bool AtCorrectNumber()
    {
        return currentNumber == targetNumber;
    }

    private void IncrementNumber()
    {
        currentNumber++;
        // After 9 the dial goes back to 0, so materials needs at least ten entries, indexed by
        // digit.
        if (currentNumber > maxNumber) {
            currentNumber = 0;
        }
        if (materialRenderer != null) {
            materialRenderer.material = materials[currentNumber];
        }
        // This runs on every turn, and Combination returns early until every dial matches.
        combination.HandleCompleted();
    }
}
