/*
 * The base for a mini-game that the player enters by using it. Interact registers the game with
 * the UIManager and calls Focus, which hides the player, turns on the game's own camera and UI
 * cursor, and starts mini-game music when a MusicManager is set. Unfocus reverses those steps.
 * HandleCompleted locks the game, opens an optional crystal box, unregisters the game from the
 * UIManager, and returns control to the player.
 */
using UnityEngine;

public class MiniGame : InteractiveObject
{
    public Camera objectCamera;

    public MiniGameUI uiMiniGame;

    public CrystalBox crystalBox;

    public MusicManager musicManager;

    private Player player;

    private UIManager uiManager;

    public override void Awake()
    {
        base.Awake();
        // Objects tagged Player and UIManager must exist when this runs, or these lookups fail.
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        uiManager = GameObject.FindGameObjectWithTag("UIManager").GetComponent<UIManager>();
    }

    public override bool Interact()
    {
        if (!base.Interact())
        {
            return false;
        }

        Debug.Log("Interacted with mini-game: " + name);
        uiManager.SetActiveMiniGame(this);
        Focus();

        return true;
    }

    public void Focus()
    {
        player.gameObject.SetActive(false);
        objectCamera.gameObject.SetActive(true);
        uiMiniGame.gameObject.SetActive(true);
        uiMiniGame.ShowCursor();
        Unhighlight();

        // The cursor is pointed at this game's camera, so any cursor work afterwards uses the
        // mini-game view rather than the player's view.
        uiMiniGame.cursor.gameCamera = objectCamera;

        if (musicManager != null)
        {
            musicManager.StartMiniGame();
        }
    }

    public void Unfocus()
    {
        player.gameObject.SetActive(true);
        objectCamera.gameObject.SetActive(false);
        uiMiniGame.HideCursor();
        uiMiniGame.gameObject.SetActive(false);
        
        if (musicManager != null)
        {
            musicManager.EndMiniGame();
        }
    }

    public virtual void HandleCompleted()
    {
        // Clearing interactive stops the player from entering the game again once it is solved.
        interactive = false;

        if (crystalBox != null)
        {
            crystalBox.Open();
        }

        uiManager.RemoveActiveMiniGame();
        Unfocus();
    }
}
