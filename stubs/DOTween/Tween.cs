// Stand-in for DOTween's Tween, Tweener, TweenerCore, Sequence, TweenCallback, Ease and LoopType (the plug-in is not shipped here).
using System;
using System.Collections.Generic;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only seven eases exist here; DOTween's Ease also has others, such as InSine and OutElastic.
    /// </summary>
    public enum Ease { Linear, InCirc, OutQuad, InOutQuad, InBack, OutBack, OutBounce }

    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float delay, duration, elapsed;
        internal int id;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool unscaled, active = true, started, endReached;
        internal Func<float, float> ease = EaseManager.OutQuad;
        internal TweenCallback onStart, onUpdate, onComplete;
        internal Sequence owner;

        internal bool Dead => (object)target != null && target == null;
        internal float Span => delay + (loops < 0 ? float.PositiveInfinity : duration * loops);

        internal virtual void Startup() { }
        internal abstract void Apply(float eased);

        // Shows the tween at time t past its delay; true once its last loop has ended.
        internal bool Render(float t)
        {
            bool done = duration <= 0 || (loops >= 0 && t >= duration * loops);
            int n = done ? Math.Max(loops - 1, 0) : (int)(t / duration);
            float f = done ? 1f : (t - n * duration) / duration;
            if (loopType == LoopType.Yoyo && n % 2 == 1) f = 1f - f;
            Apply(ease(f));
            return done;
        }

        internal void Begin()
        {
            if (started) return;
            started = true;
            Startup();
            onStart?.Invoke();
        }

        // One frame of a tween that runs on its own; false once it is over.
        internal bool Tick(float dt)
        {
            if (!active || owner != null) return false;
            if (Dead) { active = false; return false; }
            elapsed += dt;
            if (elapsed < delay) return true;
            Begin();
            if (!active) return false;
            bool done = Render(elapsed - delay);
            onUpdate?.Invoke();
            if (done && active) { active = false; onComplete?.Invoke(); }
            return active;
        }

        internal void Complete()
        {
            if (!active || loops < 0 || Dead) return;
            Begin();
            Render(duration * loops);
            active = false;
            onUpdate?.Invoke();
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;

        internal Tweener(UnityEngine.Object target, float duration, Action startup, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
            TweenRunner.Add(this);
        }

        internal override void Startup() { startup?.Invoke(); }
        internal override void Apply(float eased) { apply?.Invoke(eased); }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();
        readonly List<float> starts = new List<float>();
        float lastStart;

        internal Sequence()
        {
            ease = EaseManager.Linear;
            TweenRunner.Add(this);
        }

        internal void Add(Tween t, float at)
        {
            if (t == null) return;
            t.owner = this;
            items.Add(t);
            starts.Add(at);
            lastStart = at;
            duration = Math.Max(duration, at + t.Span);
        }

        internal void Append(Tween t) { Add(t, duration); }
        internal void Join(Tween t) { Add(t, lastStart); }

        internal override void Apply(float eased)
        {
            float pos = eased * duration;
            for (int i = items.Count - 1; i >= 0; i--)
                if (pos < starts[i] + items[i].delay && items[i].started && !items[i].Dead) items[i].Render(0);
            for (int i = 0; i < items.Count; i++)
            {
                Tween c = items[i];
                float t = pos - starts[i] - c.delay;
                if (t < 0 || c.Dead) { c.endReached = false; continue; }
                c.Begin();
                bool end = c.Render(t);
                c.onUpdate?.Invoke();
                if (end && !c.endReached) c.onComplete?.Invoke();
                c.endReached = end;
            }
        }
    }
}
