/*
 * A puzzle panel that belongs to one socket at a time and records the socket id it must return to.
 * Init reads that id from the socket it was spawned under. The first panel clicked is marked as
 * selected on the PanelSwitch and pushed slightly out. The next click swaps the two panels, and
 * every click asks the PanelSwitch to check for completion.
 */
using UnityEngine;

public class PanelSwitchPanel : InteractiveObject
{
    public int targetSocketId;

    private PanelSwitch panelSwitch;

    private PanelSwitchSocket socket;

    private Vector3 offsetWhenSelected = new Vector3(-0.05f, 0f, 0f);

    public void Init()
    {
        socket = transform.parent.gameObject.GetComponent<PanelSwitchSocket>();
        // The target is the socket the panel was created in, so the unshuffled layout counts as
        // solved.
        targetSocketId = socket.socketId;
        panelSwitch = socket.transform.parent.gameObject.GetComponent<PanelSwitch>();
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        Debug.Log("Selected panel " + name);

        if (socket != null)
        {
            if (socket.GetPanelSwitch().HasSeletedPanel())
            {
                // Clicking the selected panel a second time swaps it with itself, which only puts
                // it back flat and clears the selection. Any swap also undoes the selection
                // offset, because AddToSocket zeroes the local position.
                SwapWithPanel(socket.GetPanelSwitch().GetSelectedPanel());
                socket.GetPanelSwitch().ResetSelectedPanel();
            }
            else
            {
                socket.GetPanelSwitch().SetSelectedPanel(this);
                // The selection offset is the only visible sign of which panel is picked.
                transform.localPosition += offsetWhenSelected;
            }
        }

        if (audioSource != null)
        {
            audioSource.Play();
        }

        panelSwitch.CheckComplete();

        return true;
    }

    public PanelSwitchSocket GetSocket()
    {
        return socket;
    }

    public bool InCorrectSlot()
    {
        return socket.socketId == targetSocketId;
    }

    /// <summary>
    /// Both links are set, and the panel is parented to the socket at its origin. The socket it
    /// left is not cleared here, so callers such as SwapWithPanel must refill it.
    /// </summary>
    public void AddToSocket(PanelSwitchSocket socket)
    {
        this.socket = socket;
        this.socket.SetPanel(this);
        transform.parent = socket.transform;
        ResetPosition();
        Debug.Log("Panel with target socket ID " + targetSocketId + " added to socket with ID " + this.socket.socketId);
    }

    public void SwapWithPanel(PanelSwitchPanel panel)
    {
        if (socket != null && panel.socket != null)
        {
            // The other panel's socket is saved first, because moving the other panel into this
            // socket replaces panel.socket.
            PanelSwitchSocket targetSocket = panel.socket;
            panel.AddToSocket(this.socket);
            AddToSocket(targetSocket);
        }
    }

    public void SetMaterial(Material material)
    {
        GetComponentInChildren<Renderer>().material = material;
    }

    private void ResetPosition()
    {
        transform.localPosition = Vector3.zero;
    }
}
