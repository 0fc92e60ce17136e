/*
 * Checks the title menu's cursor and its Play and Exit buttons, and the loader's timed level
 * requests, all driven through Scene's frames and input.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void TitleHidesTheCursorAndItsCursorFollowsTheMouseOntoPlayOrExit()
    {
        var scene = new Scene();
        Camera uiCamera = scene.PixelCamera("UI Camera");
        scene.Add<TitleMenu>("Title Menu");
        UICursor cursor = scene.Add<UICursor>("Cursor");
        Scene.With<SpriteRenderer>(cursor);
        cursor.uiCamera = uiCamera;
        scene.Button<PlayButton>(null, 100);
        scene.Button<ExitButton>(null, -100);
        scene.Load();
        Assert.False(Cursor.visible);
        // The pixel camera sits at the origin at one unit a pixel, so a mouse offset of (30, 100)
        // from the screen's centre puts the cursor at that same world point, inside Play's 200 by
        // 50 box.
        Scene.Hover(30, 100);
        Assert.True(cursor.transform.position == new Vector3(30, 100, 0));
        Scene.Click();
        Assert.Equal(new[] { "Loading" }, Application.requestedLevels);
        Assert.False(Application.quitRequested);
        Scene.Press(0, -100);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LoadingSceneAsksForItsLevelAtStartAndOnceMoreAfterTheDelay()
    {
        var scene = new Scene();
        SceneLoader loader = scene.Add<SceneLoader>("Scene Loader");
        loader.loadScene = "Level";
        loader.loadDelay = 1f;
        scene.Load();
        Scene.Run(0.5f);
        Assert.Equal(new[] { "Level" }, Application.requestedLevels);
        // The total of 1.1 s passes the 1 s delay, so the second request comes here; two more
        // seconds add none.
        Scene.Run(0.6f);
        Assert.Equal(new[] { "Level", "Level" }, Application.requestedLevels);
        Scene.Run(2f);
        Assert.Equal(2, Application.requestedLevels.Count);
    }
}
