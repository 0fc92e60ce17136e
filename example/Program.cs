using UnityEngine;

/// <summary>
/// Plays the host's part: loads the title scene as the engine would, moves the mouse onto Play and
/// clicks, then loads the loading scene and runs it until the game asks for its level.
/// </summary>
public static class Program
{
    const float Step = 0.02f;

    public static void Main()
    {
        GameObject title = NewScene();
        Camera uiCamera = Add<Camera>(title, "UI Camera", 0);
        uiCamera.orthographic = true;
        uiCamera.orthographicSize = Screen.height / 2f;
        Add<TitleMenu>(title, "Title Menu", 0);
        UICursor cursor = Add<UICursor>(title, "Cursor", 0);
        cursor.gameObject.AddComponent<SpriteRenderer>();
        cursor.uiCamera = uiCamera;
        Add<PlayButton>(title, "Play", 100);
        Add<ExitButton>(title, "Exit", -100);
        Load(title, "Title");

        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f + 100, 0);
        Engine.Frame(Step);
        Input.SetMouseButton(0, true);
        Engine.Frame(Step);
        Input.SetMouseButton(0, false);
        RunUntilAsked("Loading");

        GameObject loading = NewScene();
        SceneLoader loader = Add<SceneLoader>(loading, "Scene Loader", 0);
        loader.loadScene = "Level";
        loader.loadDelay = 1f;
        Load(loading, "Loading");
        RunUntilAsked(loader.loadScene);
    }

    /// <summary>
    /// An empty scene, inactive until loaded.
    /// </summary>
    static GameObject NewScene()
    {
        Engine.Clear();
        var root = new GameObject("Scene");
        root.SetActive(false);
        return root;
    }

    /// <summary>
    /// An object at y pixels above the screen's centre; buttons get a collider on the UI layer.
    /// </summary>
    static T Add<T>(GameObject scene, string name, float y) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = scene.transform;
        gameObject.transform.localPosition = new Vector3(0, y, 1);
        if (typeof(MenuButton).IsAssignableFrom(typeof(T)))
        {
            gameObject.layer = LayerMask.NameToLayer("UI");
            gameObject.AddComponent<BoxCollider>().size = new Vector3(200, 50, 1);
        }
        return gameObject.AddComponent<T>();
    }

    static void Load(GameObject scene, string name)
    {
        System.Console.WriteLine("Loading scene: " + name);
        scene.SetActive(true);
    }

    static void RunUntilAsked(string scene)
    {
        while (!Application.requestedLevels.Contains(scene))
        {
            Engine.Frame(Step);
        }
        System.Console.WriteLine("The game asks for scene: " + string.Join(", ", Application.requestedLevels));
    }
}
