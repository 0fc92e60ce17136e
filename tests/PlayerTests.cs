/*
 * Runs the player rig through scripted frames. A Rig exposes the body, eye camera, crosshair,
 * menu, music and overlay, and Load starts its scene. Scene helpers then hold keys for a set time,
 * run frames, press or hover at screen offsets, and read how far a transform has turned. Each test
 * builds its own rig. Positions are checked after whole timed holds, so most expected numbers are
 * multiples of the walking speed.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void WalkingMovesAlongTheFacingFasterWithShiftAndNotWhileLocked()
    {
        var rig = new Rig();
        rig.Load();
        Scene.Hold(KeyCode.W, 1f);
        // Holding W for 1 s gives z = 2.5, so walking speed is 2.5 units per second, and the later
        // expected positions follow from it.
        Assert.Equal(2.5f, rig.body.transform.position.z, 3);
        Scene.Hold(KeyCode.D, 0.4f);
        // Strafing for 0.4 s at the same 2.5 units per second gives x = 1.
        Assert.Equal(1f, rig.body.transform.position.x, 3);
        Input.SetKey(KeyCode.LeftShift, true);
        Scene.Hold(KeyCode.W, 1f);
        // With shift held, one more second adds 3.125 (5.625 − 2.5), which is 1.25 times the
        // walking speed.
        Assert.Equal(5.625f, rig.body.transform.position.z, 3);
        Scene.Key(KeyCode.Escape);
        Scene.Hold(KeyCode.W, 1f);
        // After Escape, the same second of W leaves z at 5.625, so walking stops while the pause
        // state is on.
        Assert.Equal(5.625f, rig.body.transform.position.z, 3);
    }

    [Fact]
    public void MouseTurnsTheBodyAndTiltsTheCameraWithinItsLimitUnlessLocked()
    {
        var rig = new Rig();
        rig.Load();
        Input.SetAxis("Mouse X", 1f);
        Scene.Run(0.2f);
        Input.SetAxis("Mouse X", 0f);
        Input.SetAxis("Mouse Y", 10f);
        Scene.Run(1f);
        float yaw = rig.body.transform.rotation.eulerAngles.y;
        // The test only bounds the yaw from 0.2 s of Mouse X between 10 and 90 degrees; it does
        // not fix a turning rate.
        Assert.InRange(yaw, 10f, 90f);
        // eulerAngles reports angles in 0–360, so 300 is a tilt of −60 degrees. Mouse Y of 10 for
        // a whole second overshoots, which shows the pitch is held at that bound.
        Assert.Equal(300f, rig.eye.transform.localRotation.eulerAngles.x, 2);
        Scene.Key(KeyCode.Escape);
        Input.SetAxis("Mouse X", 1f);
        Scene.Run(0.2f);
        // Once Escape is pressed, mouse input leaves the body's yaw exactly as it was.
        Assert.Equal(yaw, rig.body.transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void CrosshairMarksWhatIsWithinReachAndAClickUsesIt()
    {
        var rig = new Rig();
        // Interactives are placed at 0, 3, 6, 8 and 9. The switch at 0 gets 3.5 while the rest get
        // 1.5, and the crosshair is not green at the start.
        rig.Interactive<SwitchObject>(0, 3.5f);
        Book book = rig.Interactive<Book>(3, 1.5f);
        book.topHalf = rig.Add<Renderer>("Top Half", book).gameObject;
        ButtonObject button = rig.Interactive<ButtonObject>(6, 1.5f);
        button.button = rig.Add<Renderer>("Button", button, 0, 0, -0.5f).gameObject;
        rig.Interactive<SwitchObject>(8, 1.5f);
        PuzzlePieceObject piece = rig.Interactive<PuzzlePieceObject>(9, 1.5f);
        piece.uiItem = rig.Add<Renderer>("Piece Icon").gameObject;
        piece.uiItem.SetActive(false);
        rig.Load();
        Material crosshair = rig.crosshair.GetComponent<Renderer>().material;
        Scene.Run(0.1f);
        Assert.NotEqual(Color.green, crosshair.color);
        // Strafing 1.2 s at 2.5 units per second moves 3 units, onto the book placed at 3. Marking
        // it turns the crosshair green and scales it to 2.5.
        Scene.Hold(KeyCode.D, 1.2f);
        Assert.Equal(Color.green, crosshair.color);
        Assert.True(rig.crosshair.transform.localScale == new Vector3(2.5f, 2.5f, 2.5f));
        rig.Use();
        Scene.Run(1f);
        // The top half is part-way open (60–90 degrees) after 1 s, and it settles at 180 after 3 s
        // in total.
        Assert.InRange(Scene.Turned(book.topHalf.transform), 60f, 90f);
        Scene.Run(2f);
        float opened = Scene.Turned(book.topHalf.transform);
        Assert.Equal(180f, opened, 1);
        rig.Use();
        Scene.Run(3f);
        // A second click on the opened book changes nothing.
        Assert.Equal(opened, Scene.Turned(book.topHalf.transform));
        Scene.Hold(KeyCode.D, 0.6f);
        // Another 0.6 s brings x to 4.5, between the book and the button, so the mark is dropped
        // and the scale returns to one.
        Assert.NotEqual(Color.green, crosshair.color);
        Assert.True(rig.crosshair.transform.localScale == Vector3.one);
        Scene.Hold(KeyCode.D, 0.6f);
        // Another 0.6 s reaches x = 6, where the button is.
        rig.Use();
        Scene.Run(0.1f);
        // 0.1 s after the click, the button sits just below its rest height. After 0.5 s more it
        // is back at 0.
        Assert.InRange(button.button.transform.position.y, -0.0101f, -0.005f);
        Scene.Run(0.5f);
        Assert.Equal(0f, button.button.transform.position.y, 4);
        // Straight from the switch onto the piece beside it: still marked.
        Scene.Hold(KeyCode.D, 1.2f);
        Assert.Equal(Color.green, crosshair.color);
        Assert.True(rig.crosshair.transform.localScale == new Vector3(2.5f, 2.5f, 2.5f));
        rig.Use();
        // Using the puzzle piece hides it in the world and shows its icon instead.
        Assert.False(piece.gameObject.activeSelf);
        Assert.True(piece.uiItem.activeSelf);
    }

    [Fact]
    public void EscapeClosesAnOpenPuzzleFirstThenShowsThePauseMenuWhoseButtonsContinueOrQuit()
    {
        var rig = new Rig();
        rig.Puzzle<MiniGame>();
        rig.Load();
        rig.Use();
        // The first Escape only leaves the puzzle opened by Use: the body is active again and
        // every menu item stays hidden.
        Scene.Key(KeyCode.Escape);
        Assert.True(rig.body.gameObject.activeSelf);
        Assert.All(rig.menu.menuItems, item => Assert.False(item.activeSelf));
        Scene.Hold(KeyCode.D, 0.8f);
        // With no puzzle open, Escape shows every menu item and the cursor, and it unlocks the
        // mouse.
        Scene.Key(KeyCode.Escape);
        Assert.All(rig.menu.menuItems, item => Assert.True(item.activeSelf));
        Assert.True(rig.menu.cursor.gameObject.activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Scene.Hold(KeyCode.D, 0.8f);
        // Both 0.8 s holds together would give x = 4. Only the first one counts (0.8 × 2.5 = 2),
        // so walking stops while the menu is open.
        Assert.Equal(2f, rig.body.transform.position.x, 3);
        // Pressing at (0, 100) continues the game: the menu hides and the mouse locks again. After
        // the menu is reopened, pressing at (0, -100) asks the application to quit.
        Scene.Press(0, 100);
        Assert.All(rig.menu.menuItems, item => Assert.False(item.activeSelf));
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Scene.Key(KeyCode.Escape);
        Scene.Press(0, -100);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SignShowsItsCameraAndOverlayInsteadOfThePlayerUntilEscape()
    {
        var rig = new Rig();
        InteractiveSign sign = rig.Interactive<InteractiveSign>(0, 1.5f);
        sign.crosshair = rig.crosshair;
        sign.signCamera = rig.Add<Camera>("Sign Camera");
        sign.signCamera.gameObject.SetActive(false);
        sign.uiSign = rig.Add<Renderer>("Sign Overlay").gameObject;
        sign.uiSign.SetActive(false);
        rig.Load();
        rig.Use();
        // Using the sign swaps the player's body and crosshair for the sign camera and the
        // overlay.
        Assert.False(rig.body.gameObject.activeSelf || rig.crosshair.gameObject.activeSelf);
        Assert.True(sign.signCamera.gameObject.activeSelf && sign.uiSign.activeSelf);
        Scene.Key(KeyCode.Escape);
        Assert.True(rig.body.gameObject.activeSelf && rig.crosshair.gameObject.activeSelf);
        Assert.False(sign.signCamera.gameObject.activeSelf || sign.uiSign.activeSelf);
        // Here Escape only closes the sign. The first menu item stays hidden, so the pause menu
        // does not open as well.
        Assert.False(rig.menu.menuItems[0].activeSelf);
    }

    [Fact]
    public void GateTurnsFadesOutLocksThePlayerAndAsksForTheCreditsWhereEscapeQuits()
    {
        var rig = new Rig();
        Gate gate = rig.Interactive<Gate>(0, 1.5f);
        gate.player = rig.body;
        gate.musicManager = rig.music;
        gate.gates = new[] { rig.Add<Renderer>("Left Leaf", null, -1, 0, 3).gameObject, rig.Add<Renderer>("Right Leaf", null, 1, 0, 3).gameObject };
        rig.Load();
        rig.Use();
        Scene.Hold(KeyCode.W, 3.8f);
        // Holding W for 3.8 s after using the gate leaves z at 0, so the player is locked in
        // place.
        Assert.Equal(0f, rig.body.transform.position.z);
        Assert.InRange(rig.overlay.GetComponent<Renderer>().material.color.a, 0.95f, 1f);
        // By this time the overlay is nearly opaque and the right leaf has turned 70–80 degrees,
        // but no level has been requested yet. 0.3 s more requests Credits.
        Assert.InRange(Scene.Turned(gate.gates[1].transform), 70f, 80f);
        Assert.Empty(Application.requestedLevels);
        Scene.Run(0.3f);
        Assert.Equal(new[] { "Credits" }, Application.requestedLevels);
        var credits = new Scene();
        credits.Add<Credits>("Credits");
        credits.Load();
        // In the freshly loaded credits scene, Escape asks the application to quit.
        Scene.Key(KeyCode.Escape);
        Assert.True(Application.quitRequested);
    }
}
