/*
 * A peg that sits under a socket. Clicking it, while no other peg is selected, raises it slightly,
 * makes it non-interactive, and registers it as the board's selected peg. ResetPosition undoes
 * both the raise and the lock, and SetSocket reparents the peg when it moves.
 */
using UnityEngine;

public class PegagramPeg : InteractiveObject
{
    private Pegagram pegagram;

    private PegagramSocket socket;

    private Vector3 offsetWhenSelected = new Vector3(0f, 0f, 0.05f);

    public void Init()
    {
        // Both lookups search up the hierarchy, so Init must run after the peg has been parented
        // to a socket, as SpawnPeg does through SetPeg.
        pegagram = GetComponentInParent<Pegagram>();
        socket = GetComponentInParent<PegagramSocket>();
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        if (pegagram.HasSeletedPeg())
        {
            // Only one peg can be lifted at a time; clicks on other pegs are refused until the
            // selection is cleared.
            return false;
        }

        Debug.Log("Interact with peg.");
        transform.localPosition += offsetWhenSelected;
        interactive = false;
        pegagram.SetSelectedPeg(this);

        if (audioSource != null)
        {
            audioSource.Play();
        }
        return true;
    }

    public void ResetPosition()
    {
        transform.localPosition = Vector3.zero;
        interactive = true;
    }

    public PegagramSocket GetSocket()
    {
        return socket;
    }

    public void SetSocket(PegagramSocket socket)
    {
        this.socket = socket;
        transform.parent = this.socket.transform;
    }
}
