// Stand-in for the Unity engine (UnityEngine.GameObject): not Unity's code, only what the game's
// scripts call. Every GameObject's transform is a RectTransform here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, asset;

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        internal bool IsAsset { get { return transform.root.gameObject.asset; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            EngineHost.ActiveChanged(this, was);
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        /// <summary>A Transform is not added twice: the object's own is returned.</summary>
        public T AddComponent<T>() where T : Component
        {
            if (transform is T own) return own;
            // RequireComponent and DisallowMultipleComponent are not checked here. Unity adds the
            // required components first and refuses a second component whose type disallows it.
            T c = (T)Activator.CreateInstance(typeof(T));
            c.gameObject = this;
            EngineHost.FillSerialized(c);
            components.Add(c);
            if (activeInHierarchy && !IsAsset) EngineHost.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        /// <summary>This object's and its active children's components of type T.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            Collect(list);
            return list.ToArray();
        }

        void Collect<T>(List<T> list)
        {
            foreach (Component c in components)
                if (c is T found) list.Add(found);
            foreach (Transform child in transform.children)
                if (child.gameObject.active) child.gameObject.Collect(list);
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object; inactive objects get nothing.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Receive(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Calls the named method on this object and on each of its ancestors.</summary>
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
                received |= t.gameObject.Receive(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        bool Receive(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                    received |= EngineHost.Call(mb, methodName, value);
            return received;
        }

        /// <summary>The first active scene object of that name.</summary>
        public static GameObject Find(string name)
        {
            // Only an exact name matches here. Unity's GameObject.Find also accepts a path whose
            // parts are separated by '/'.
            foreach (GameObject go in EngineHost.objects)
                if (go.name == name && go.activeInHierarchy && !go.IsAsset) return go;
            return null;
        }
    }
}
