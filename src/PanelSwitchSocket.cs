/*
 * A grid slot with a numeric id. Init caches the PanelSwitch from its parent and creates a panel
 * under itself. The socket keeps a reference to whichever panel it currently holds, and that panel
 * sets the reference through SetPanel.
 */
using UnityEngine;

public class PanelSwitchSocket : MonoBehaviour
{
    public int socketId;

    public PanelSwitchPanel panelPrefab;

    private PanelSwitch panelSwitch;

    private PanelSwitchPanel panel;

    public void Init()
    {
        panelSwitch = transform.parent.gameObject.GetComponent<PanelSwitch>();
        // socketId must already be set before Init runs, because panel.Init reads it to fix the
        // panel's target.
        panel = Instantiate<PanelSwitchPanel>(panelPrefab);
        panel.transform.parent = transform;
        panel.transform.localPosition = Vector3.zero;
        panel.Init();
    }

    public bool ContainsCorrectPanel()
    {
        if (panel != null)
        {
            return panel.InCorrectSlot();
        }
        // An empty socket never counts as correct.
        return false;
    }

    public bool HasPanel()
    {
        return panel != null;
    }

    public PanelSwitchPanel GetPanel()
    {
        return panel;
    }

    public PanelSwitch GetPanelSwitch()
    {
        return panelSwitch;
    }

    public void SetPanel(PanelSwitchPanel panel)
    {
        this.panel = panel;
    }
}
