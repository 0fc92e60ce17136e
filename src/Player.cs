/*
 * Holds the player's crystal count, which crystals increment and sockets read and decrement. The
 * count starts at zero and is not bounded here.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private int crystals;

    public int GetCrystalCount()
    {
        return crystals;
    }

    public void IncrementCrystals(int amount = 1)
    {
        crystals += amount;
    }

    public void DecrementCrystals(int amount = 1)
    {
        crystals -= amount;
    }
}
