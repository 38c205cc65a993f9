// Stand-in for Unity's WWW (offline: local file:// and jar:file:// URLs read the data folder, network gives "offline") and JsonUtility.
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public string url { get; private set; }
        /// <summary>
        /// The file is read synchronously in the constructor and any network URL fails at once with
        /// "offline", unlike Unity, which downloads asynchronously.
        /// </summary>
        public bool isDone { get { return true; } }
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture
        {
            get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; }
        }
        public override bool keepWaiting { get { return false; } }

        public WWW(string url)
        {
            this.url = url;
            string file = null;
            if (url.StartsWith("jar:file://"))
            {
                var rest = url.Substring("jar:file://".Length);
                int bang = rest.IndexOf("!/assets/", StringComparison.Ordinal);
                file = bang >= 0 ? Path.Combine(rest.Substring(0, bang), rest.Substring(bang + "!/assets/".Length)) : rest;
            }
            else if (url.StartsWith("file://")) file = url.Substring("file://".Length);
            if (file != null && File.Exists(file)) bytes = File.ReadAllBytes(file);
            else error = file != null ? "file not found" : "offline";
        }
        public void Dispose() { }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UnityFields } }
        };

        static void UnityFields(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                var m = info.Properties[i].AttributeProvider as MemberInfo;
                if (!(m is FieldInfo f) || f.IsDefined(typeof(NonSerializedAttribute), false)) info.Properties.RemoveAt(i);
            }
            for (var t = info.Type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsDefined(typeof(SerializeField), true))
                    {
                        var p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                        var field = f;
                        p.Get = o => field.GetValue(o);
                        p.Set = (o, v) => field.SetValue(o, v);
                        info.Properties.Add(p);
                    }
        }

        public static string ToJson(object obj) { return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options); }
        /// <summary>
        /// The prettyPrint flag is ignored, so output is never indented, unlike Unity, which
        /// indents when it is true.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint) { return ToJson(obj); }
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            return JsonSerializer.Deserialize(json, type, options);
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            var fresh = FromJson(json, objectToOverwrite.GetType());
            if (fresh == null) return;
            using (var doc = JsonDocument.Parse(json))
                for (var t = objectToOverwrite.GetType(); t != null && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (doc.RootElement.TryGetProperty(f.Name, out _)) f.SetValue(objectToOverwrite, f.GetValue(fresh));
        }
    }
}
