// Stand-in of the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): time,
// logging, saved preferences, resources, input, assets, sound written to the console, UI parts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // Stand-in only: the host puts the project's Resources assets here.
        public static void Add(string path, Object asset) => assets[path] = asset;

        public static T Load<T>(string path) where T : Object
        {
            assets.TryGetValue(path, out Object asset);
            return asset as T ?? (asset as GameObject)?.GetComponent<T>();
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        // Stand-in only: the key is down for the next frame.
        public static void PressKey(KeyCode key) => keysDown.Add(key);
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Material : Object { }
    public class Camera : Behaviour { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    // The speaker's stand-in: a sound played is written to the console.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("[sound] " + clip.name);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("[sound] " + clip.name + " at " + position);
    }

    // Editor-only drawing: nothing is drawn outside the editor.
    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
}

namespace UnityEngine.SceneManagement
{
    // GameController names the namespace; nothing in it is called.
    public static class SceneManager { }
}
