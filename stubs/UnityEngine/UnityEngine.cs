// Stands in for the Unity engine: only what the scripts and their start call, doing the engine's work for them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Removes the object at once, while Unity destroys it only after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public string tag;
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// In Unity this argument is the object's name and the tag stays Untagged; this stub makes
        /// it the tag, which lets FindWithTag("Slider") find new GameObject("Slider").
        /// </summary>
        public GameObject(string tag = "Untagged")
        {
            this.tag = tag;
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>(object serialized = null) where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            foreach (PropertyInfo property in serialized?.GetType().GetProperties() ?? new PropertyInfo[0])
            {
                typeof(T).GetField(property.Name, MonoBehaviour.Members).SetValue(component, property.GetValue(serialized));
            }
            MonoBehaviour.Send(component, "Awake");
            return component;
        }

        public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        bool started;

        internal static void Send(object target, string message, params object[] args)
        {
            target.GetType().GetMethod(message, Members)?.Invoke(target, args);
        }

        public static void SendToAll(string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
            {
                if (message == "Update" && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
                Send(behaviour, message, args);
            }
        }
    }

    public static class Application
    {
        public static string persistentDataPath = Directory.GetCurrentDirectory();
        public static bool hasQuit;

        public static void Quit()
        {
            MonoBehaviour.SendToAll("OnApplicationQuit");
            PlayerPrefs.Save();
            hasQuit = true;
        }
    }

    public static class Input
    {
        public static HashSet<string> heldKeys = new HashSet<string>();

        public static bool GetKey(string name) => heldKeys.Contains(name);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values => values ??= File.Exists(FilePath)
            ? File.ReadLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) => HasKey(key) ? int.Parse(Values[key]) : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) => HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value.ToString();

        public static void SetFloat(string key, float value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public class AudioSource : Component
    {
        public float volume;
    }

    public class Sprite : Object
    {
        public string name;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeFieldAttribute : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] sceneBuilders = new Action[0];

        /// <summary>
        /// Clears and rebuilds the scene immediately, while in Unity LoadScene takes effect in the
        /// next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.scene.RemoveAll(o => !o.kept);
            sceneBuilders[sceneBuildIndex]();
        }
    }
}
