/*
 * A collectible puzzle piece. Interacting logs its pieceId, shows its UI item and deactivates the
 * piece in the world, so it is collected once.
 */
using UnityEngine;

public class PuzzlePieceObject : InteractiveObject
{
    public string pieceId;
    public GameObject uiItem;

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        Debug.Log("Collected puzzle piece: " + pieceId);
        uiItem.SetActive(true);
        gameObject.SetActive(false);

        return true;
    }
}
