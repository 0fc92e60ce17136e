/*
 * A collectible crystal: interacting shows its UI icon, plays the icon's audio, hides the crystal
 * and adds one to the player's count.
 */
using UnityEngine;

public class CrystalObject : InteractiveObject
{
    public UICrystal uiCrystal;
    public Player player;

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        uiCrystal.gameObject.SetActive(true);
        uiCrystal.PlayAudio();
        // Deactivating the object removes the crystal from the scene, so it is collected once.
        gameObject.SetActive(false);
        player.IncrementCrystals();
        
        return true;
    }  
}
