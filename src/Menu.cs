/*
 * A menu whose items are hidden in Awake and toggled together. ShowMenu locks the main camera,
 * activates the items, registers with UIManager and frees the cursor. HideMenu undoes each of
 * those steps and clears UIManager's active menu.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public UICursor cursor;
    public GameObject[] menuItems;

    private UIManager uiManager;
    private MainCamera menuCamera;

    private void Awake()
    {
        uiManager = GameObject.FindGameObjectWithTag("UIManager").GetComponent<UIManager>();
        // Camera.main must carry a MainCamera component, because ShowMenu and HideMenu call it.
        menuCamera = Camera.main.GetComponent<MainCamera>();

        for (int i = 0; i < menuItems.Length; i++)
        {
            menuItems[i].SetActive(false);
        }
    }

    public void ShowMenu()
    {
        menuCamera.LockPosition();

        for (int i = 0; i < menuItems.Length; i++)
        {
            menuItems[i].SetActive(true);
        }
        
        // Registering the menu lets an Escape press in UIManager close it.
        uiManager.SetActiveMenu(this);
        ShowCursor();
    }

    public void HideMenu()
    {
        menuCamera.UnlockPosition();

        for (int i = 0; i < menuItems.Length; i++)
        {
            menuItems[i].SetActive(false);
        }

        // Clearing the active menu here matters when the menu is hidden by something other than
        // Escape.
        uiManager.RemoveActiveMenu();
        HideCursor();
    }

    private void ShowCursor()
    {
        cursor.gameObject.SetActive(true);
        Cursor.lockState = CursorLockMode.None;
    }

    private void HideCursor()
    {
        cursor.gameObject.SetActive(false);
        Cursor.lockState = CursorLockMode.Locked;
    }
}
