// Stand-in for Unity's UnityEngine.Events (UnityEvent, UnityAction): listeners added while a scene or prefab is built count as persistent (kept by Instantiate and RemoveAllListeners).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    public abstract class UnityEventBase
    {
        List<Delegate> persistent = new List<Delegate>();
        List<Delegate> runtime = new List<Delegate>();

        public void RemoveAllListeners() { runtime.Clear(); }

        internal UnityEventBase Copy()
        {
            var c = (UnityEventBase)MemberwiseClone();
            c.persistent = new List<Delegate>(persistent);
            c.runtime = new List<Delegate>();
            return c;
        }
        internal void Remap(Func<Delegate, Delegate> map)
        {
            for (int i = 0; i < persistent.Count; i++) persistent[i] = map(persistent[i]);
        }
        protected void Add(Delegate d)
        {
            if (d == null) return;
            if (EngineHost.deferred != null || EngineHost.loadingAsset) persistent.Add(d); else runtime.Add(d);
        }
        protected void Remove(Delegate d) { runtime.Remove(d); }
        protected Delegate[] Snapshot()
        {
            var all = new Delegate[persistent.Count + runtime.Count];
            persistent.CopyTo(all, 0);
            runtime.CopyTo(all, persistent.Count);
            return all;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { foreach (UnityAction d in Snapshot()) d(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> d in Snapshot()) d(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (UnityAction<T0, T1, T2> d in Snapshot()) d(arg0, arg1, arg2); }
    }
}
