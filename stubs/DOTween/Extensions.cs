// Stand-in for DOTween's TweenExtensions and TweenSettingsExtensions (control and settings of a tween, null-safe as in DOTween).
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.Complete();
            t.active = false;
        }

        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (t == null || !t.active) return;
            t.elapsed = includeDelay ? 0f : t.delay;
            if (t.started && !t.Dead) t.Render(0f);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && !t.started) { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.ease = EaseManager.Of(ease);
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.started) t.delay = delay;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null) t.unscaled = isIndependentUpdate;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s?.Append(t);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            s?.Join(t);
            return s;
        }
    }
}
