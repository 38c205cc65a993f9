// Stand-in for DOTween's ShortcutExtensions and DOTweenModuleUI: the DO* shortcuts on Transform, RectTransform and Image that src/ calls.
using System;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    internal static class TweenMath
    {
        internal static float F(float a, float b, float t) => a + (b - a) * t;
        internal static Vector3 V3(Vector3 a, Vector3 b, float t) => new Vector3(F(a.x, b.x, t), F(a.y, b.y, t), F(a.z, b.z, t));
        internal static Vector2 V2(Vector2 a, Vector2 b, float t) => new Vector2(F(a.x, b.x, t), F(a.y, b.y, t));
        internal static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        internal static Vector3 With(Vector3 v, int axis, float f) => new Vector3(axis == 0 ? f : v.x, axis == 1 ? f : v.y, axis == 2 ? f : v.z);

        // A float tween that reads its start with get when it starts and writes through set.
        internal static TweenerCore<float, float, FloatOptions> Float(UnityEngine.Object target, Func<float> get, Action<float> set, float end, float duration)
        {
            float from = 0f;
            return new TweenerCore<float, float, FloatOptions>(target, duration, () => from = get(), e => set(F(from, end, e)));
        }

        internal static TweenerCore<Vector3, Vector3, VectorOptions> Vector(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Vector3 from = default(Vector3);
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration, () => from = get(), e => set(V3(from, end, e)));
        }

        internal static TweenerCore<Vector3, Vector3, VectorOptions> Axis(Transform target, bool local, int axis, float end, float duration)
        {
            float from = 0f;
            Func<Vector3> get = () => local ? target.localPosition : target.position;
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration, () => from = Get(get(), axis), e =>
            {
                Vector3 v = With(get(), axis, F(from, end, e));
                if (local) target.localPosition = v; else target.position = v;
            });
        }

        internal static TweenerCore<Vector3, Vector3, VectorOptions> ScaleAxis(Transform target, int axis, float end, float duration)
        {
            float from = 0f;
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration, () => from = Get(target.localScale, axis),
                e => target.localScale = With(target.localScale, axis, F(from, end, e)));
        }
    }

    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return TweenMath.Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
        {
            return TweenMath.ScaleAxis(target, 0, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
        {
            return TweenMath.ScaleAxis(target, 1, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration)
        {
            return TweenMath.Axis(target, false, 1, endValue, duration);
        }

        /// <summary>
        /// snapping is ignored here, whereas in DOTween true rounds the tweened values to whole
        /// numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return TweenMath.Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return TweenMath.Axis(target, true, 0, endValue, duration);
        }

        /// <summary>
        /// snapping is ignored here as well.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return TweenMath.Axis(target, true, 1, endValue, duration);
        }

        // Turns the world rotation to endValue (degrees) the short way round on each axis.
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default(Vector3), to = default(Vector3);
            Func<float, float, float> near = (a, b) => a + ((b - a) % 360f + 540f) % 360f - 180f;
            return new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, duration, () =>
            {
                from = target.eulerAngles;
                to = new Vector3(near(from.x, endValue.x), near(from.y, endValue.y), near(from.z, endValue.z));
            }, e => target.eulerAngles = TweenMath.V3(from, to, e));
        }

        // Moves to endValue (world) in a line while hopping numJumps times jumpPower high.
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            // snapping is ignored in this jump too.
            Vector3 from = default(Vector3);
            int jumps = Math.Max(1, numJumps);
            Tweener hop = new Tweener(target, duration, () => from = target.position, e =>
            {
                Vector3 p = TweenMath.V3(from, endValue, e);
                float s = e >= 1f ? 0f : e * jumps % 1f;
                p.y += jumpPower * 4f * s * (1f - s);
                target.position = p;
            });
            hop.ease = EaseManager.Linear;
            Sequence seq = new Sequence();
            seq.target = target;
            seq.Append(hop);
            return seq;
        }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 from = default(Vector2);
            return new TweenerCore<Vector2, Vector2, VectorOptions>(target, duration, () => from = target.anchoredPosition,
                e => target.anchoredPosition = TweenMath.V2(from, endValue, e));
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration)
        {
            float from = 0f;
            return new TweenerCore<Color, Color, ColorOptions>(target, duration, () => from = target.color.a, e =>
            {
                Color c = target.color;
                c.a = TweenMath.F(from, endValue, e);
                target.color = c;
            });
        }

        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration)
        {
            return TweenMath.Float(target, () => target.fillAmount, v => target.fillAmount = v, Math.Clamp(endValue, 0f, 1f), duration);
        }
    }
}
