/*
 * On activation, parents the entering object to lockPlayerToObject so it moves with it, then locks
 * its movement.
 */
using UnityEngine;

public class PlayerLockTrigger : Trigger
{
    public GameObject lockPlayerToObject;

    public override void Activate(GameObject enteringObject)
    {
        enteringObject.transform.parent = lockPlayerToObject.transform;
        // The entering object must carry a CharacterController component for this call.
        enteringObject.GetComponent<CharacterController>().LockMovement();
    }
}
