// Stand-in for the LeanTween plug-in (LeanTween, LTDescr, LeanTweenType); its tweens run on the DOTween stand-in's runner.
using System;
using DG.Tweening;
using DG.Tweening.Core.Easing;
using UnityEngine;

public enum LeanTweenType { easeOutQuad, easeInOutSine, easeOutBack }

public class LTDescr
{
    static int lastId;
    internal readonly Tweener tween;
    public int id;

    internal LTDescr(GameObject target, float time, Action startup, Action<float> apply)
    {
        tween = new Tweener(target, time, startup, apply);
        tween.ease = EaseManager.Linear;
        id = tween.id = ++lastId;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        tween.onComplete = onComplete == null ? null : new TweenCallback(onComplete);
        return this;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        tween.ease = easeType == LeanTweenType.easeOutQuad ? EaseManager.OutQuad
            : easeType == LeanTweenType.easeInOutSine ? (Func<float, float>)EaseManager.InOutSine : EaseManager.OutBack;
        return this;
    }
}

public static class LeanTween
{
    static LTDescr Make(GameObject target, float time, Func<Vector3> get, Action<Vector3> set, Vector3 to)
    {
        Vector3 from = default(Vector3);
        return new LTDescr(target, time, () => from = get(), e => set(TweenMath.V3(from, to, e)));
    }

    static LTDescr Axis(GameObject gameObject, int axis, float to, float time)
    {
        Transform tr = gameObject.transform;
        float from = 0f;
        return new LTDescr(gameObject, time, () => from = TweenMath.Get(tr.localPosition, axis),
            e => tr.localPosition = TweenMath.With(tr.localPosition, axis, TweenMath.F(from, to, e)));
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform tr = gameObject.transform;
        return Make(gameObject, time, () => tr.localScale, v => tr.localScale = v, to);
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform tr = gameObject.transform;
        return Make(gameObject, time, () => tr.position, v => tr.position = v, to);
    }

    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        return Make(rectTrans.gameObject, time, () => { Vector2 a = rectTrans.anchoredPosition; return new Vector3(a.x, a.y, 0f); },
            v => rectTrans.anchoredPosition = new Vector2(v.x, v.y), to);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform tr = gameObject.transform;
        return Make(gameObject, time, () => tr.localPosition, v => tr.localPosition = v, to);
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 0, to, time);
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 1, to, time);
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return new LTDescr(null, delayTime, null, null).setOnComplete(callback);
    }

    public static void cancel(GameObject gameObject)
    {
        if ((object)gameObject != null)
            foreach (Tween t in TweenRunner.Find(x => x.target == gameObject)) t.Kill();
    }

    public static void cancel(int uniqueId)
    {
        foreach (Tween t in TweenRunner.Find(x => x.id == uniqueId)) t.Kill();
    }
}
