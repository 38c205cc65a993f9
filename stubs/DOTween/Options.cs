// Stand-in for DOTween's DG.Tweening.Core.TweenerCore and the plug-in option types named in its type arguments (the plug-in is not shipped here).
using System;

namespace DG.Tweening.Core
{
    public sealed class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal TweenerCore(UnityEngine.Object target, float duration, Action startup, Action<float> apply)
            : base(target, duration, startup, apply) { }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
    public struct QuaternionOptions { }
    public struct NoOptions { }
}
