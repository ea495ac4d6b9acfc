// Stand-in for Unity's runtime services: time, input, settings, log, coroutines, scenes and assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped, unlike Unity's attribute, which keeps it in a header field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Time
    {
        internal static float _timeScale = 1f;
        internal static float _realtime;

        /// <summary>
        /// Every frame lasts exactly Host.FrameTime here, whereas Unity measures each frame's real
        /// length.
        /// </summary>
        public static float unscaledDeltaTime { get { return Host.FrameTime; } }

        public static float deltaTime { get { return Host.FrameTime * _timeScale; } }

        public static float realtimeSinceStartup { get { return _realtime; } }

        public static float timeScale
        {
            get { return _timeScale; }
            set { _timeScale = value; }
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return _down.Contains(key);
        }

        /// <summary>
        /// Unity keeps GetKey true while a key is held. Here, like GetKeyDown, it is true only on
        /// the frame after Host.PressKey.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            return _down.Contains(key);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory, unlike Unity, which persists them between runs.
        /// </summary>
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue)
        {
            return _values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return _values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            _values[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return _values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            _values[key] = value;
        }

        public static void DeleteAll()
        {
            _values.Clear();
        }
    }

    public enum SystemLanguage
    {
        English
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal object _wait;
        internal float _seconds;
        internal int _frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        internal string _scene;
        internal int _frame;
        internal bool _done;

        public bool allowSceneActivation { get; set; } = true;

        public float progress { get; internal set; }

        public bool isDone { get { return _done; } }
    }

    public sealed class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                foreach (string ext in new[] { ".txt", ".json" })
                {
                    string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                    if (File.Exists(file))
                        return (T)(Object)new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
                }
                return null;
            }
            // Other types go to Host.Prefab, which builds an object even where Unity would give
            // null.
            return Host.Prefab(path) as T;
        }
    }

    namespace SceneManagement
    {
        public struct Scene
        {
            public string name { get; internal set; }
        }

        public enum LoadSceneMode
        {
            Single
        }

        public static class SceneManager
        {
            public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

            public static AsyncOperation LoadSceneAsync(string sceneName)
            {
                return Host.LoadSceneAsync(sceneName);
            }

            internal static void Loaded(string name)
            {
                if (sceneLoaded != null) sceneLoaded(new Scene { name = name }, LoadSceneMode.Single);
            }
        }
    }

    namespace Events
    {
        public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    }
}
