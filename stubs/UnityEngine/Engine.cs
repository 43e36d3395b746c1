// Stand-in for the Unity engine's services and built-in components (Time, Debug, Resources, Input,
// Application, PlayerPrefs, GUILayout, Renderer, Rigidbody, Animator, ...): not Unity's code, only
// what the game's scripts call. There is no renderer, physics or sound device: these hold state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Resources
    {
        /// <summary>The asset the host registered under that path, or null.</summary>
        public static Object Load(string path)
        {
            Object asset;
            return EngineHost.resources.TryGetValue(path, out asset) ? asset : null;
        }

        /// <summary>Every object of type T, inactive ones and assets included.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (GameObject go in EngineHost.objects)
                foreach (Component c in go.components)
                    if (c is T found) list.Add(found);
            return list.ToArray();
        }
    }

    public static class Input
    {
        /// <summary>True in the frame the host presses the mouse button.</summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && EngineHost.mouseDown; }
    }

    public static class Application
    {
        /// <summary>There is no browser here: the address is logged.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>Renderer work: nothing to do without a renderer.</summary>
        public static void Combine(GameObject staticBatchRoot) { }
    }

    public static class GUILayout
    {
        /// <summary>True in the frame the host clicks the button with that label.</summary>
        public static bool Button(string text) { return EngineHost.clickedLabel == text; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) ? (float)v : defaultValue; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Sprite : Object { public Rect rect; }

    public class Renderer : Component { public bool enabled = true; }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }
    public class Collider : Component { }
    public class Rigidbody : Component { public bool isKinematic; }
    public class CharacterJoint : Component { public Rigidbody connectedBody; }

    /// <summary>Its current state is the one it was last told to cross-fade to.</summary>
    public class Animator : Behaviour
    {
        string state = "";
        public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return name == state; }
    }
}
