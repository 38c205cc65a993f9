// Stand-in for DOTween's DOTween and DOVirtual static entry points (the plug-in is not shipped here).
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static TweenerCore<float, float, FloatOptions> To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return TweenMath.Float(null, getter, setter, endValue, duration);
        }

        public static TweenerCore<int, int, NoOptions> To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            int from = 0;
            return new TweenerCore<int, int, NoOptions>(null, duration, () => from = getter(),
                e => setter((int)Math.Round(TweenMath.F(from, endValue, e))));
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Tweener t = new Tweener(null, delay, null, null);
            t.unscaled = ignoreTimeScale;
            t.onComplete = callback;
            return t;
        }
    }
}
