// Stand-in for DOTween (DG.Tweening): tweens advance with the engine's frame loop (game clock), then complete.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace DG.Tweening
{
    /// <summary>A running tween. It starts playing on the first frame after it is made.</summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal bool isComplete;
        internal bool started;
        internal float elapsed;

        /// <summary>False once the tween is killed (a completed tween is killed right after it completes).</summary>
        public bool active { get; internal set; }

        /// <summary>True once the tween has started playing.</summary>
        public bool playedOnce { get; internal set; }

        /// <summary>Time elapsed inside the current loop, in seconds.</summary>
        public float position
        {
            get { return elapsed; }
        }

        public bool IsComplete()
        {
            return isComplete;
        }

        public int CompletedLoops()
        {
            return isComplete ? 1 : 0;
        }

        /// <summary>Stops the tween; with complete true it first jumps to its end value.</summary>
        public void Kill(bool complete = false)
        {
            if (!active)
                return;
            if (complete)
                Complete();
            DOTween.Remove(this);
        }

        internal abstract void Startup();

        internal abstract void Apply(float t);

        internal void Step(float dt)
        {
            if (!started)
            {
                started = true;
                playedOnce = true;
                Startup();
            }
            elapsed += dt;
            if (elapsed >= duration)
            {
                Complete();
                DOTween.Remove(this);
            }
            else
            {
                Apply(Ease(elapsed / duration));
            }
        }

        private void Complete()
        {
            if (isComplete)
                return;
            if (!started)
            {
                started = true;
                playedOnce = true;
                Startup();
            }
            elapsed = duration;
            Apply(1f);
            isComplete = true;
        }

        /// <summary>DOTween's default ease, OutQuad.</summary>
        private static float Ease(float t)
        {
            return -t * (t - 2f);
        }
    }

    public class Tweener : Tween
    {
        private readonly Func<float> getter;
        private readonly Action<float> setter;
        private readonly float endValue;
        private float startValue;

        internal Tweener(object target, Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal override void Startup()
        {
            startValue = getter();
        }

        internal override void Apply(float t)
        {
            setter(startValue + (endValue - startValue) * t);
        }
    }

    public class Vector3Tweener : Tweener
    {
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly Vector3 endValue;
        private Vector3 startValue;

        internal Vector3Tweener(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
            : base(target, null, null, 0f, duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
        }

        internal override void Startup()
        {
            startValue = getter();
        }

        internal override void Apply(float t)
        {
            setter(startValue + (endValue - startValue) * t);
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            UnityEngine.Host.EngineLoop.TweenUpdate += Update;
            UnityEngine.Host.EngineLoop.AfterReset += DropAll;
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            tween.active = true;
            tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween)
        {
            tween.active = false;
            tweens.Remove(tween);
        }

        /// <summary>Kills every tween of the target; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active && Equals(t.target, targetOrId))
                {
                    t.Kill(complete);
                    n++;
                }
            }
            return n;
        }

        /// <summary>The engine was reset: every tween goes, without callbacks.</summary>
        private static void DropAll()
        {
            foreach (Tween t in tweens)
                t.active = false;
            tweens.Clear();
        }

        private static void Update()
        {
            if (tweens.Count == 0)
                return;
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active)
                    continue;
                UnityEngine.Object unityTarget = t.target as UnityEngine.Object;
                if (t.target is UnityEngine.Object && unityTarget == null)
                {
                    Remove(t);
                    continue;
                }
                t.Step(dt);
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored in this stub, so positions are never rounded; in
        /// DOTween, snapping set to true rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(new Vector3Tweener(target, () => target.position, v => target.position = v, endValue, duration));
        }

        /// <summary>
        /// Snapping is ignored here as well, so X is never rounded to a whole number as DOTween
        /// would do when snapping is true.
        /// </summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(new Tweener(target, () => target.position.x, x =>
            {
                Vector3 p = target.position;
                p.x = x;
                target.position = p;
            }, endValue, duration));
        }

        /// <summary>Tweens an exposed mixer parameter.</summary>
        public static Tweener DOSetFloat(this AudioMixer target, string floatName, float endValue, float duration)
        {
            return DOTween.Add(new Tweener(target, () =>
            {
                float v;
                target.GetFloat(floatName, out v);
                return v;
            }, v => target.SetFloat(floatName, v), endValue, duration));
        }
    }
}
