/*
 * A readable sign. Interacting registers it with the UIManager as the active sign and hands the
 * view to a dedicated sign camera. That hides the player object and crosshair and shows the sign
 * UI. Unfocus reverses each step, and UIManager calls it on Escape.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InteractiveSign : InteractiveObject
{
    public Camera signCamera;
    public Crosshair crosshair;
    public GameObject uiSign;

    private Player player;
    private UIManager uiManager;

    public override void Awake()
    {
        base.Awake();

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        // Both lookups need objects tagged Player and UIManager to exist when Awake runs.
        uiManager = GameObject.FindGameObjectWithTag("UIManager").GetComponent<UIManager>();
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        Debug.Log("Interacted with sign: " + name);
        
        // Registering the sign lets UIManager's Escape handling find it and unfocus it.
        uiManager.SetActiveSign(this);
        
        Focus();

        return true;
    }

    public void Focus()
    {
        // Deactivating the player object also suspends its components until Unfocus re-enables it.
        player.gameObject.SetActive(false);
        signCamera.gameObject.SetActive(true);
        crosshair.gameObject.SetActive(false);
        uiSign.SetActive(true);
    }

    public void Unfocus()
    {
        player.gameObject.SetActive(true);
        signCamera.gameObject.SetActive(false);
        crosshair.gameObject.SetActive(true);
        uiSign.SetActive(false);
    }
}
