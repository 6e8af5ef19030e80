// Stand-in for the Unity engine: the part a host calls to run the scripts the way Unity runs them:
// scenes and prefabs registered by name, frames stepped with their delta time, the life cycle
// (Awake, Start, Update, OnLevelWasLoaded, OnApplicationPause, Invoke), and the lines that sound and services tell.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's own loop and registries, driven by the host program.</summary>
    public static class Engine
    {
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly List<string> told = new List<string>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>The errors the scripts threw during the life cycle (Unity logs them and goes on).</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>The name of the scene loaded last.</summary>
        public static string SceneName { get; private set; }

        /// <summary>The scene's root objects, in order.</summary>
        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        /// <summary>Registers a scene builder; its build index is the order of registration.</summary>
        public static void RegisterScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Makes the object a prefab: out of the scene, loadable by its name through Resources.Load.</summary>
        public static void RegisterPrefab(GameObject prefab)
        {
            MarkAsset(prefab);
            RemoveRoot(prefab);
            prefabs[prefab.name] = prefab;
        }

        internal static GameObject Prefab(string name)
        {
            return prefabs.TryGetValue(name, out GameObject prefab) ? prefab : null;
        }

        /// <summary>Says a line for the player: what a speaker, an animator or a service would do.</summary>
        public static void Tell(string line)
        {
            told.Add(line);
        }

        /// <summary>The lines told since the last call.</summary>
        public static List<string> TakeTold()
        {
            var lines = new List<string>(told);
            told.Clear();
            return lines;
        }

        /// <summary>Runs one frame: Start for the new scripts, then Update, then the due Invokes.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Input.NextFrame();
            MonoBehaviour[] frame = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in frame)
            {
                if (!behaviour.destroyed && !behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in frame)
            {
                if (!behaviour.destroyed && behaviour.started && behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");
            }
            foreach (MonoBehaviour behaviour in frame)
            {
                for (int i = 0; i < behaviour.invokes.Count; i++)
                {
                    KeyValuePair<string, float> invoke = behaviour.invokes[i];
                    behaviour.invokes[i] = new KeyValuePair<string, float>(invoke.Key, invoke.Value - Time.deltaTime);
                }
                foreach (KeyValuePair<string, float> due in behaviour.invokes.Where(invoke => invoke.Value <= 0).ToArray())
                {
                    behaviour.invokes.Remove(due);
                    if (!behaviour.destroyed) Call(behaviour, due.Key);
                }
            }
        }

        /// <summary>Runs that many seconds of frames of 1/60 s.</summary>
        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--) Step(1f / 60);
        }

        /// <summary>A key press, seen by Input.GetKeyDown in the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        /// <summary>Destroys every object, the kept ones too, and forgets the scenes, prefabs and told lines.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray()) root.DestroyTree();
            behaviours.Clear();
            scenes.Clear();
            prefabs.Clear();
            told.Clear();
            Errors.Clear();
            Resources.UnloadUnusedAssets();
            Time.timeScale = 1;
        }

        /// <summary>Destroys the scene's objects but the kept ones, builds the scene, then calls OnLevelWasLoaded.</summary>
        internal static void LoadScene(string name)
        {
            int index = scenes.FindIndex(scene => scene.Key == name);
            if (index < 0) throw new ArgumentException("no scene named " + name);
            LoadScene(index);
        }

        internal static void LoadScene(int index)
        {
            foreach (GameObject root in roots.Where(root => !root.keptOnLoad).ToArray()) root.DestroyTree();
            SceneName = scenes[index].Key;
            scenes[index].Value();
            Send("OnLevelWasLoaded", index);
        }

        /// <summary>The app goes to the background (true) or comes back (false): OnApplicationPause on the active scripts.</summary>
        public static void Pause(bool isPaused)
        {
            Send("OnApplicationPause", isPaused);
        }

        private static void Send(string methodName, object argument)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.destroyed && behaviour.gameObject.activeInHierarchy) Call(behaviour, methodName, argument);
            }
        }

        /// <summary>Every object of the scene, depth first in the hierarchy's order.</summary>
        public static IEnumerable<GameObject> Walk()
        {
            return roots.ToArray().SelectMany(Walk);
        }

        private static IEnumerable<GameObject> Walk(GameObject gameObject)
        {
            yield return gameObject;
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                foreach (GameObject below in Walk(child.gameObject)) yield return below;
            }
        }

        internal static void AddRoot(GameObject gameObject) { if (!roots.Contains(gameObject)) roots.Add(gameObject); }

        internal static void RemoveRoot(GameObject gameObject) { roots.Remove(gameObject); }

        internal static void Register(MonoBehaviour behaviour) { behaviours.Add(behaviour); }

        internal static void Unregister(Component component) { if (component is MonoBehaviour behaviour) behaviours.Remove(behaviour); }

        private static void MarkAsset(GameObject gameObject)
        {
            gameObject.isAsset = true;
            foreach (Component component in gameObject.components) Unregister(component);
            foreach (Transform child in gameObject.transform.children) MarkAsset(child.gameObject);
        }

        /// <summary>Calls Awake on the scripts of the object and below that are active and not yet awake.</summary>
        internal static void Awaken(GameObject gameObject)
        {
            if (gameObject.isAsset) return;
            foreach (GameObject active in Walk(gameObject).Where(o => o.activeInHierarchy).ToArray())
            {
                foreach (MonoBehaviour behaviour in active.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        /// <summary>Calls a script's method by name, private ones too; an error is logged, as Unity does.</summary>
        private static void Call(MonoBehaviour behaviour, string methodName, object argument = null)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), methodName);
            if (method == null) return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { argument });
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogException(exception.InnerException);
            }
        }

        private static MethodInfo FindMethod(Type type, string methodName)
        {
            string key = type.FullName + "." + methodName;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type owner = type; method == null && owner != typeof(MonoBehaviour); owner = owner.BaseType)
                {
                    method = owner.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                }
                methods[key] = method;
            }
            return method;
        }
    }
}
