// Stand-in for the iTween plug-in: its static tweens (args from iTween.Hash) run on the DOTween stand-in's runner; callbacks go by SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core.Easing;
using UnityEngine;

public static class iTween
{
    public enum EaseType { linear, easeInCubic, easeOutQuad, easeOutQuart, easeInCirc, easeOutElastic }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (args["path"] is Vector3[] path) { MovePath(target, args, path); return; }
        bool local = IsLocal(args);
        Launch(target, args, Axes(args, "position", local ? target.transform.localPosition : target.transform.position), local, false);
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        bool local = IsLocal(args);
        Vector3 now = local ? target.transform.localPosition : target.transform.position;
        SetPosition(target.transform, local, Axes(args, "position", now));
        Launch(target, args, now, local, false);
    }

    // Moves by "amount" (or "x"/"y"/"z") from wherever the object is, adding each frame's share.
    public static void MoveBy(GameObject target, Hashtable args)
    {
        Transform tr = target.transform;
        Vector3 by = Axes(args, "amount", Vector3.zero), done = Vector3.zero;
        Run(target, args, () => Length(by), null, e =>
        {
            Vector3 step = new Vector3(by.x * e - done.x, by.y * e - done.y, by.z * e - done.z);
            done = new Vector3(by.x * e, by.y * e, by.z * e);
            tr.position = new Vector3(tr.position.x + step.x, tr.position.y + step.y, tr.position.z + step.z);
        });
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Axes(args, "scale", target.transform.localScale), false, true);
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 now = target.transform.localScale;
        target.transform.localScale = Axes(args, "scale", now);
        Launch(target, args, now, false, true);
    }

    // Shakes the local rotation by up to "amount" (or "x"/"y"/"z") degrees, fading out, then puts it back.
    public static void ShakeRotation(GameObject target, Hashtable args)
    {
        Transform tr = target.transform;
        Vector3 amount = Axes(args, "amount", Vector3.zero), from = Vector3.zero;
        Run(target, args, null, () => from = tr.localEulerAngles, e =>
        {
            float k = e >= 1f ? 0f : 1f - e;
            tr.localEulerAngles = new Vector3(from.x + Shake(amount.x, k), from.y + Shake(amount.y, k), from.z + Shake(amount.z, k));
        }, EaseManager.Linear);
    }

    // Tweens a float from "from" to "to" and sends each frame's value to "onupdate".
    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]);
        Run(target, args, () => Math.Abs(to - from), null, e =>
        {
            // Only float values are tweened, unlike iTween's ValueTo, which also takes vectors,
            // colors and rects.
            if (args["onupdate"] is string name) Send(args, "onupdatetarget", target, name, TweenMath.F(from, to, e));
        });
    }

    static void MovePath(GameObject target, Hashtable args, Vector3[] nodes)
    {
        Transform tr = target.transform;
        List<Vector3> points = new List<Vector3>();
        float[] at = new float[0];
        Run(target, args, null, () =>
        {
            points = Points(tr.position, nodes);
            at = new float[points.Count];
            for (int i = 1; i < points.Count; i++) at[i] = at[i - 1] + Length(points[i] - points[i - 1]);
        }, e =>
        {
            // Positions follow straight segments between the nodes, weighted by segment length,
            // unlike iTween, which curves through them.
            if (points.Count < 2) return;
            float d = e * at[at.Length - 1];
            int i = 1;
            while (i < at.Length - 1 && at[i] < d) i++;
            float seg = at[i] - at[i - 1];
            tr.position = TweenMath.V3(points[i - 1], points[i], seg <= 0f ? 1f : (d - at[i - 1]) / seg);
        });
    }

    // Tweens position or scale to `to`; given only "x"/"y"/"z", it leaves the other axes to whatever else moves them.
    static void Launch(GameObject target, Hashtable args, Vector3 to, bool local, bool scale)
    {
        Transform tr = target.transform;
        Vector3 from = Vector3.zero;
        Func<Vector3> get = () => scale ? tr.localScale : local ? tr.localPosition : tr.position;
        bool whole = args["position"] != null || args["scale"] != null;
        bool x = whole || args.Contains("x"), y = whole || args.Contains("y"), z = whole || args.Contains("z");
        Run(target, args, () => Length(to - get()), () => from = get(), e =>
        {
            Vector3 v = TweenMath.V3(from, to, e), now = get();
            v = new Vector3(x ? v.x : now.x, y ? v.y : now.y, z ? v.z : now.z);
            if (scale) tr.localScale = v; else SetPosition(tr, local, v);
        });
    }

    // Starts a tween from the args' time (or speed, over distance), delay, easetype and oncomplete.
    static void Run(GameObject target, Hashtable args, Func<float> distance, Action startup, Action<float> apply, Func<float, float> ease = null)
    {
        float time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        if (args.Contains("speed") && distance != null) time = distance() / Convert.ToSingle(args["speed"]);
        Tween t = new Tweener(target, time, startup, apply).SetDelay(args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f);
        t.ease = ease ?? EaseOf(args["easetype"]);
        // The callback is always sent with no argument, since "oncompleteparams" is ignored,
        // unlike iTween, which passes it along.
        if (args["oncomplete"] is string name) t.onComplete = () => Send(args, "oncompletetarget", target, name, null);
    }

    static Func<float, float> EaseOf(object easetype)
    {
        EaseType type;
        if (easetype is EaseType e) type = e;
        else if (!(easetype is string s && Enum.TryParse(s, out type))) return EaseManager.OutExpo;
        switch (type)
        {
            case EaseType.linear: return EaseManager.Linear;
            case EaseType.easeInCubic: return EaseManager.InCubic;
            case EaseType.easeOutQuad: return EaseManager.OutQuad;
            case EaseType.easeOutQuart: return EaseManager.OutQuart;
            case EaseType.easeInCirc: return EaseManager.InCirc;
            default: return EaseManager.OutElastic;
        }
    }

    // Calls the named method on the key's GameObject (else the tweened one), as iTween does, without requiring a receiver.
    static void Send(Hashtable args, string key, GameObject target, string method, object value)
    {
        GameObject to = args[key] as GameObject ?? target;
        if (to != null) to.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
    }

    static bool IsLocal(Hashtable args)
    {
        return args["islocal"] is bool b && b;
    }

    // The Vector3 under key, else base with any "x"/"y"/"z" put in.
    static Vector3 Axes(Hashtable args, string key, Vector3 v)
    {
        if (args[key] is Vector3 whole) return whole;
        if (args[key] is Transform tr) return tr.position;
        return new Vector3(args.Contains("x") ? Convert.ToSingle(args["x"]) : v.x,
            args.Contains("y") ? Convert.ToSingle(args["y"]) : v.y, args.Contains("z") ? Convert.ToSingle(args["z"]) : v.z);
    }

    static void SetPosition(Transform tr, bool local, Vector3 v)
    {
        if (local) tr.localPosition = v; else tr.position = v;
    }

    static float Shake(float amount, float k)
    {
        return amount == 0f ? 0f : UnityEngine.Random.Range(-amount, amount) * k;
    }

    static float Length(Vector3 v)
    {
        return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
    }

    static List<Vector3> Points(Vector3 start, Vector3[] nodes)
    {
        List<Vector3> points = new List<Vector3> { start };
        points.AddRange(nodes);
        return points;
    }
}
