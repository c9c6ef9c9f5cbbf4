// Stand-in for the Unity engine (namespace UnityEngine): the members the game's scripts call, and
// the little that the engine itself does, which the start drives through Engine: scenes loaded by
// name, frames (Awake, Start, Update, OnGUI), key presses, and PlayerPrefs kept in a text file.
// There is no renderer: OpenURL, Quit and PlayClipAtPoint print what they do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        /// <summary>True only for an object that exists and is not destroyed.</summary>
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public static void Destroy(Object obj)
        {
            if (obj != null) obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        readonly List<Component> components = new List<Component>();

        /// <summary>A new object belongs to the scene being built, as in the engine.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && this;
        public void SetActive(bool value) => active = value;
        public AudioSource audio => GetComponent<AudioSource>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public static GameObject Find(string name) => Engine.Active.FirstOrDefault(o => o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active.FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public AudioSource audio => gameObject.audio;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>The engine's own loop, which the start drives: scenes, frames and key presses.</summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static bool Quitted;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string scene, nextLevel;
        internal static AsyncOperation loading;
        internal static KeyCode? pressed, down;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>The active objects of the loaded scene.</summary>
        public static IEnumerable<GameObject> Active => objects.Where(o => o.activeInHierarchy);

        /// <summary>Replaces the scene by the named one (empty when no builder has that name), then
        /// calls each behaviour's Awake.</summary>
        public static void Load(string name)
        {
            objects.ForEach(Object.Destroy);
            objects = new List<GameObject>();
            started.Clear();
            scene = name;
            nextLevel = null;
            loading = null;
            if (Scenes.TryGetValue(name, out var build)) build();
            foreach (var behaviour in Behaviours()) Call(behaviour, "Awake");
        }

        public static void Press(KeyCode key) => pressed = key;

        /// <summary>One frame: Start before a behaviour's first Update, then Update, then OnGUI; a
        /// level load takes effect at its end, an asynchronous one over several frames.</summary>
        public static void Frame()
        {
            down = pressed;
            pressed = null;
            foreach (var behaviour in Behaviours().Where(started.Add)) Call(behaviour, "Start");
            foreach (var behaviour in Behaviours()) Call(behaviour, "Update");
            foreach (var behaviour in Behaviours()) Call(behaviour, "OnGUI");
            down = null;
            if (loading != null)
            {
                if (loading.progress >= 0.9f) nextLevel = loading.scene;
                else loading.progress = Math.Min(0.9f, loading.progress + 0.238f);
            }
            if (nextLevel != null) Load(nextLevel);
        }

        static List<MonoBehaviour> Behaviours() =>
            Active.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, null);
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        internal string scene;
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.scene;
        public static void LoadLevel(string name) => Engine.nextLevel = name;
        public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation { scene = name };
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.Quitted = true;
        }
    }

    /// <summary>Kept in a text file, one key=value a line, so values survive a restart.</summary>
    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        /// <summary>Where the values are kept; setting it reads them anew from there.</summary>
        public static string File
        {
            get => file;
            set { file = value; values = null; }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (System.IO.File.Exists(file))
                    foreach (var pair in System.IO.File.ReadLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2))
                        values[pair[0].Trim()] = int.Parse(pair[1]);
                return values;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            System.IO.File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.down == key;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("PlayClipAtPoint " + clip.name);
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class RectTransform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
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
    }
}
