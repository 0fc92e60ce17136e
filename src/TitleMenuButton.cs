using UnityEngine;

/// <summary>
/// Title buttons have no parent Menu, so the lookup is skipped.
/// </summary>
public class TitleMenuButton : MenuButton
{
    public override void Awake()
    {
        // Skip standard functionality in MenuButton
    }
}
