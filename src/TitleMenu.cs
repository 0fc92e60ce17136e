/*
 * Hides the system cursor when the title menu wakes.
 */
using UnityEngine;

public class TitleMenu : MonoBehaviour
{
    private void Awake()
    {
        Cursor.visible = false;
    }
}
