// A plain stand-in for the Unity engine (UnityEngine), which cannot run here: only the members
// that src/ and the example call, with the engine behaviour that the jobs rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // The live objects of the scene; a new scene replaces the last one's.
        internal static List<GameObject> scene = new List<GameObject>();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal GameObject parent;
        bool active = true;

        public GameObject(GameObject parent = null)
        {
            this.parent = parent;
            scene.Add(this);
        }

        public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var o = gameObject; o != null; o = o.parent)
                if (o.GetComponent<T>() is T found) return found;
            return default;
        }

        public T GetComponentInChildren<T>() => Below(gameObject).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        static IEnumerable<GameObject> Below(GameObject top) =>
            new[] { top }.Concat(scene.Where(o => o.parent == top).SelectMany(Below));

        // Calls the named method of this behaviour, as the engine calls Start and Update.
        public void SendMessage(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class MonoBehaviour : Component { }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public enum KeyCode { Return = 13 }

    public static class Input
    {
        // The key pressed in this frame; the host clears it when the frame ends.
        internal static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public static class Application
    {
        internal static bool quit;

        public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Assets");

        public static void Quit() => quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}
