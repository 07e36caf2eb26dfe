// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), written
// from the game's scripts: only the members they call, and EngineHost, through which a host supplies
// the scenes and lets time pass in frames. It runs the scripts' messages (Awake, OnEnable, Start,
// Update, Invoke) as the engine does; nothing is drawn and nothing is heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, == and != are not overloaded here, so an unloaded object still compares
    /// unequal to null; only the bool conversion treats it as gone.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool alive { get { return true; } }

        /// <summary>
        /// False for null and for an object of a scene that was unloaded.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o != null && o.alive;
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        internal override bool alive { get { return !destroyed; } }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
                EngineHost.Enable(this);
            if (was && !activeInHierarchy)
                EngineHost.Disable(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour && activeInHierarchy)
                EngineHost.Enable(this);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal override bool alive { get { return gameObject.alive; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
            // localPosition is kept, so the world position follows the new parent. In Unity,
            // setting parent keeps the world position instead.
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// The direct child of that name, or null.
        /// </summary>
        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(child => child.name == name);
        }

        public Vector3 position
        {
            // Only the parents' local positions are added; unlike Unity, no parent rotation or
            // scale is applied.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, enabledInScene, started;

        /// <summary>
        /// Calls the method of that name, private ones too, after time seconds of scaled time,
        /// whether or not the object is still active; a scene unload drops it.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add(Tuple.Create(this, methodName, EngineHost.clock + time));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// Unlike Unity, no physics runs here, so nothing sends OnTriggerEnter; it reaches a script
    /// only through a host's own call.
    /// </summary>
    public class Collider : Component
    {
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        float playedFor;

        public void Play()
        {
            isPlaying = true;
            playedFor = 0;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// A clip that does not loop ends after its length.
        /// </summary>
        internal void Advance(float seconds)
        {
            playedFor += seconds;
            if (!loop && clip != null && playedFor >= clip.length)
                isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// Each frame lasts a fixed FrameTime scaled by timeScale, not Unity's measured frame time.
        /// With a timeScale of 0 the clock stops, so no Invoke comes due.
        /// </summary>
        public static float deltaTime { get { return EngineHost.FrameTime * timeScale; } }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static string loadedLevelName { get { return EngineHost.sceneName; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// The saved keys, kept as "key=value" lines in PlayerPrefs.txt in the working folder, so they
    /// last between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        public const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            if (File.Exists(FileName))
                foreach (string line in File.ReadAllLines(FileName))
                    if (line.Contains('='))
                        prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return prefs;
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            // The whole file is rewritten on every set, whereas Unity keeps changes in memory
            // until Save or quit.
            File.WriteAllLines(FileName, prefs.Select(pref => pref.Key + "=" + pref.Value));
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Write(key, value);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            // Any stored string that parses is read as an int. Unity keeps ints and strings apart
            // and gives the default for a key saved as a string.
            return int.TryParse(GetString(key), out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Write(key, value.ToString());
        }
    }

    public class Material
    {
        public Color color;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0, 1); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.#;-0.#;0}, {1:0.#;-0.#;0}, {2:0.#;-0.#;0})", x, y, z);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// The host's part: it supplies each scene by name through BuildScene and lets time pass with
    /// Frame and Wait.
    /// </summary>
    public static class EngineHost
    {
        public const float FrameTime = 0.02f;
        public static Action<string> BuildScene;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
        internal static string sceneName = string.Empty, pendingScene;
        internal static double clock;
        static bool building;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>
        /// One frame: the scene load that the last frame asked for, Start for the behaviours not
        /// yet started, Update, then the Invokes that are due.
        /// </summary>
        public static void Frame()
        {
            if (pendingScene != null)
                Load();
            clock += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.enabledInScene && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.enabledInScene && behaviour.started)
                    Send(behaviour, "Update");
            foreach (var call in invokes.Where(call => call.Item3 <= clock + 0.0001).ToList())
            {
                invokes.Remove(call);
                Send(call.Item1, call.Item2);
            }
            foreach (AudioSource source in objects.SelectMany(o => o.GetComponents<AudioSource>()))
                source.Advance(FrameTime);
        }

        public static void Wait(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
                Frame();
        }

        internal static void Load()
        {
            // Objects are only marked dead; unlike Unity, no OnDisable or OnDestroy is sent.
            foreach (GameObject o in objects)
                o.destroyed = true;
            objects.Clear();
            invokes.Clear();
            sceneName = pendingScene;
            pendingScene = null;
            building = true;
            BuildScene(sceneName);
            building = false;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
                if (root.activeInHierarchy)
                    Enable(root);
        }

        /// <summary>
        /// The object has become active in the hierarchy: Awake (once) and OnEnable for each of its
        /// behaviours and its active children's.
        /// </summary>
        internal static void Enable(GameObject go)
        {
            if (building)
                return;
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
            {
                if (behaviour.enabledInScene)
                    continue;
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
                if (go.activeInHierarchy && !behaviour.enabledInScene)
                {
                    behaviour.enabledInScene = true;
                    Send(behaviour, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeInHierarchy)
                    Enable(child.gameObject);
        }

        internal static void Disable(GameObject go)
        {
            // Unlike Unity, no OnDisable is sent; clearing the flag only lets a later Enable send
            // OnEnable again.
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
                behaviour.enabledInScene = false;
            foreach (Transform child in go.transform.children)
                Disable(child.gameObject);
        }

        static void Send(MonoBehaviour target, string message)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (!target || method == null)
                return;
            try
            {
                // A message that returns IEnumerator is called, but its body never runs, unlike
                // Unity, which runs it as a coroutine.
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The current scene's objects are dropped at the end of the frame, and the host builds the
        /// scene of that name before the next one.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            // Any name is accepted and handed to BuildScene. Unity instead logs an error and loads
            // nothing for a scene not in the build.
            EngineHost.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }
}
