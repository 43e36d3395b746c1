// Stand-in for DOTween (DG.Tweening): a small working replacement written from the scripts' calls,
// not DOTween's code. Tweens move their value from where it is when they begin to the end value,
// on scaled time, and tick in the engine's frame loop on a kept "[DOTween]" object.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal bool ignoreTimeScale, begun;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        /// <summary>Each loop restarts from the start value; -1 loops for ever.</summary>
        public Tween SetLoops(int loops) { this.loops = loops; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>True once the last loop has ended.</summary>
        internal bool Step(float deltaTime)
        {
            if (!begun) { begun = true; if (begin != null) begin(); }
            elapsed += deltaTime;
            bool over = loops >= 0 && elapsed >= duration * loops;
            // The fraction is applied as it is, so every tween in this stub moves linearly, unlike
            // DOTween, which by default eases tweens with Ease.OutQuad.
            if (apply != null) apply(over || duration <= 0 ? 1 : elapsed % duration / duration);
            return over;
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static Tween Add(Tween tween)
        {
            if (!instance)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            instance.tweens.Add(tween);
            return tween;
        }

        internal static void Kill(UnityEngine.Object target)
        {
            if (instance) instance.tweens.RemoveAll(t => ReferenceEquals(t.target, target));
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!tweens.Contains(t)) continue;
                // As DOTween's safe mode does, a tween whose target is destroyed is dropped.
                if (!(t.target is null) && !t.target) { tweens.Remove(t); continue; }
                if (t.Step(t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime))
                {
                    tweens.Remove(t);
                    if (t.onComplete != null) t.onComplete();
                }
            }
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTweenComponent.Add(new Tween { duration = delay, onComplete = callback, ignoreTimeScale = ignoreTimeScale });
        }
    }

    public static class ShortcutExtensions
    {
        static Tween To<T>(UnityEngine.Object target, float duration, Func<T> get, Action<T, float> at)
        {
            T from = default(T);
            return DOTweenComponent.Add(new Tween { target = target, duration = duration, begin = () => from = get(), apply = t => at(from, t) });
        }

        static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        static float Turn(float from, float to) { return ((to - from) % 360 + 540) % 360 - 180; }

        public static Tween DOFade(this Graphic target, float endValue, float duration)
        {
            return To(target, duration, () => target.color, (c, t) => target.color = new Color(c.r, c.g, c.b, Lerp(c.a, endValue, t)));
        }

        public static Tween DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return To(target, duration, () => target.color, (c, t) =>
                target.color = new Color(Lerp(c.r, endValue.r, t), Lerp(c.g, endValue.g, t), Lerp(c.b, endValue.b, t), Lerp(c.a, endValue.a, t)));
        }

        /// <summary>Turns each world euler angle the shorter way round.</summary>
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, duration, () => target.eulerAngles, (e, t) =>
                target.eulerAngles = e + new Vector3(Turn(e.x, endValue.x), Turn(e.y, endValue.y), Turn(e.z, endValue.z)) * t);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, duration, () => target.localScale, (s, t) => target.localScale = Lerp(s, endValue, t));
        }

        public static Tween DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return To(target, duration, () => target.sizeDelta, (s, t) => target.sizeDelta = Lerp(s, endValue, t));
        }

        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return To(target, duration, () => target.anchoredPosition, (p, t) => target.anchoredPosition = Lerp(p, endValue, t));
        }

        /// <summary>Stops the target's tweens where they are; their OnComplete is not called.</summary>
        public static void DOKill(this Component target) { DOTweenComponent.Kill(target); }
    }
}
