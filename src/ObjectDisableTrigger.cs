using UnityEngine;

public class ObjectDisableTrigger : Trigger
{
    public GameObject objectToDisable;

    public override void Activate(GameObject gameObject)
    {
        objectToDisable.SetActive(false);
    }
}
