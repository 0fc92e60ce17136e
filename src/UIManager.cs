/*
 * Tracks which UI layer is open and routes Escape to it. The order is a mini-game first, then a
 * menu, then a sign, each unfocused and cleared. With none of these open, Escape opens the pause
 * menu. The Set and Remove methods are how the mini-game, Menu and InteractiveSign register and
 * unregister.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public Menu pauseMenu;

    private MiniGame activeMiniGame;
    private InteractiveSign activeSign;
    private Menu activeMenu;
    
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Only one layer closes per press. With a sign open and the pause menu shown, the
            // first Escape hides the menu and the second unfocuses the sign.
            if (activeMiniGame != null)
            {
                activeMiniGame.Unfocus();
                activeMiniGame = null;
            }
            else if (activeMenu)
            {   
                activeMenu.HideMenu();
                activeMenu = null;
            }
            else if (activeSign)
            {
                activeSign.Unfocus();
                activeSign = null;
            }
            else
            {
                // ShowMenu registers the pause menu through SetActiveMenu, so the next Escape
                // hides it.
                pauseMenu.ShowMenu();
            }
        }
    }

    public void SetActiveMiniGame(MiniGame miniGame)
    {
        activeMiniGame = miniGame;
    }

    public void RemoveActiveMiniGame()
    {
        activeMiniGame = null;
    }

    public void SetActiveSign(InteractiveSign sign)
    {
        activeSign = sign;
    }

    public void RemoveActiveSign()
    {
        activeSign = null;
    }

    public void SetActiveMenu(Menu menu)
    {
        activeMenu = menu;
    }

    public void RemoveActiveMenu()
    {
        activeMenu = null;
    }
}
