/*
 * Builds an entered code from button presses and completes the door puzzle when the code equals
 * accessString exactly. The special code "RST" clears the entry.
 */
using UnityEngine;

public class DoorKeypad : DoorMiniGame
{
    public DoorKeypadButton[] buttons;
    public string accessString;

    private string codeString;

    public override bool Interact()
    {
        if (!base.Interact()) {
            return false;
        }

        return true;
    }

    public void AddCode(string code)
    {
        if (code == "RST") {
            codeString = string.Empty;
            Debug.Log("Keypad code reset.");
            return;
        }
        // Characters are appended without limit, so after one wrong character the code can only
        // match again after "RST".
        codeString += code;
        Debug.Log("Keypad code is now: " + codeString);
        if (codeString == accessString) {
            Debug.Log("Correct code entered!");
            HandleCompleted();
        }
    }
}
