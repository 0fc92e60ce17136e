/*
 * A valve that remembers the socket it started in. Clicking it while no valve is selected lifts
 * it: the socket is emptied and opened to clicks, and the valve's own collider is switched off.
 * AddToSocket then drops the valve into a socket and makes it clickable again.
 * ResetToOriginalSocket sends the valve home when the puzzle fails.
 */
using UnityEngine;

public class ValveSwitchValve : InteractiveObject
{
    public int targetSocketId;

    private ValveSwitchSocket socket;

    private ValveSwitchSocket originalSocket;

    private Vector3 offsetWhenSelected = new Vector3(0f, 0.1f, 0f);

    private bool rotating;

    public override void Awake()
    {
        base.Awake();
        socket = transform.parent.gameObject.GetComponent<ValveSwitchSocket>();
        // The starting socket is taken from the scene hierarchy at Awake, so the reset always
        // returns the valve to where it was placed in the scene.
        originalSocket = socket;
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        Debug.Log("Selected valve " + name);

        // While a valve is lifted, clicks on other valves are ignored.
        if (socket != null && !socket.GetValveSwitch().HasSeletedValve())
        {
            socket.GetValveSwitch().SetSelectedValve(this);
            // The socket is emptied and made clickable, so the lifted valve can be put back into
            // it. The socket field still points to it until AddToSocket runs.
            socket.RemoveValve();
            socket.GetComponent<BoxCollider>().enabled = true;
            transform.localPosition += offsetWhenSelected;
            GetComponent<BoxCollider>().enabled = false;

            if (audioSource != null)
            {
                audioSource.Play();
            }
        }

        return true;
    }

    public ValveSwitchSocket GetSocket()
    {
        return socket;
    }

    public bool InCorrectSlot()
    {
        return socket.socketId == targetSocketId;
    }

    public void AddToSocket(ValveSwitchSocket socket)
    {
        // Both links are set, and the valve sits at the socket's origin, which also removes the
        // lift offset.
        this.socket = socket;
        this.socket.SetValve(this);
        transform.parent = socket.transform;
        ResetPosition();
        GetComponent<BoxCollider>().enabled = true;
        Debug.Log("Valve with target socket ID " + targetSocketId + " added to socket with ID " + this.socket.socketId);
    }

    public void Rotate()
    {

    }

    public void ResetToOriginalSocket()
    {
        AddToSocket(originalSocket);
    }

    private void ResetPosition()
    {
        transform.localPosition = Vector3.zero;
    }
}
