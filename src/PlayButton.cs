/*
 * A title-menu button that logs the click and then loads the Loading scene asynchronously in a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayButton : TitleMenuButton
{
    public override void Click() 
    {
        base.Click();
        StartCoroutine(LoadLevel("Loading"));
    }

    private IEnumerator LoadLevel(string sceneName)
    {
        AsyncOperation async = Application.LoadLevelAsync(sceneName);
        // Yielding the AsyncOperation resumes the coroutine when loading finishes; nothing follows
        // it.
        yield return async;
    }
}
