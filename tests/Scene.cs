using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene as the engine loads one (objects under an inactive root, fields set, then the root
/// activated) and plays the player's part with keys, mouse and frames.
/// </summary>
class Scene
{
    public const float Step = 0.02f;

    readonly GameObject root;

    public Scene()
    {
        Engine.Clear();
        root = new GameObject("Scene");
        root.SetActive(false);
    }

    public void Load()
    {
        root.SetActive(true);
    }

    /// <summary>
    /// A new object with component T at x, y, z under parent, or under the scene's root.
    /// </summary>
    public T Add<T>(string name, Component parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent == null ? root.transform : parent.transform;
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject.AddComponent<T>();
    }

    public static T With<T>(Component on) where T : Component, new() => on.gameObject.AddComponent<T>();

    /// <summary>
    /// An orthographic camera at the origin, one unit a pixel, looking along +z.
    /// </summary>
    public Camera PixelCamera(string name)
    {
        Camera camera = Add<Camera>(name);
        camera.orthographic = true;
        camera.orthographicSize = Screen.height / 2f;
        return camera;
    }

    /// <summary>
    /// A menu button on the UI layer, y pixels above the screen's centre.
    /// </summary>
    public T Button<T>(Component parent, float y) where T : MenuButton, new()
    {
        T button = Add<T>(typeof(T).Name, parent, 0, y, 1);
        button.gameObject.layer = LayerMask.NameToLayer("UI");
        With<BoxCollider>(button).size = new Vector3(200, 50, 1);
        return button;
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds / Step); i++)
        {
            Engine.Frame(Step);
        }
    }

    public static void Hold(KeyCode key, float seconds)
    {
        Input.SetKey(key, true);
        Run(seconds);
        Input.SetKey(key, false);
    }

    public static void Key(KeyCode key) => Hold(key, Step);

    public static void Click()
    {
        Input.SetMouseButton(0, true);
        Run(Step);
        Input.SetMouseButton(0, false);
        Run(Step);
    }

    /// <summary>
    /// Moves the mouse x, y pixels from the screen's centre and waits a frame.
    /// </summary>
    public static void Hover(float x, float y = 0)
    {
        Input.mousePosition = new Vector3(Screen.width / 2f + x, Screen.height / 2f + y, 0);
        Run(Step);
    }

    public static void Press(float x, float y = 0)
    {
        Hover(x, y);
        Click();
    }

    /// <summary>
    /// An inactive holder: what is under it stays asleep, as prefabs do, until copied.
    /// </summary>
    public static Transform Prefabs()
    {
        var holder = new GameObject("Prefabs");
        holder.SetActive(false);
        return holder.transform;
    }

    public static float Turned(Component c) => Quaternion.Angle(c.transform.rotation, Quaternion.identity);
}

/// <summary>
/// A level: the player (body, camera, crosshair, screen overlay), the UI manager with its pause
/// menu, and the music. The player stands at the origin facing +z.
/// </summary>
class Rig : Scene
{
    public readonly CharacterController body;
    public readonly Player player;
    public readonly Camera eye, uiCamera;
    public readonly Crosshair crosshair;
    public readonly ScreenOverlay overlay;
    public readonly Menu menu;
    public readonly MusicManager music;
    public readonly AudioSource[] tracks;

    public Rig()
    {
        body = Add<CharacterController>("Player");
        body.gameObject.tag = "Player";
        With<Rigidbody>(body);
        With<BoxCollider>(body);
        player = With<Player>(body);
        eye = Add<Camera>("Main Camera", body);
        eye.gameObject.tag = "MainCamera";
        CameraMouseLook look = With<CameraMouseLook>(eye);
        look.minY = -60;
        look.maxY = 60;
        crosshair = Add<Crosshair>("Crosshair");
        With<Renderer>(crosshair);
        With<CameraMouseInteract>(eye).crosshair = crosshair;
        overlay = Add<ScreenOverlay>("Screen Overlay");
        With<Renderer>(overlay);
        With<MainCamera>(eye).screenOverlay = overlay;
        uiCamera = PixelCamera("UI Camera");
        UIManager ui = Add<UIManager>("UI Manager");
        ui.gameObject.tag = "UIManager";
        ui.pauseMenu = menu = Add<Menu>("Pause Menu");
        menu.cursor = Add<UICursor>("Menu Cursor", menu);
        With<SpriteRenderer>(menu.cursor);
        menu.cursor.uiCamera = uiCamera;
        menu.cursor.gameObject.SetActive(false);
        menu.menuItems = new[] { Button<ContinueButton>(menu, 100).gameObject, Button<ExitButton>(menu, -100).gameObject };
        music = Add<MusicManager>("Music");
        music.music = new[] { new AudioClip(), new AudioClip() };
        tracks = new[] { Add<AudioSource>("Track A", music), Add<AudioSource>("Track B", music) };
    }

    /// <summary>
    /// An object on the Interactive layer, z units in front of the player and x to the right.
    /// </summary>
    public T Interactive<T>(float x, float z) where T : Component, new()
    {
        T thing = Add<T>(typeof(T).Name, null, x, 0, z);
        thing.gameObject.layer = LayerMask.NameToLayer("Interactive");
        With<BoxCollider>(thing);
        return thing;
    }

    /// <summary>
    /// A puzzle in front of the player with its own camera, UI and cursor, as a level has one.
    /// </summary>
    public T Puzzle<T>() where T : MiniGame, new()
    {
        T game = Interactive<T>(0, 1.5f);
        game.musicManager = music;
        game.objectCamera = PixelCamera("Puzzle Camera");
        game.objectCamera.gameObject.SetActive(false);
        game.uiMiniGame = Add<MiniGameUI>("Puzzle UI");
        game.uiMiniGame.crosshair = crosshair;
        game.uiMiniGame.cursor = Add<GameCursor>("Puzzle Cursor", game.uiMiniGame);
        With<SpriteRenderer>(game.uiMiniGame.cursor);
        game.uiMiniGame.cursor.uiCamera = uiCamera;
        game.uiMiniGame.cursor.gameObject.SetActive(false);
        game.uiMiniGame.gameObject.SetActive(false);
        return game;
    }

    /// <summary>
    /// A piece of a puzzle on the UI_MiniGame layer, under the puzzle cursor at x, y.
    /// </summary>
    public T Piece<T>(Component game, float x = 0, float y = 0) where T : Component, new()
    {
        T piece = Add<T>(typeof(T).Name, game, x, y, -0.5f);
        piece.gameObject.layer = LayerMask.NameToLayer("UI_MiniGame");
        With<BoxCollider>(piece);
        return piece;
    }

    public PuzzleDoorObject Door() => Add<PuzzleDoorObject>("Door", null, 0, 0, 5);

    /// <summary>
    /// The solved puzzle has given the view back, and its door swings open over frames.
    /// </summary>
    public void AssertViewBackAndDoorOpens(PuzzleDoorObject door)
    {
        Assert.True(body.gameObject.activeSelf);
        Run(2.5f);
        Assert.Equal(160f, Turned(door), 1);
    }

    /// <summary>
    /// Uses what the crosshair is on.
    /// </summary>
    public void Use() => Click();
}
