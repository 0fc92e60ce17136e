/*
 * Deactivates one assigned object when activated, whatever entered.
 */
using UnityEngine;

public class ObjectDisableTrigger : Trigger
{
    public GameObject objectToDisable;

    public override void Activate(GameObject enteringObject)
    {
        objectToDisable.SetActive(false);
    }
}
