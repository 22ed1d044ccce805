// Stand-in for the DOTween plug-in (DG.Tweening): shortcut tweens run over the engine's simulated time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only part of the library's eases exist here. The Expo, Circ, Elastic and Bounce kinds are
    /// missing.
    /// </summary>
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InBack, OutBack, InOutBack
    }

    public class Tweener
    {
        internal object target;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal AnimationCurve curve;
        internal int loops = 1, loopsDone;   // loops -1: restart for ever
        internal TweenCallback onComplete;
        internal Func<Action<float>> begin;   // reads the start value, returns the setter for an eased 0..1
        internal Action<float> apply;
        internal bool killed;

        // Advances by dt; returns false once the tween is over.
        internal bool Step(float dt)
        {
            if (target is UnityEngine.Object o && o == null)
            {
                return false;
            }
            if (apply == null)
            {
                delay -= dt;
                if (delay > 0f)
                {
                    return true;
                }
                dt = -delay;
                apply = begin();
            }
            elapsed += dt;
            if (elapsed < duration)
            {
                apply(Eased(elapsed / duration));
                return true;
            }
            apply(1f);
            if (loops < 0 || ++loopsDone < loops)
            {
                elapsed = duration > 0f ? elapsed - duration : 0f;
                return true;
            }
            onComplete?.Invoke();
            return false;
        }

        internal void Complete()
        {
            if (apply == null)
            {
                apply = begin();
            }
            apply(1f);
            onComplete?.Invoke();
        }

        float Eased(float t)
        {
            if (curve != null)
            {
                return curve.keys.Length == 0 ? t : curve.Evaluate(t);
            }
            const float s = 1.70158f, s2 = s * 1.525f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2f);
                case Ease.InOutSine: return (1f - Mathf.Cos(t * Mathf.PI)) / 2f;
                case Ease.InQuad: return Pow(t, 2, 0);
                case Ease.InOutQuad: return Pow(t, 2, 2);
                case Ease.InCubic: return Pow(t, 3, 0);
                case Ease.OutCubic: return Pow(t, 3, 1);
                case Ease.InOutCubic: return Pow(t, 3, 2);
                case Ease.InQuart: return Pow(t, 4, 0);
                case Ease.OutQuart: return Pow(t, 4, 1);
                case Ease.InOutQuart: return Pow(t, 4, 2);
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.InOutBack:
                    t *= 2f;
                    if (t < 1f)
                    {
                        return t * t * ((s2 + 1f) * t - s2) / 2f;
                    }
                    t -= 2f;
                    return (t * t * ((s2 + 1f) * t + s2) + 2f) / 2f;
                default: return Pow(t, 2, 1);   // OutQuad, DOTween's default
            }
        }

        // kind 0: in, 1: out, 2: in-out
        static float Pow(float t, int p, int kind)
        {
            if (kind == 0)
            {
                return Mathf.Pow(t, p);
            }
            if (kind == 1)
            {
                return 1f - Mathf.Pow(1f - t, p);
            }
            return t < 0.5f ? Mathf.Pow(2f, p - 1) * Mathf.Pow(t, p) : 1f - Mathf.Pow(2f - 2f * t, p) / 2f;
        }
    }

    // The "[DOTween]" object's component: advances every running tween once per frame.
    internal class DOTweenComponent : MonoBehaviour
    {
        internal static DOTweenComponent instance;
        internal readonly List<Tweener> tweens = new List<Tweener>();

        internal static DOTweenComponent Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("[DOTween]");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<DOTweenComponent>();
                }
                return instance;
            }
        }

        void Update()
        {
            foreach (Tweener t in tweens.ToArray())
            {
                try
                {
                    t.killed |= !t.killed && !t.Step(Time.deltaTime);
                }
                catch (Exception e)
                {
                    t.killed = true;
                    Debug.LogError(e.GetType().Name + ": " + e.Message);
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    public static class DOTween
    {
        public static int Kill(object targetOrId, bool complete = false)
        {
            DOTweenComponent runner = DOTweenComponent.instance;
            if (runner == null)
            {
                return 0;
            }
            int n = 0;
            foreach (Tweener t in runner.tweens.ToArray())
            {
                // This matches only the target given to a shortcut. The library also matches ids
                // set with SetId, which this stub lacks.
                if (!t.killed && Equals(t.target, targetOrId))
                {
                    t.killed = true;
                    n++;
                    if (complete)
                    {
                        t.Complete();
                    }
                }
            }
            return n;
        }

        internal static Tweener To<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            var t = new Tweener { target = target, duration = duration };
            t.begin = () =>
            {
                T start = get();
                return p => set(lerp(start, end, p));
            };
            DOTweenComponent.Instance.tweens.Add(t);
            return t;
        }

        internal static Tweener To(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            return To(target, get, set, end, duration, Vector3.LerpUnclamped);
        }

        internal static Tweener To(object target, Func<Color> get, Action<Color> set, Color end, float duration)
        {
            return To(target, get, set, end, duration, (a, b, p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p));
        }

        internal static float Lerp(float a, float b, float p) { return a + (b - a) * p; }

        internal static Color Alpha(Color c, float a) { c.a = a; return c; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform t, float endValue, float duration) { return t.DOScale(new Vector3(endValue, endValue, endValue), duration); }
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) { return DOTween.To(t, () => t.localScale, v => t.localScale = v, endValue, duration); }
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) { return DOTween.To(t, () => t.position, v => t.position = v, endValue, duration); }
        public static Tweener DOMoveX(this Transform t, float endValue, float duration) { return DOTween.To(t, () => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), endValue, duration, DOTween.Lerp); }
        public static Tweener DOMoveY(this Transform t, float endValue, float duration) { return DOTween.To(t, () => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), endValue, duration, DOTween.Lerp); }
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) { return DOTween.To(t, () => t.localPosition, v => t.localPosition = v, endValue, duration); }
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) { return DOTween.To(t, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue, duration, DOTween.Lerp); }
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) { return DOTween.To(t, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), endValue, duration, DOTween.Lerp); }
    }

    public static class DOTweenModuleSprite
    {
        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration) { return DOTween.To(r, () => r.color.a, a => r.color = DOTween.Alpha(r.color, a), endValue, duration, DOTween.Lerp); }
        public static Tweener DOColor(this SpriteRenderer r, Color endValue, float duration) { return DOTween.To(r, () => r.color, c => r.color = c, endValue, duration); }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Graphic g, float endValue, float duration) { return DOTween.To(g, () => g.color.a, a => g.color = DOTween.Alpha(g.color, a), endValue, duration, DOTween.Lerp); }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tweener { t.ease = ease; t.curve = null; return t; }
        public static T SetEase<T>(this T t, AnimationCurve curve) where T : Tweener { t.curve = curve ?? new AnimationCurve(); return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tweener { t.delay = delay; return t; }
        /// <summary>
        /// Loops here always restart from the start value, because SetLoops takes no LoopType and
        /// the Yoyo and Incremental kinds do not exist.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tweener { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tweener { t.onComplete = action; return t; }
    }
}
