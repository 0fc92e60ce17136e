/*
 * Once GrantAccess enables its collider and caches the camera, an interaction moves the player to
 * a fixed point and fades the screen.
 */
using UnityEngine;

public class AfterlifePortal : InteractiveObject
{
    public CharacterController player;
    private MainCamera mainCamera;

    public void GrantAccess()
    {
        // GrantAccess must run before Interact, because mainCamera is set only here.
        mainCamera = Camera.main.GetComponent<MainCamera>();
        GetComponent<BoxCollider>().enabled = true;
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        player.Teleport(new Vector3(33.0f, 0.88f, 25.0f), 4f);
        mainCamera.FadeOut();

        return true;
    }
}
