// Builds objects as a scene or prefab file would hold them: children with components, and the scripts' serialized fields filled.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static class Wire
    {
        // A new (inactive until its root is activated) child of parent with component T.
        public static T Add<T>(GameObject parent, string name) where T : Component => (T)Add(parent, name, typeof(T));

        public static Component Add(GameObject parent, string name, Type type)
        {
            var go = Child(parent, name);
            // A Selectable (Button, Toggle...) has its Image, as Unity's UI buttons have.
            if (typeof(Selectable).IsAssignableFrom(type)) go.AddComponent<Image>();
            return type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
        }

        public static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            if (parent) go.transform.SetParent(parent.transform, false);
            return go;
        }

        // A root that stays inactive while it is built, so that Awake runs after its fields are set.
        public static GameObject Root(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        // A script's public or private instance field, as the scene file sets it.
        public static void Set(object script, string field, object value) => Field(script, field).SetValue(script, value);

        public static T Get<T>(object script, string field) => (T)Field(script, field).GetValue(script);

        static FieldInfo Field(object script, string field) =>
            script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        public static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

        // Blank art and sound: placeholders named by index.
        public static T[] Assets<T>(int count) where T : UnityEngine.Object =>
            Many(count, i => (T)Resources.Load("blank/" + typeof(T).Name + i, typeof(T)));

        // Fills every script's still-empty serialized fields under root: Unity's empty lists and strings,
        // the scene's own instance of a script, or a new child of the field's type.
        public static void Fill(params GameObject[] roots)
        {
            foreach (var root in roots)
                foreach (var script in root.GetComponentsInChildren<MonoBehaviour>(true)) Fill(script, script.gameObject, roots, 0);
        }

        // Fills a script's (or a nested serializable object's) fields; new children go under owner.
        static void Fill(object script, GameObject owner, GameObject[] roots, int depth)
        {
            for (Type t = script.GetType(); t != null && t.Assembly.GetName().Name == "Game"; t = t.BaseType)
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute))) continue;
                    object value = field.GetValue(script);
                    if (value is UnityEngine.Object o ? o : value != null) continue;
                    field.SetValue(script, Make(field.FieldType, field.Name, owner, roots, depth));
                }
        }

        static object Make(Type type, string name, GameObject owner, GameObject[] roots, int depth)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (typeof(IList).IsAssignableFrom(type) && !type.IsAbstract) return Activator.CreateInstance(type);
            if (type == typeof(GameObject)) return Child(owner, name);
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (type.Assembly.GetName().Name == "Game")
                {
                    var existing = roots.SelectMany(r => r.GetComponentsInChildren(type, true)).FirstOrDefault();
                    if (existing || depth >= 2) return existing;
                    var made = Add(owner, name, type);
                    Fill(made, made.gameObject, roots, depth + 1);
                    return made;
                }
                return Add(owner, name, type);
            }
            if (typeof(UnityEngine.Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                return Resources.Load("blank/" + name, type);
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object made = Activator.CreateInstance(type);
                if (depth < 2) Fill(made, owner, roots, depth + 1);
                return made;
            }
            return null;
        }
    }
}
