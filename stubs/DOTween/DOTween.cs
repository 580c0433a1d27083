// Stand-in for DOTween (DG.Tweening): tweens and sequences that move real values over time on the
// engine's frame clock (EngineHost.Tick, Time.deltaTime), with eases, loops and callbacks. Only what
// the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public enum Ease { Linear, InQuad, OutQuad, InCubic, InBack, OutBack, OutBounce, OutElastic }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }
    public enum LogBehaviour { ErrorsOnly }

    public delegate void TweenCallback();

    // Stand-in for DOTween Pro's path component: HelpDaoju only declares a field of it.
    public class DOTweenPath : MonoBehaviour
    {
    }

    public static class DOTween
    {
        // Nothing to set up: the clock starts with the first tween.
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
        }

        public static Sequence Sequence()
        {
            return Start(new Sequence());
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return ShortcutExtensions.Vector(null, getter, setter, endValue, duration, Vector3.one);
        }

        // A new tween plays from now on; a tweener of duration 0 applies its end value at once.
        internal static T Start<T>(T t) where T : Tween
        {
            if (t.TargetGone)
            {
                t.active = false;
            }
            else if (t is Tweener && t.duration <= 0f)
            {
                t.Goto(0f, true);
                t.active = false;
            }
            else
            {
                TweenManager.Add(t);
            }
            return t;
        }

        // The eased value of t in 0..1 (s: overshoot of the Back eases).
        internal static float Evaluate(Ease ease, float t, float s)
        {
            switch (ease)
            {
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InCubic: return t * t * t;
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
                case Ease.OutElastic:
                    if (t <= 0f || t >= 1f) return t;
                    return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3)) + 1f;
                default: return t;
            }
        }
    }

    // A tween: a timeline of `duration` seconds, played `loops` times (-1: forever).
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal float overshoot = 1.70158f;
        internal bool isRelative;
        internal bool active = true;    // false once killed or complete
        internal bool started;          // true from its first step on
        internal Sequence owner;        // the sequence that plays it, if any
        internal float position;        // time played, loops included

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        // A destroyed UnityEngine.Object target compares == null (Unity's rule).
        internal bool TargetGone
        {
            get
            {
                UnityEngine.Object o = target as UnityEngine.Object;
                return !ReferenceEquals(o, null) && o == null;
            }
        }

        // Goes to time `to` (loops included) and applies the values there; callbacks false skips the
        // callbacks of a sequence (as Kill(true) does).
        internal abstract void Goto(float to, bool callbacks);
    }

    // A tween of one value (see TweenerCore).
    public abstract class Tweener : Tween
    {
        Action<float> apply;

        // Reads the start value; gives the step that writes the value at an eased 0..1.
        internal abstract Action<float> Startup();

        internal override void Goto(float to, bool callbacks)
        {
            if (apply == null)
            {
                apply = Startup();
            }
            started = true;
            position = to;
            float p = 1f;
            if (duration > 0f)
            {
                int loop = loops - 1;
                float local = duration;
                if (loops < 0 || to < FullDuration)
                {
                    loop = (int)(to / duration);
                    local = to - loop * duration;
                }
                p = local / duration;
                if (loopType == LoopType.Yoyo && loop % 2 == 1)
                {
                    p = 1f - p;
                }
            }
            apply(DOTween.Evaluate(ease, p, overshoot));
        }
    }

    // A timeline of tweens and callbacks. A tween put in it plays only through it; once the sequence
    // has started it takes no more (the tween then plays on its own).
    public sealed class Sequence : Tween
    {
        List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
        float local = -1f;    // time within the current loop; -1 before its start
        int loop;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal Sequence Add(float at, Tween t, TweenCallback callback)
        {
            if (!active || started || (t != null && t.owner != null))
            {
                return this;
            }
            if (t != null)
            {
                t.owner = this;
                t.active = true;
            }
            if (t != null || callback != null)
            {
                items.Add((at, t, callback));
            }
            duration = Math.Max(duration, at + (t != null ? t.FullDuration : 0f));
            return this;
        }

        internal Sequence Shift(float interval)
        {
            if (active && !started)
            {
                items = items.Select(i => (i.at + interval, i.tween, i.callback)).ToList();
                duration += interval;
            }
            return this;
        }

        internal override void Goto(float to, bool callbacks)
        {
            if (!started)
            {
                started = true;
                // Stable sort: items at the same time keep the order they were added in.
                items = items.OrderBy(i => i.at).ToList();
            }
            position = to;
            while (active && duration > 0f && (loops < 0 || loop < loops - 1) && to >= (loop + 1) * duration)
            {
                Run(loopType == LoopType.Yoyo && loop % 2 == 1 ? 0f : duration, callbacks);
                loop++;
                if (loopType == LoopType.Restart)
                {
                    // Rewinds every tween to its start value for the next loop.
                    Run(0f, false);
                    local = -1f;
                }
            }
            float t = Math.Min(to - loop * duration, duration);
            Run(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - t : t, callbacks);
        }

        // Plays from `local` to `to`: forward in time order (callbacks fire), backward in reverse.
        void Run(float to, bool callbacks)
        {
            float from = local;
            local = to;
            if (to >= from)
            {
                for (int i = 0; i < items.Count && active; i++)
                {
                    var it = items[i];
                    if (it.tween == null)
                    {
                        if (callbacks && from < it.at && it.at <= to)
                        {
                            EngineHost.Guard(() => it.callback());
                        }
                    }
                    else if (to >= it.at && from < it.at + it.tween.FullDuration)
                    {
                        Step(it.tween, to - it.at);
                    }
                }
            }
            else
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    var it = items[i];
                    if (it.tween != null && from > it.at && to < it.at + it.tween.FullDuration)
                    {
                        Step(it.tween, to - it.at);
                    }
                }
            }
        }

        static void Step(Tween t, float at)
        {
            if (t.active && t.TargetGone)
            {
                t.active = false;
            }
            if (t.active)
            {
                t.Goto(Math.Max(0f, Math.Min(at, t.FullDuration)), false);
            }
        }
    }

    // The one clock: steps each playing top-level tween once a frame; a complete one is killed, and
    // one whose target was destroyed is dropped without touching it.
    static class TweenManager
    {
        static readonly List<Tween> sTweens = new List<Tween>();

        static TweenManager()
        {
            EngineHost.Tick += Update;
            EngineHost.Resetting += Reset;
        }

        internal static void Add(Tween t)
        {
            sTweens.Add(t);
        }

        // EngineHost.Reset drops every tween.
        static void Reset()
        {
            foreach (Tween t in sTweens)
            {
                t.active = false;
            }
            sTweens.Clear();
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in sTweens.ToArray())
            {
                if (t.active && t.owner == null && t.TargetGone)
                {
                    t.active = false;
                }
                if (!t.active || t.owner != null)
                {
                    continue;
                }
                t.Goto(Math.Min(t.position + dt, t.FullDuration), true);
                if (t.loops >= 0 && t.position >= t.FullDuration)
                {
                    t.active = false;
                }
            }
            sTweens.RemoveAll(t => !t.active || t.owner != null);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            t.ease = ease;
            t.overshoot = overshoot;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        // The end value is taken as an offset from the start value.
        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.isRelative = true;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) { return s.Add(s.duration, t, null); }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.Add(atPosition, t, null); }
        public static Sequence AppendInterval(this Sequence s, float interval) { return s.Add(s.duration + interval, null, null); }
        public static Sequence PrependInterval(this Sequence s, float interval) { return s.Shift(interval); }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.Add(s.duration, null, callback); }
        public static Sequence PrependCallback(this Sequence s, TweenCallback callback) { return s.Add(0f, null, callback); }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { return s.Add(atPosition, null, callback); }
    }

    public static class TweenExtensions
    {
        // complete: first jumps to the end (without the sequence's callbacks), unless it loops forever.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active)
            {
                return;
            }
            if (complete && t.loops >= 0 && !t.TargetGone)
            {
                t.Goto(t.FullDuration, false);
            }
            t.active = false;
        }

        // Tweens play from their creation on, so this only hands the tween back.
        public static T Play<T>(this T t) where T : Tween
        {
            return t;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    // A tween of one T1 value, read by the getter at its start and written by the setter at each step.
    // The plugin turns (start value, end value of kind T2, relative) into the value at an eased 0..1.
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        readonly DOGetter<T1> getter;
        readonly DOSetter<T1> setter;
        readonly T2 endValue;
        readonly Func<T1, T2, bool, Func<float, T1>> plugin;

        internal TweenerCore(object target, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2, bool, Func<float, T1>> plugin)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.plugin = plugin;
        }

        internal override Action<float> Startup()
        {
            Func<float, T1> at = plugin(getter(), endValue, isRelative);
            return p => setter(at(p));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    // Plugin kinds; the option values themselves live in each tween's plugin.
    public struct VectorOptions { }
    public struct QuaternionOptions { }
    public struct ColorOptions { }
    public struct NoOptions { }
}
