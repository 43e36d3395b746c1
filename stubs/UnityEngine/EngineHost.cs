// Stand-in for the Unity engine's player loop: not Unity's code. The host (the example, a test)
// builds the objects a scene would hold, registers the prefabs it would load, and runs frames here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool mouseDown;
        internal static string clickedLabel;
        internal static string activeScene = "Main";

        /// <summary>Runs one frame of that many seconds: Start, Update, due Invokes, LateUpdate, OnGUI, then the destroys.</summary>
        public static void Frame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.unscaledTime += seconds;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour mb in live)
                if (Ready(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
            Run(live, "Update");
            foreach (var invoke in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.target && !Call(invoke.target, invoke.method))
                    Debug.LogError("Trying to Invoke method: " + invoke.target.GetType().Name + "." + invoke.method + " couldn't be called.");
            }
            Run(live, "LateUpdate");
            Run(live, "OnGUI");
            mouseDown = false;
            clickedLabel = null;
            while (toDestroy.Count > 0)
            {
                Object[] list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
        }

        /// <summary>The mouse button goes down in the next frame.</summary>
        public static void PressMouse() { mouseDown = true; }

        /// <summary>The GUILayout button with that label is clicked in the next frame.</summary>
        public static void ClickLabel(string label) { clickedLabel = label; }

        /// <summary>Resources.Load(path) returns the asset. Register a prefab before adding its components: assets take no part in the frame loop.</summary>
        public static void RegisterResource(string path, Object asset)
        {
            resources[path] = asset;
            if (asset is GameObject go) go.asset = true;
        }

        /// <summary>An empty scene: every object, resource, timer and setting of the last run goes.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            resources.Clear();
            toDestroy.Clear();
            invokes.Clear();
            Time.timeScale = 1;
            activeScene = "Main";
        }

        static bool Ready(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabledField && mb.gameObject.activeInHierarchy && !mb.gameObject.IsAsset;
        }

        static void Run(List<MonoBehaviour> live, string message)
        {
            foreach (MonoBehaviour mb in live)
                if (Ready(mb) && mb.started) Call(mb, message);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((target, method, Time.time + delay));
        }

        /// <summary>Calls the most derived method of that name, private included; false when there is none.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object value = null)
        {
            MethodInfo method;
            if (!methods.TryGetValue((mb.GetType(), name), out method))
            {
                for (Type t = mb.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(mb.GetType(), name)] = method;
            }
            if (method == null) return false;
            try { method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (Exception e) { Debug.LogError(e is TargetInvocationException ? e.InnerException : e); }
            return true;
        }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabledField && !mb.enabledCalled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
        }

        internal static void Sleep(Component c)
        {
            if (c is MonoBehaviour mb && mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now != was && !go.IsAsset) Walk(go, now);
        }

        static void Walk(GameObject go, bool now)
        {
            foreach (Component c in go.components.ToArray())
                if (now) Wake(c); else Sleep(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active) Walk(child.gameObject, now);
        }

        /// <summary>
        /// Unlike Unity, no OnDestroy message is sent on either path here. Unity calls OnDestroy on
        /// a destroyed MonoBehaviour whose object had been active.
        /// </summary>
        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy && !go.IsAsset) Walk(go, false);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (o is Component c)
            {
                Sleep(c);
                c.destroyed = true;
                // A Transform is removed here like any other component. Unity refuses to destroy a
                // Transform and logs an error telling the caller to destroy the GameObject
                // instead.
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>
        /// A deep copy of the original's hierarchy: each component's public fields are copied, and
        /// references into the copied hierarchy point at the copy. Awake and OnEnable run after.
        /// </summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.transform.localPos = position ?? source.transform.position;
            copy.transform.localRot = rotation ?? source.transform.rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, map);
                    if (from is Behaviour b) ((Behaviour)pair.Value).enabledField = b.enabledField;
                }
            if (copy.activeInHierarchy) Walk(copy, true);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPos = source.transform.localPos;
            go.transform.localRot = source.transform.localRot;
            go.transform.localScl = source.transform.localScl;
            ((RectTransform)go.transform).sizeDelta = ((RectTransform)source.transform).sizeDelta;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType());
                    n.gameObject = go;
                    go.components.Add(n);
                    map[c] = n;
                }
            foreach (Transform child in source.transform.children)
            {
                Transform t = CopyTree(child.gameObject, map).transform;
                t.parentT = go.transform;
                go.transform.children.Add(t);
            }
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            // Only public, non-readonly instance fields are copied here, including ones marked
            // NonSerialized, and private fields never are. Unity's Instantiate skips NonSerialized
            // fields and also copies private fields marked SerializeField.
            foreach (FieldInfo f in to.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!f.IsInitOnly) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!(o is null)) { Object copy; return map.TryGetValue(o, out copy) ? copy : o; }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value != null && !(value is string) && !value.GetType().IsValueType && value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(value.GetType());
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }

        /// <summary>As Unity's serializer does, a public string, array or list field is never left null.</summary>
        internal static void FillSerialized(object component)
        {
            foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = f.FieldType;
                if (f.GetValue(component) != null || f.IsInitOnly) continue;
                if (t == typeof(string)) f.SetValue(component, "");
                else if (t.IsArray) f.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(component, Activator.CreateInstance(t));
            }
        }
    }
}
