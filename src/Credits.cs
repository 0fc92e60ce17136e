/*
 * Locks the cursor when the credits load and quits the application when Escape is pressed.
 */
using UnityEngine;

public class Credits : MonoBehaviour
{
    private void Awake()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
