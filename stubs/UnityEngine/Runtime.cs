// Stand-in for Unity's runtime services (UnityEngine, UnityEngine.SceneManagement): Time, Screen,
// Cursor, Input, Debug, Application, Resources, Camera and SceneManager. The host sets the input,
// the screen size and the data folder.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    /// <summary>
    /// Only None and Escape exist in this stub, unlike Unity's full key list.
    /// </summary>
    public enum KeyCode { None, Escape }

    public static class Input
    {
        static Vector3 pointer, nextPointer;
        static bool[] now = new bool[3], before = new bool[3], next = new bool[3];
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysThisFrame = new HashSet<KeyCode>();
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition => pointer;

        internal static void Set(Vector2 screen, bool left, bool right)
        {
            nextPointer = screen;
            next[0] = left;
            next[1] = right;
        }

        internal static void BeginFrame()
        {
            pointer = nextPointer;
            before = now;
            now = (bool[])next.Clone();
            keysThisFrame.Clear();
            keysThisFrame.UnionWith(keysDown);
            keysDown.Clear();
        }

        internal static void Reset()
        {
            pointer = nextPointer = Vector3.zero;
            now = new bool[3]; before = new bool[3]; next = new bool[3];
            keysDown.Clear(); keysThisFrame.Clear();
            multiTouchEnabled = true;
        }

        public static bool GetMouseButton(int button) => now[button];
        public static bool GetMouseButtonDown(int button) => now[button] && !before[button];
        public static bool GetMouseButtonUp(int button) => !now[button] && before[button];
        public static bool GetKeyDown(KeyCode key) => keysThisFrame.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Out.WriteLine(message?.ToString() ?? "Null");
        /// <summary>
        /// Draws nothing here, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static string identifier { get; set; } = "com.example.breadjam";
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "breadjam-data");
        /// <summary>
        /// Only writes the address to the host output, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Host.Out.WriteLine("[url] " + url);
        public static void Quit()
        {
            Host.Out.WriteLine("[quit]");
            // Only raises a flag for the host, while Unity closes the running player.
            Host.QuitRequested = true;
        }
    }

    public static class Resources
    {
        public static Object Load(string path) => Host.resources.TryGetValue(path, out var o) ? o : null;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (var c in Host.components)
                    if (c is Camera cam && cam && cam.enabled && cam.tag == "MainCamera" && cam.gameObject.activeInHierarchy) return cam;
                return null;
            }
        }

        float Aspect => (float)Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            // Camera rotation and projection mode are ignored, so the mapping is always
            // orthographic around the position, while Unity also applies rotation and perspective.
            var p = transform.position;
            return new Vector3(p.x + (s.x / Screen.width - 0.5f) * 2f * orthographicSize * Aspect,
                               p.y + (s.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z + s.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var p = transform.position;
            return new Vector3(((w.x - p.x) / (2f * orthographicSize * Aspect) + 0.5f) * Screen.width,
                               ((w.y - p.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - p.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            var s = WorldToScreenPoint(w);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.activeScene };
        // Loads at the end of the frame, as Unity does.
        public static void LoadScene(int sceneBuildIndex) => Host.RequestScene(sceneBuildIndex);
    }
}
