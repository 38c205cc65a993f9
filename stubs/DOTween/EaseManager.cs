// Stand-in for DOTween's DG.Tweening.Core.Easing.EaseManager: Penner's easing formulas, shared by the DOTween, LeanTween and iTween stand-ins.
using System;

namespace DG.Tweening.Core.Easing
{
    internal static class EaseManager
    {
        const float Back = 1.70158f;

        internal static float Linear(float t) => t;
        internal static float OutQuad(float t) => t * (2f - t);
        internal static float InOutQuad(float t) => t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
        internal static float InCubic(float t) => t * t * t;
        internal static float OutQuart(float t) { float u = 1f - t; return 1f - u * u * u * u; }
        internal static float InCirc(float t) => 1f - (float)Math.Sqrt(Math.Max(0f, 1f - t * t));
        internal static float InOutSine(float t) => -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
        internal static float InBack(float t) => t * t * ((Back + 1f) * t - Back);
        internal static float OutBack(float t) { float u = t - 1f; return u * u * ((Back + 1f) * u + Back) + 1f; }
        internal static float OutExpo(float t) => t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
        internal static float OutElastic(float t) =>
            t <= 0f ? 0f : t >= 1f ? 1f : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);

        internal static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d) return n * t * t;
            if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }

        internal static Func<float, float> Of(Ease ease)
        {
            switch (ease)
            {
                case Ease.Linear: return Linear;
                case Ease.InCirc: return InCirc;
                case Ease.InOutQuad: return InOutQuad;
                case Ease.InBack: return InBack;
                case Ease.OutBack: return OutBack;
                case Ease.OutBounce: return OutBounce;
                // Any other Ease gives OutQuad here, unlike DOTween, which computes every Ease
                // value.
                default: return OutQuad;
            }
        }
    }
}
