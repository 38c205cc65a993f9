// Stand-in for Unity's UnityEngine.Object, Component, Behaviour and MonoBehaviour (identity, destroy, instantiate with reference remap, life-cycle messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        internal bool dontDestroy;
        string objName = "";

        public virtual string name { get { return objName; } set { objName = value; } }
        public int GetInstanceID() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (t > 0) EngineHost.delayed.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
            else if (!EngineHost.destroyQueue.Contains(obj)) EngineHost.destroyQueue.Add(obj);
        }
        public static void DestroyImmediate(Object obj) { DestroyNow(obj); }
        /// <summary>
        /// For a child object this marks the root of its hierarchy, unlike Unity, which only warns
        /// and leaves the object unprotected unless it is a root or a component on a root.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) { var r = go.transform.root.gameObject; r.dontDestroy = true; r.sceneIndex = -1; }
            else if (target != null) target.dontDestroy = true;
        }

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj)) return;
            EngineHost.dirty = true;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) go.Propagate(false);
                go.DestroyTree();
                go.transform.Detach();
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is silently ignored here; Unity refuses it too, but logs
                // an error.
                if (c is Transform) return;
                c.Deactivate();
                if (c.awoken) c.Call("OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                Scheduler.Forget(c);
            }
            else obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (var go in EngineHost.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (var c in go.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }

        public static Object Instantiate(Object original) { return Clone(original, null, false, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, instantiateInWorldSpace, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, new object[] { position, rotation }); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, new object[] { position, rotation }); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, true, new object[] { position, rotation }); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, true, new object[] { position, rotation }); }

        static Object Clone(Object original, Transform parent, bool worldStays, object[] pose)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // A shallow copy, so reference fields such as lists and arrays stay shared with
                // the original, unlike Unity, which instantiates a separate copy of the serialized
                // data.
                var copy = (Object)original.MemberwiseClone();
                copy.id = ++nextId; copy.destroyed = false; copy.dontDestroy = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            var root = CloneTree(srcGo, map, made);
            root.name = srcGo.name + "(Clone)";
            foreach (var go in made)
                foreach (var c in go.components) Remap.Fields(c, map);
            if (parent != null) root.transform.SetParentQuiet(parent, worldStays && pose == null);
            if (pose != null) { root.transform.position = (Vector3)pose[0]; root.transform.rotation = (Quaternion)pose[1]; }
            if (EngineHost.loadingAsset)
            {
                foreach (var go in made) go.isAsset = true;
                return original is GameObject ? root : (Object)map[original];
            }
            foreach (var go in made) EngineHost.objects.Add(go);
            var comps = new List<Component>();
            foreach (var go in made)
                foreach (var c in go.components)
                {
                    if (c is MonoBehaviour mb) EngineHost.behaviours.Add(mb);
                    comps.Add(c);
                }
            if (EngineHost.deferred != null) EngineHost.deferred.AddRange(comps);
            else EngineHost.Awaken(comps);
            if (original is GameObject) return root;
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<GameObject> made)
        {
            var go = new GameObject(true);
            go.name = src.name; go.tag = src.tag; go.layer = src.layer; go.activeSelf = src.activeSelf;
            map[src] = go;
            made.Add(go);
            foreach (var c in src.components)
            {
                var copy = Remap.Copy(c);
                copy.id = ++nextId; copy.destroyed = false; copy.dontDestroy = false;
                copy.go = go; copy.awoken = false; copy.onEnabled = false;
                if (copy is MonoBehaviour mb) mb.started = false;
                if (copy is Transform t) { t.children = new List<Transform>(); t.parentT = null; go.transform = t; }
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children)
            {
                var cc = CloneTree(child.gameObject, map, made);
                cc.transform.parentT = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }
    }

    static class Remap
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        static FieldInfo[] FieldsOf(Type t)
        {
            if (fieldCache.TryGetValue(t, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var k = t; k != null && k != typeof(object) && k != typeof(Object) && k != typeof(Component) && k != typeof(Behaviour) && k != typeof(MonoBehaviour) && k != typeof(Transform); k = k.BaseType)
                foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.FieldType.IsValueType && f.FieldType != typeof(string)) list.Add(f);
            fs = list.ToArray();
            fieldCache[t] = fs;
            return fs;
        }

        static readonly Dictionary<Type, FieldInfo[]> savedCache = new Dictionary<Type, FieldInfo[]>();

        // Engine components are copied whole; a script keeps what Unity serializes (public or [SerializeField] fields
        // of serializable types) and starts the rest from its own initializers, as Unity's Instantiate does.
        internal static Component Copy(Component c)
        {
            var t = c.GetType();
            if (t.Assembly == typeof(Object).Assembly) return (Component)CloneObject(c);
            var copy = (Component)Activator.CreateInstance(t, true);
            foreach (var f in Saved(t)) f.SetValue(copy, f.GetValue(c));
            if (copy is Behaviour b) b.enabledFlag = ((Behaviour)c).enabledFlag;
            return copy;
        }

        static FieldInfo[] Saved(Type t)
        {
            if (savedCache.TryGetValue(t, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var k = t; k != null && k.Assembly != typeof(Object).Assembly; k = k.BaseType)
                foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly
                        && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(f.FieldType))
                        list.Add(f);
            fs = list.ToArray();
            savedCache[t] = fs;
            return fs;
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(t));
        }

        internal static void Fields(object target, Dictionary<object, object> map)
        {
            foreach (var f in FieldsOf(target.GetType()))
            {
                var v = f.GetValue(target);
                if (v == null) continue;
                var nv = Value(v, map);
                if (!ReferenceEquals(nv, v)) f.SetValue(target, nv);
            }
        }

        static object Value(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out var m)) return m;
            if (v is Object || v is string || v is Type) return v;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum) return v;
            if (v is Delegate d) return Delegate(d, map);
            if (v is Array arr)
            {
                var na = (Array)arr.Clone();
                map[v] = na;
                if (!t.GetElementType().IsPrimitive)
                    for (int i = 0; i < na.Length; i++) na.SetValue(Value(arr.GetValue(i), map), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v;
                var nl = (IList)Activator.CreateInstance(t, src.Count);
                map[v] = nl;
                foreach (var e in src) nl.Add(Value(e, map));
                return nl;
            }
            if (v is Events.UnityEventBase ev)
            {
                var ne = ev.Copy();
                map[v] = ne;
                ne.Remap(x => Value(x, map) as Delegate);
                return ne;
            }
            if (!t.IsValueType && t.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable) && !(t.Namespace ?? "").StartsWith("System"))
            {
                var copy = CloneObject(v);
                map[v] = copy;
                Fields(copy, map);
                return copy;
            }
            return v;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object CloneObject(object v) { return memberwise.Invoke(v, null); }

        static Delegate Delegate(Delegate d, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (var part in d.GetInvocationList())
            {
                var p = part;
                if (p.Target != null && map.TryGetValue(p.Target, out var nt))
                    p = System.Delegate.CreateDelegate(p.GetType(), nt, p.Method, false) ?? p;
                result = System.Delegate.Combine(result, p);
            }
            return result;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, onEnabled;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public Component GetComponent(string type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }

        internal void Activate()
        {
            if (destroyed) return;
            if (!awoken) { awoken = true; Call("Awake"); }
            if (!destroyed && !onEnabled && (!(this is Behaviour b) || b.enabledFlag) && go.activeInHierarchy)
            {
                onEnabled = true;
                Call("OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (onEnabled) { onEnabled = false; Call("OnDisable"); }
            if (this is MonoBehaviour mb) Scheduler.StopAll(mb);
        }

        internal object Call(string method)
        {
            var mi = Messages.Find(GetType(), method, 0);
            if (mi == null) return null;
            try { return mi.Invoke(this, null); }
            catch (Exception e) { EngineHost.Report(e); return null; }
        }

        internal bool Call(string method, object arg)
        {
            var mi = Messages.Find(GetType(), method, 1) ?? Messages.Find(GetType(), method, 0);
            if (mi == null) return false;
            try { mi.Invoke(this, mi.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (Exception e) { EngineHost.Report(e); }
            return true;
        }
    }

    static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (cache.TryGetValue(key, out var mi)) return mi;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && mi == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethodDefinition) { mi = m; break; }
            cache[key] = mi;
            return mi;
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (destroyed || go == null || !go.activeInHierarchy) return;
                if (value) { if (EngineHost.deferred != null) EngineHost.deferred.Add(this); else Activate(); }
                else if (onEnabled) { onEnabled = false; Call("OnDisable"); }
            }
        }
        public bool isActiveAndEnabled { get { return enabledFlag && !destroyed && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void RunStart()
        {
            started = true;
            var r = Call("Start");
            if (r is IEnumerator e) StartCoroutine(e);
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Scheduler.Start(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var mi = Messages.Find(GetType(), methodName, value == null ? 0 : 1) ?? Messages.Find(GetType(), methodName, 1);
            if (mi == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = (IEnumerator)mi.Invoke(this, mi.GetParameters().Length == 1 ? new[] { value } : null);
            return Scheduler.Start(this, e, methodName);
        }
        public void StopCoroutine(Coroutine routine) { Scheduler.Stop(this, c => c == routine); }
        public void StopCoroutine(IEnumerator routine) { Scheduler.Stop(this, c => c.root == routine); }
        public void StopCoroutine(string methodName) { Scheduler.Stop(this, c => c.method == methodName); }
        public void StopAllCoroutines() { Scheduler.StopAll(this); }

        public void Invoke(string methodName, float time) { Scheduler.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Scheduler.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Scheduler.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Scheduler.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return Scheduler.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Scheduler.IsInvoking(this, methodName); }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
