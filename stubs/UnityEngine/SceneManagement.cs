// Stand-in for Unity's UnityEngine.SceneManagement: scene loads swap the live objects via EngineHost.SceneBuilder.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name
        {
            get
            {
                var names = EngineHost.SceneNames;
                return names != null && buildIndex >= 0 && buildIndex < names.Length ? names[buildIndex] : "Scene" + buildIndex;
            }
        }
    }

    public static class SceneManager
    {
        internal static int activeIndex = -1;
        static readonly List<KeyValuePair<int, AsyncOperation>> pending = new List<KeyValuePair<int, AsyncOperation>>();

        public static Scene GetActiveScene() { return new Scene { buildIndex = activeIndex }; }
        public static void LoadScene(int sceneBuildIndex) { pending.Add(new KeyValuePair<int, AsyncOperation>(sceneBuildIndex, null)); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation();
            pending.Add(new KeyValuePair<int, AsyncOperation>(sceneBuildIndex, op));
            return op;
        }

        internal static void Pending()
        {
            foreach (var p in pending.ToArray())
            {
                var op = p.Value;
                if (op != null)
                {
                    // Progress jumps to 0.9 on the first pass, unlike Unity, which raises it step
                    // by step while the scene loads.
                    if (op.progress < 0.9f) op.progress = 0.9f;
                    if (!op.allowSceneActivation) continue;
                }
                pending.Remove(p);
                Load(p.Key);
                op?.Finish();
            }
        }

        static void Load(int index)
        {
            foreach (var go in EngineHost.objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroy) Object.DestroyNow(go);
            EngineHost.FlushDestroy();
            activeIndex = index;
            var made = new List<Component>();
            EngineHost.deferred = made;
            try { EngineHost.SceneBuilder?.Invoke(index); }
            finally { EngineHost.deferred = null; }
            EngineHost.Awaken(made);
        }

        internal static void ResetScenes() { activeIndex = -1; pending.Clear(); }
    }
}
