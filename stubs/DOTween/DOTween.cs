// Stand-in for the DOTween plug-in (DG.Tweening): the Transform tweens, eases and rotate modes the scripts use.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only seven eases are defined; DOTween's own Ease enum has many more, such as Linear and the
    /// Elastic and Bounce curves.
    /// </summary>
    public enum Ease
    {
        InOutSine,
        OutQuad,
        InQuart,
        OutQuart,
        InOutQuart,
        OutBack,
        InOutBack
    }

    /// <summary>
    /// Only Fast is defined; DOTween also offers FastBeyond360, WorldAxisAdd and LocalAxisAdd.
    /// </summary>
    public enum RotateMode
    {
        // Shortest way to the target angles (each axis turns at most 180 degrees).
        Fast
    }

    public abstract class Tween
    {
        internal Transform target;
        internal float duration;
        internal Ease ease = Ease.OutQuad;
        internal bool killed;

        // Advances the tween by dt seconds; returns false once it is finished or its target is gone.
        internal abstract bool Step(float dt);
    }

    public class Tweener : Tween
    {
        Func<Vector3> getter;
        Action<Vector3> setter;
        Vector3 endValue;
        Vector3 startValue;
        Vector3 changeValue;
        bool shortestAngles;
        bool started;
        double elapsed;

        internal Tweener(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, bool shortestAngles)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.shortestAngles = shortestAngles;
        }

        internal override bool Step(float dt)
        {
            if (killed || target == null)
            {
                return false;
            }
            if (!started)
            {
                // As DOTween, the start value is read when the tween first updates.
                started = true;
                startValue = getter();
                changeValue = endValue - startValue;
                if (shortestAngles)
                {
                    changeValue = new Vector3(ShortestTurn(changeValue.x), ShortestTurn(changeValue.y), ShortestTurn(changeValue.z));
                }
            }
            elapsed += dt;
            if (elapsed >= duration - 0.00001)
            {
                setter(endValue);
                return false;
            }
            float e = Easing.Evaluate(ease, (float)(elapsed / duration));
            setter(startValue + changeValue * e);
            return true;
        }

        static float ShortestTurn(float angle)
        {
            angle = angle % 360f;
            if (angle > 180f)
            {
                angle -= 360f;
            }
            else if (angle < -180f)
            {
                angle += 360f;
            }
            return angle;
        }
    }

    // Ease curves: each maps time 0..1 to progress, 0 at the start and 1 at the end.
    static class Easing
    {
        const float Overshoot = 1.70158f;

        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InOutSine:
                    return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
                case Ease.OutQuad:
                    return 1f - (1f - t) * (1f - t);
                case Ease.InQuart:
                    return t * t * t * t;
                case Ease.OutQuart:
                    return 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
                case Ease.InOutQuart:
                    return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * (1f - t) * (1f - t) * (1f - t) * (1f - t);
                case Ease.OutBack:
                    {
                        float u = t - 1f;
                        return u * u * ((Overshoot + 1f) * u + Overshoot) + 1f;
                    }
                case Ease.InOutBack:
                    {
                        float s = Overshoot * 1.525f;
                        float u = t * 2f;
                        if (u < 1f)
                        {
                            return 0.5f * (u * u * ((s + 1f) * u - s));
                        }
                        u -= 2f;
                        return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
                    }
            }
            return t;
        }

    }

    // Keeps the live tweens and steps them from the "[DOTween]" object's Update.
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent component;

        internal static T Add<T>(T tween) where T : Tween
        {
            if (component == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                component = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static int Kill(Transform target)
        {
            int count = 0;
            foreach (Tween tween in tweens)
            {
                if (!tween.killed && ReferenceEquals(tween.target, target))
                {
                    tween.killed = true;
                    count++;
                }
            }
            return count;
        }

        internal static void Step(float dt)
        {
            // Tweens created while stepping wait for the next step.
            Tween[] live = tweens.ToArray();
            foreach (Tween tween in live)
            {
                if (!tween.Step(dt))
                {
                    tween.killed = true;
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            // Steps by Unity's scaled deltaTime alone; DOTween also multiplies by its global
            // DOTween.timeScale and can run a tween on unscaled time, neither of which exists
            // here.
            DOTween.Step(Time.deltaTime);
        }
    }

    /// <summary>
    /// Only SetEase is given; DOTween's settings extensions also include SetDelay, SetLoops,
    /// OnComplete and many others, none of which this stub supports.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Start(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, bool shortestAngles = false)
        {
            return DOTween.Add(new Tweener(target, getter, setter, endValue, duration, shortestAngles));
        }

        // Tweens one axis (0 x, 1 y) of a vector property, leaving the others as they stand.
        static Tweener Axis(Transform target, Func<Vector3> getter, Action<Vector3> setter, int axis, float endValue, float duration)
        {
            return Start(target, () => new Vector3(axis == 0 ? getter().x : 0f, axis == 1 ? getter().y : 0f, 0f),
                v =>
                {
                    Vector3 value = getter();
                    if (axis == 0)
                        value.x = v.x;
                    else
                        value.y = v.y;
                    setter(value);
                },
                new Vector3(axis == 0 ? endValue : 0f, axis == 1 ? endValue : 0f, 0f), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Start(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 0, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 1, endValue, duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Start(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.position, v => target.position = v, 0, endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.position, v => target.position = v, 1, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Start(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 0, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration);
        }

        // Turns the world rotation to the given Euler angles.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Start(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v),
                endValue, duration, mode == RotateMode.Fast);
        }

        // Stops every tween on this transform where it stands; returns how many were stopped.
        public static int DOKill(this Transform target)
        {
            // DOTween's DOKill takes an optional complete flag that first jumps the tween to its
            // end; this stub has no such flag and always stops the tween where it stands.
            return DOTween.Kill(target);
        }
    }
}
