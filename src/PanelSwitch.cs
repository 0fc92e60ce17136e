/*
 * A 5 by 5 sliding-picture puzzle. Start builds a grid of sockets, each of which spawns a panel
 * that remembers its starting socket as its target. Start paints that panel with the matching
 * material and then shuffles the panels by swapping. The player picks two panels in turn to swap
 * them; PanelSwitchPanel keeps the current pick here, and CheckComplete finishes the game once
 * every panel is back in the socket it was spawned in.
 */
using UnityEngine;

public class PanelSwitch : DoorMiniGame
{
    public PanelSwitchSocket socketPrefab;

    public PuzzlePieceObject puzzlePiece;

    public Material[] panelMaterials;

    private PanelSwitchSocket[] sockets;

    private int gridRows = 5;

    private int gridCols = 5;

    private float panelSize = 0.1875f;

    private float initialXPos;

    private PanelSwitchPanel selectedPanel;

    public void Start()
    {
        // With 5 columns of 0.1875, this gives -0.46875 - 0.09375 = -0.5625. Because x is
        // increased before each socket is placed, the columns land at -0.375, -0.1875, 0, 0.1875
        // and 0.375, which centres the row on zero.
        initialXPos = (gridRows * panelSize / 2f) * -1 - panelSize / 2f;
        float xPosition = initialXPos;
        float yPosition = 0;
        int socketId = 0;
        PanelSwitchSocket newSocket;
        for (int row = 0; row < gridRows; row++)
        {
            for (int col = 0; col < gridCols; col++)
            {
                xPosition += panelSize;
                newSocket = Instantiate<PanelSwitchSocket>(socketPrefab);
                newSocket.transform.parent = transform;
                newSocket.transform.localPosition = new Vector3(xPosition, yPosition, 0f);
                // Ids run row by row, so the socket at row 2, column 3 gets id 2 * 5 + 3 = 13.
                newSocket.socketId = socketId;
                newSocket.Init();
                // Material i goes to the panel spawned in socket i, so the picture is correct only
                // when every panel is back in its own socket; panels past the end of the array
                // keep their prefab material.
                if (panelMaterials.Length > socketId && newSocket.HasPanel())
                {
                    newSocket.GetPanel().SetMaterial(panelMaterials[socketId]);
                }
                socketId++;
            }
            // Each new row is placed one panel lower, from y 0 down to -0.75.
            yPosition -= panelSize;
            xPosition = initialXPos;
        }

        sockets = GetComponentsInChildren<PanelSwitchSocket>();

        RandomizePanels();
    }

    public void CheckComplete()
    {
        for (int i = 0; i < sockets.Length; i++)
        {
            // This expects every socket to hold a panel; one panel out of place ends the check
            // without completing the game.
            if (!sockets[i].GetPanel().InCorrectSlot())
            {
                return;
            }
        }
        HandleCompleted();
    }

    public override void HandleCompleted()
    {
        base.HandleCompleted();
    }

    public bool HasSeletedPanel()
    {
        return selectedPanel != null;
    }

    public PanelSwitchPanel GetSelectedPanel()
    {
        return selectedPanel;
    }

    public void SetSelectedPanel(PanelSwitchPanel panel)
    {
        selectedPanel = panel;
    }

    public void ResetSelectedPanel()
    {
        selectedPanel = null;
    }

    private void RandomizePanels()
    {
        // Each socket swaps its panel with a random socket's panel. Unity's integer Random.Range
        // excludes its upper bound, so the partner socket is chosen from 0 up to Length - 2.
        int lastSocket = sockets.Length - 1;
        int randomSocket = 0;
        PanelSwitchSocket currentSocket, targetSocket;
        PanelSwitchPanel currentPanel, targetPanel;
        for (int i = 0; i < sockets.Length; i++)
        {
            randomSocket = Random.Range(0, lastSocket);
            currentSocket = sockets[i];
            targetSocket = sockets[randomSocket];
            // Both panels are read before either one moves, because AddToSocket overwrites the
            // socket's panel reference. When the random socket is the current socket, the panel is
            // simply put back where it was.
            currentPanel = currentSocket.GetPanel();
            targetPanel = targetSocket.GetPanel();
            currentPanel.AddToSocket(targetSocket);
            targetPanel.AddToSocket(currentSocket);
        }
    }
}
