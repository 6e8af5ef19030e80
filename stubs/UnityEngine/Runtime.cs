// Stand-in for the Unity engine: time, input, the application, saved prefs, resources, sound,
// camera, animator and the attributes, with only what the scripts call. Nothing is drawn or heard:
// a sound or an animation is told (Engine.Tell) for the host to print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The length of this frame, in game time.</summary>
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { I, U }

    public static class Input
    {
        private static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        internal static void Press(KeyCode key) { pressed.Add(key); }

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        /// <summary>Logs a script's error, as Unity does when a script throws, and keeps it in Engine.Errors.</summary>
        public static void LogException(Exception exception)
        {
            Engine.Errors.Add(exception.ToString());
            Console.Error.WriteLine(exception);
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// A fixed value: Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;

        /// <summary>
        /// Loads at once, destroying the scene's objects during this call, whereas Unity loads the
        /// scene at the start of the next frame.
        /// </summary>
        public static void LoadLevel(string name) { Engine.LoadScene(name); }

        public static void LoadLevel(int index) { Engine.LoadScene(index); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    /// <summary>Saved ints and strings, kept in PlayerPrefs.txt in the working folder so that they survive a restart.</summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string[] pair in File.ReadAllLines(FileName).Select(line => line.Split('\t')))
                        {
                            values[pair[0]] = pair[1];
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string value) && value.StartsWith("i:") ? int.Parse(value.Substring(2)) : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, "i:" + value); }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) && value.StartsWith("s:") ? value.Substring(2) : defaultValue;
        }

        public static void SetString(string key, string value) { Set(key, "s:" + value); }

        /// <summary>Forgets every pref, the saved file too.</summary>
        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FileName);
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            // The file is rewritten on every set, whereas Unity writes prefs to disk on quit or on
            // PlayerPrefs.Save.
            File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object { }

    /// <summary>The Resources/ folder beside the program (.txt as a TextAsset, .png as a Sprite) and the registered prefabs.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load<Object>(path); }

        public static T Load<T>(string path) where T : Object
        {
            if (Engine.Prefab(path) is T prefab) return prefab;
            if (!loaded.TryGetValue(path, out Object asset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                if (File.Exists(file + ".txt")) asset = new TextAsset { name = path, text = File.ReadAllText(file + ".txt") };
                else if (File.Exists(file + ".png")) asset = new Sprite { name = path };
                if (asset != null) loaded[path] = asset;
            }
            return asset as T;
        }

        public static void UnloadUnusedAssets() { loaded.Clear(); }
    }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Logarithmic, Linear }

    /// <summary>A speaker: playing a clip tells its name.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public float panStereo;
        public bool loop;
        public float dopplerLevel = 1;
        public float maxDistance = 500;
        public float spatialBlend;
        public AudioRolloffMode rolloffMode;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip == null) return;
            // Stays true until Stop, whereas Unity clears isPlaying when a non-looping clip ends.
            isPlaying = true;
            Engine.Tell("sound: " + clip.name);
        }

        public void PlayDelayed(float delay)
        {
            isPlaying = true;
            Engine.Tell("sound: " + clip.name + " in " + delay + " s");
        }

        public void Stop() { isPlaying = false; }
    }

    public class Camera : Component
    {
        /// <summary>
        /// Returns the first active Camera in hierarchy order, whereas Unity returns the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    /// <summary>Plays an animation state: tells it.</summary>
    public class Animator : Component
    {
        public void Play(string stateName) { Engine.Tell("animation: " + name + " " + stateName); }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public enum RenderMode { ScreenSpaceCamera }

    public class Canvas : Component
    {
        public float scaleFactor = 1;
        public RenderMode renderMode;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The namespace the scripts import; the scenes load through Application.LoadLevel.</summary>
    public static class SceneManager { }
}
