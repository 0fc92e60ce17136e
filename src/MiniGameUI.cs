/*
 * Switches between the mini-game's pointer mode and first-person mode. ShowCursor shows the game
 * cursor, frees the system cursor and hides the crosshair, and HideCursor does the reverse.
 */
using UnityEngine;

public class MiniGameUI : MonoBehaviour
{
    public GameCursor cursor;
    public Crosshair crosshair;

    public void ShowCursor()
    {
        cursor.gameObject.SetActive(true);
        Cursor.lockState = CursorLockMode.None;
        crosshair.gameObject.SetActive(false);
    }

    public void HideCursor()
    {
        cursor.gameObject.SetActive(false);
        Cursor.lockState = CursorLockMode.Locked;
        crosshair.gameObject.SetActive(true);
    }
}
