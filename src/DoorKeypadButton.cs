/*
 * Sends its code string to the keypad each time a click passes the base Interact check.
 */
using UnityEngine;

public class DoorKeypadButton : InteractiveObject
{
    public DoorKeypad keypad;
    public string code;
    public GameObject model;

    public override bool Interact()
    {
        if (!base.Interact()) {
            return false;
        }

        Debug.Log("Pushed keypad button: " + code);
        keypad.AddCode(code);
        return true;
    }
}
