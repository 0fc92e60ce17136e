/*
 * Lets the player place one carried crystal in the socket. Interact shows the socket's own crystal
 * model, reports it to the gateway and takes one crystal from the player's count.
 */
using UnityEngine;

public class AfterlifeGatewaySocket : InteractiveObject
{
    public CrystalObject crystal;
    public Player player;
    public AfterlifeGateway gateway;

    public override void Awake()
    {
        base.Awake();
        // The collider stays disabled, so showing the crystal later adds no collision box.
        crystal.GetComponent<BoxCollider>().enabled = false;
        crystal.gameObject.SetActive(false);
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        if (player.GetCrystalCount() <= 0)
        {
            return false;
        }

        crystal.gameObject.SetActive(true);
        gateway.AddCrystal();
        player.DecrementCrystals();
        // Clearing interactive makes later Interact calls fail in the base check, so the socket
        // accepts only one crystal.
        interactive = false;

        if (audioSource != null)
        {
            audioSource.Play();
        }

        return true;
    }
}
