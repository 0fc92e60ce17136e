/*
 * Runs the base button click, then hides the owning menu.
 */
using UnityEngine;

public class ContinueButton : MenuButton {

    public override void Click() {
        base.Click();
        menu.HideMenu();
    }
}
