// Stand-in for the Unity engine (Component, Behaviour, MonoBehaviour): not Unity's code, only what
// the game's scripts call. Awake, OnEnable, Start, Update, LateUpdate, OnGUI and OnDisable are
// found by name and called by EngineHost's frame loop.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (gameObject.activeInHierarchy && !gameObject.IsAsset)
                {
                    if (value) EngineHost.Wake(this); else EngineHost.Sleep(this);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledCalled;

        /// <summary>Calls the named method after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time); }
    }
}
