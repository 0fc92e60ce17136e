/*
 * A menu button that logs the click through the base class and then quits the application.
 */
using UnityEngine;

public class ExitButton : MenuButton
{
    public override void Click() 
    {
        base.Click();
        Application.Quit();
    }
}
