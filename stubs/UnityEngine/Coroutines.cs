// Stand-in for Unity's coroutine and Invoke scheduling (Coroutine, YieldInstruction, WaitFor*, AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal bool atEnd, done;
        internal float until;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float end = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (end < 0) end = Time.unscaledTime + waitTime;
                if (Time.unscaledTime < end) return true;
                end = -1f;
                return false;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        internal void Finish() { isDone = true; progress = 1f; }
    }

    sealed class Invocation
    {
        internal MonoBehaviour owner;
        internal string method;
        internal float due, rate;
        internal bool cancelled;
    }

    static class Scheduler
    {
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine, method = method };
            c.stack.Push(routine);
            EngineHost.coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { EngineHost.Report(e); End(c); return; }
                if (c.done) return;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { End(c); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator inner && !(y is CustomYieldInstruction)) { c.stack.Push(inner); continue; }
                c.wait = y;
                c.frame = Time.frameCount;
                c.atEnd = EngineHost.endOfFrame;
                if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
                return;
            }
        }

        static void End(Coroutine c) { c.done = true; EngineHost.dirty = true; }

        static bool Ready(Coroutine c, bool endPhase)
        {
            var y = c.wait;
            if (y is WaitForEndOfFrame) return endPhase && (c.frame < Time.frameCount || !c.atEnd);
            if (endPhase || c.frame >= Time.frameCount) return false;
            if (y is WaitForSeconds) return Time.time >= c.until;
            if (y is CustomYieldInstruction cy) return !cy.keepWaiting;
            if (y is AsyncOperation op) return op.isDone;
            if (y is Coroutine other) return other.done;
            return true;
        }

        internal static void RunCoroutines(bool endPhase)
        {
            foreach (var c in EngineHost.coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed) { End(c); continue; }
                if (Ready(c, endPhase)) Step(c);
            }
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (var c in EngineHost.coroutines)
                if (c.owner == (object)owner && !c.done && which(c)) End(c);
        }
        internal static void StopAll(MonoBehaviour owner) { Stop(owner, c => true); }

        internal static void Forget(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            StopAll(mb);
            CancelInvoke(mb, null);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            EngineHost.invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (var i in EngineHost.invokes)
                if (i.owner == (object)owner && (method == null || i.method == method)) i.cancelled = true;
            EngineHost.invokes.RemoveAll(i => i.cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (var i in EngineHost.invokes)
                if (!i.cancelled && i.owner == (object)owner && (method == null || i.method == method)) return true;
            return false;
        }

        internal static void RunInvokes()
        {
            foreach (var i in EngineHost.invokes.ToArray())
            {
                int guard = 0;
                while (!i.cancelled && !i.owner.destroyed && i.due <= Time.time && guard++ < 100)
                {
                    if (i.rate > 0) i.due += i.rate; else i.cancelled = true;
                    i.owner.Call(i.method);
                }
                if (i.owner.destroyed) i.cancelled = true;
            }
            EngineHost.invokes.RemoveAll(i => i.cancelled);
        }
    }
}
