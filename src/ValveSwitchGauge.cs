/*
 * A gauge that shows a number from 0 to 7 by picking the material at that index.
 */
using UnityEngine;

public class ValveSwitchGauge : MonoBehaviour
{
    public Material[] materials;

    public void ShowNumber(int number)
    {
        // Out-of-range values are clamped, so ShowNumber(-2) shows materials[0] and ShowNumber(9)
        // shows materials[7]; the array needs at least eight entries.
        if (number < 0)
        {
            number = 0;
        }

        if (number > 7)
        {
            number = 7;
        }

        GetComponent<Renderer>().material = materials[number];
    }
}
