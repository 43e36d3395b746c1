// Stand-in for the Unity engine's UI, EventSystems, Events and SceneManagement: not Unity's code,
// only what the game's scripts call. Scenes hold no objects here: loading one destroys every
// object not kept by DontDestroyOnLoad and makes the named scene the active one.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic { public string text = ""; }

    public class Image : Graphic
    {
        public Sprite sprite;
        public void SetNativeSize() { if (sprite) rectTransform.sizeDelta = sprite.rect.size; }
    }

    public class Toggle : MonoBehaviour { public bool isOn = true; }
    public class Button : MonoBehaviour { public UnityEvent onClick = new UnityEvent(); }
    public class ScrollRect : MonoBehaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>Listeners added at run time are not copied by Instantiate, as in Unity.</summary>
    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.activeScene }; }

        public static void LoadScene(string sceneName)
        {
            EngineHost.activeScene = sceneName;
            foreach (GameObject go in EngineHost.objects.ToArray())
                if (go.transform.parent == null && !go.kept && !go.asset) Object.Destroy(go);
        }
    }
}
