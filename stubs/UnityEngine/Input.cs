// Stand-in for the Unity engine: keys, mouse, time, cursor, screen, log and the application; the host
// sets what the player does and reads what the game asked for.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A, D, S, W, LeftShift, Escape, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public enum CursorLockMode
    {
        None, Locked
    }

    /// <summary>
    /// The host holds and lets go of keys and buttons; a press reads as down only in the next frame.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// In pixels from the bottom left of the screen; set by the host.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);

        public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);

        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static void SetKey(KeyCode key, bool down)
        {
            if (!down)
            {
                held.Remove(key);
            }
            else if (held.Add(key))
            {
                pressed.Add(key);
            }
        }

        public static void SetMouseButton(int button, bool down)
        {
            if (down ? buttons.Add(button) : buttons.Remove(button))
            {
                (down ? buttonsDown : buttonsUp).Add(button);
            }
        }

        /// <summary>
        /// How far the mouse moves each frame ("Mouse X", "Mouse Y") until set again.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            buttonsDown.Clear();
            buttonsUp.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            held.Clear();
            buttons.Clear();
            axes.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    /// <summary>
    /// There are no scene files: a scene asked for is recorded for the host, which builds it.
    /// </summary>
    public static class Application
    {
        public static readonly List<string> requestedLevels = new List<string>();
        public static bool quitRequested;

        public static void LoadLevel(string name)
        {
            requestedLevels.Add(name);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            LoadLevel(levelName);
            return new AsyncOperation();
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// InteractiveSign imports this namespace and calls nothing in it.
    /// </summary>
    public static class SceneManager
    {
    }
}
