// Stand-in for Unity's UnityEngine.GameObject (components, activation, lookup, messages).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal int sceneIndex = SceneManager.activeIndex;
        public Transform transform { get; internal set; }
        public bool activeSelf { get; internal set; } = true;
        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag that is not defined in the
        /// project is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// There is no range check here, while Unity logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public GameObject gameObject { get { return this; } }
        public Scene scene { get { var r = transform.root.gameObject; return new Scene { buildIndex = r.isAsset ? -1 : r.sceneIndex }; } }

        internal GameObject(bool bare) { }
        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            isAsset = EngineHost.loadingAsset;
            // Every object gets a RectTransform in this stub, while a GameObject created this way
            // in Unity gets a plain Transform.
            var t = new RectTransform();
            t.go = this;
            transform = t;
            components.Add(t);
            if (!isAsset) EngineHost.objects.Add(this);
        }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var c in components) AddComponent(c);
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelf || destroyed || isAsset) return false;
                var p = transform.parentT;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed) return;
            bool before = activeInHierarchy;
            activeSelf = value;
            if (before != activeInHierarchy) Propagate(!before);
        }

        internal void Propagate(bool on)
        {
            foreach (var c in components.ToArray())
            {
                if (on) { if (EngineHost.deferred != null) EngineHost.deferred.Add(c); else c.Activate(); }
                else c.Deactivate();
            }
            foreach (var ch in transform.children.ToArray())
                if (ch.gameObject.activeSelf) ch.gameObject.Propagate(on);
        }

        internal void DestroyTree()
        {
            foreach (var ch in transform.children.ToArray()) ch.gameObject.DestroyTree();
            foreach (var c in components.ToArray())
            {
                if (c.awoken) c.Call("OnDestroy");
                c.destroyed = true;
                Scheduler.Forget(c);
            }
            destroyed = true;
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return transform;
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var need in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            if (isAsset) return c;
            if (c is MonoBehaviour mb) EngineHost.behaviours.Add(mb);
            if (activeInHierarchy)
            {
                if (EngineHost.deferred != null) EngineHost.deferred.Add(c); else c.Activate();
            }
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in components) if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var ch in transform.children.ToArray())
                foreach (var g in ch.gameObject.Tree(includeInactive)) yield return g;
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (var g in Tree(includeInactive)) { var c = g.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Tree(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            return Tree(includeInactive).SelectMany(g => g.components.Where(c => !c.destroyed && type.IsInstanceOfType(c))).ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) any |= c.Call(methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal static IEnumerable<GameObject> Live { get { return EngineHost.objects.Where(g => !g.destroyed); } }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var g in Live)
                    if (g.transform.parentT == null && g.name == parts[0] && g.activeInHierarchy)
                    {
                        var t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (var g in Live) if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives an empty array here, and so null from FindWithTag,
        /// unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Live.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
    }
}
