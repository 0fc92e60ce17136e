/*
 * An interactive object that looks up the Player-tagged object in Awake and refuses interaction
 * when no Player component was found.
 */
using UnityEngine;

public class InspectableObject : InteractiveObject
{
    public int inspectableIndex;
    private Player player;

    public override void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    public override bool Interact()
    {
        // Interaction succeeds only when the object is interactive and a Player was found.
        if (!base.Interact() || player == null)
        {
            return false;
        }

        return true;
    }  
}
