// Stand-in's host interface: how the player drives the Unity engine stand-in (frames, scenes, resources, log).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static string DataPath = ".";
        public static Action<int> SceneBuilder;
        public static Func<string, Type, Object> ResourceLoader;
        public static Action<string> Log = Console.WriteLine;
        public static string[] SceneNames;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<float, Object>> delayed = new List<KeyValuePair<float, Object>>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static List<Component> deferred;
        internal static bool loadingAsset;
        internal static bool endOfFrame;
        internal static bool dirty;

        public static IEnumerable<Object> LiveObjects
        {
            get
            {
                foreach (var go in objects.ToArray())
                {
                    if (go.destroyed) continue;
                    yield return go;
                    foreach (var c in go.components.ToArray())
                        if (!c.destroyed) yield return c;
                }
            }
        }

        public static void Seed(int seed) { Random.rng = new System.Random(seed); }

        // The application leaves (paused) or comes back: each live script hears OnApplicationFocus and OnApplicationPause, as Unity sends them.
        public static void Pause(bool paused)
        {
            foreach (var b in behaviours.ToArray())
                if (!b.destroyed && b.isActiveAndEnabled) { b.Call("OnApplicationFocus", !paused); b.Call("OnApplicationPause", paused); }
        }

        public static void Frame(float dt)
        {
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.unscaledTime += dt;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            SceneManager.Pending();
            var snap = behaviours.ToArray();
            foreach (var b in snap)
                if (!b.started && !b.destroyed && b.isActiveAndEnabled) b.RunStart();
            Scheduler.RunInvokes();
            Scheduler.RunCoroutines(false);
            foreach (var b in snap)
                if (b.started && !b.destroyed && b.isActiveAndEnabled) b.Call("Update");
            foreach (var b in snap)
                if (b.started && !b.destroyed && b.isActiveAndEnabled) b.Call("LateUpdate");
            endOfFrame = true;
            Scheduler.RunCoroutines(true);
            endOfFrame = false;
            for (int i = delayed.Count - 1; i >= 0; i--)
                if (delayed[i].Key <= Time.time) { destroyQueue.Add(delayed[i].Value); delayed.RemoveAt(i); }
            FlushDestroy();
        }

        internal static void FlushDestroy()
        {
            while (destroyQueue.Count > 0)
            {
                var q = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in q) Object.DestroyNow(o);
            }
            if (dirty)
            {
                dirty = false;
                objects.RemoveAll(o => o.destroyed);
                behaviours.RemoveAll(b => b.destroyed);
                coroutines.RemoveAll(c => c.done);
            }
        }

        public static void Reset()
        {
            // Again for what the scripts' OnDisable/OnDestroy made meanwhile (a tween's runner), so nothing outlives the reset.
            for (int pass = 0; pass < 3; pass++)
                foreach (var go in objects.ToArray())
                    if (!go.destroyed && go.transform.parent == null) Object.DestroyNow(go);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); delayed.Clear(); destroyQueue.Clear();
            deferred = null; loadingAsset = false;
            Time.time = 0; Time.unscaledTime = 0; Time.deltaTime = 0; Time.unscaledDeltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
            PlayerPrefs.Drop();
            Resources.cache.Clear();
            SceneManager.ResetScenes();
            Facebook.Unity.AccessToken.CurrentAccessToken = null;
        }

        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string where = "";
            var frames = new StackTrace(e).GetFrames();
            var frame = frames?.FirstOrDefault(f => f.GetMethod()?.DeclaringType?.Namespace is not ("Internal.Runtime.CompilerHelpers" or "System")) ?? frames?.FirstOrDefault();
            if (frame != null && frame.GetMethod() != null)
            {
                var m = frame.GetMethod();
                where = " at " + (m.DeclaringType != null ? m.DeclaringType.FullName + "." : "") + m.Name;
            }
            Log("Exception: " + e.GetType().FullName + ": " + e.Message + where);
        }

        internal static void Awaken(IEnumerable<Component> list)
        {
            foreach (var c in list)
                if (!c.destroyed && c.gameObject.activeInHierarchy) c.Activate();
        }
    }
}
