// Stand-in for Unity's runtime services: Time, Input, Application, Screen, Debug, Resources and the scene manager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static double now;
        static double unscaledNow;
        static float scale = 1f;
        static float frameDelta;
        static float unscaledFrameDelta;

        public static float fixedDeltaTime = 0.02f;

        public static float deltaTime { get { return frameDelta; } }
        public static float unscaledDeltaTime { get { return unscaledFrameDelta; } }
        public static float time { get { return (float)now; } }
        public static double timeAsDouble { get { return now; } }
        public static double unscaledTimeAsDouble { get { return unscaledNow; } }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        internal static void Advance(double unscaled)
        {
            unscaledFrameDelta = (float)unscaled;
            frameDelta = (float)(unscaled * scale);
            unscaledNow += unscaled;
            now += unscaled * scale;
        }

        internal static void Reset()
        {
            now = 0;
            unscaledNow = 0;
            scale = 1f;
            frameDelta = 0;
            unscaledFrameDelta = 0;
            fixedDeltaTime = 0.02f;
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None,
        Escape,
        Return,
        Space,
        A,
        E,
        Q,
        R,
        S,
        T,
        W
    }

    public static class Input
    {
        static bool down;
        static bool up;
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static GameObject pressedObject;

        public static Vector3 mousePosition;

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is simulated, so other buttons never report a press here, unlike
            // Unity.
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>Host: a finger goes down at a screen point for the next frame (touch and mouse button 0).</summary>
        public static void Press(Vector2 screenPoint)
        {
            mousePosition = screenPoint;
            down = true;
            touches.Clear();
            touches.Add(new Touch { position = screenPoint, phase = TouchPhase.Began });
        }

        /// <summary>Host: the finger lifts in the next frame.</summary>
        public static void Release()
        {
            up = true;
            touches.Clear();
            touches.Add(new Touch { position = mousePosition, phase = TouchPhase.Ended });
        }

        /// <summary>Host: a key is down for the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
        }

        internal static void DispatchMouse()
        {
            if (down && Camera.main != null)
            {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePosition), Vector2.zero);
                pressedObject = hit.collider != null ? hit.collider.gameObject : null;
                if (pressedObject != null)
                    pressedObject.SendMessage("OnMouseDown");
            }
            if (up && pressedObject != null)
            {
                if (pressedObject)
                    pressedObject.SendMessage("OnMouseUp");
                pressedObject = null;
            }
        }

        internal static void EndFrame()
        {
            down = false;
            up = false;
            keys.Clear();
            touches.Clear();
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum SystemLanguage
    {
        English = 10,
        Korean = 23,
        Unknown = 43
    }

    public static class Application
    {
        /// <summary>
        /// This is a settable field that starts as Android, while in Unity platform is a read-only
        /// property giving the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");
        public static int targetFrameRate = -1;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quitRequested = true;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        /// <summary>
        /// The full argument is ignored, while Unity also switches fullscreen with it.
        /// </summary>
        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
        }
    }

    public static class Debug
    {
        /// <summary>Every line logged, for tests to read; the host prints as it goes.</summary>
        public static readonly List<string> lines = new List<string>();
        public static bool echo = true;

        static void Write(string line)
        {
            lines.Add(line);
            if (echo)
                Console.WriteLine(line);
        }

        public static void Log(object message)
        {
            Write(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            Write("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Write("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: " + exception);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Host: makes a prefab loadable under a path.</summary>
        public static void Register(string path, GameObject prefab)
        {
            loaded[path] = prefab;
        }

        internal static void Clear()
        {
            loaded.Clear();
        }

        public static T Load<T>(string path) where T : Object
        {
            Object found;
            if (loaded.TryGetValue(path, out found) && found is T && found)
                return (T)found;
            if (typeof(T) == typeof(GameObject))
                return null;
            Object made;
            if (typeof(T) == typeof(TextAsset))
            {
                // Text assets are read from .csv or .txt files in a Resources folder beside the
                // program's binaries, not from built assets as in Unity.
                string file = new[] { ".csv", ".txt" }.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)).FirstOrDefault(File.Exists);
                if (file == null)
                    return null;
                made = new TextAsset { text = File.ReadAllText(file) };
            }
            else
            {
                // Any other type that is not registered comes back as a new empty instance,
                // whereas Unity's Resources.Load gives null for a path that has no asset.
                made = (Object)Activator.CreateInstance(typeof(T), true);
            }
            made.name = path;
            loaded[path] = made;
            return (T)made;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            // buildIndex stays 0 for every scene, whereas Unity gives the scene's index in the
            // build settings.
            return new Scene { name = Engine.activeScene };
        }
    }
}
