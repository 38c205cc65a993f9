// Stand-in for the Facebook SDK's Facebook.MiniJSON.Json (and the global MiniJSON.Json): real JSON through System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using (var doc = JsonDocument.Parse(json)) return Read(doc.RootElement);
            }
            catch (JsonException) { return null; }
        }

        static object Read(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var dict = new Dictionary<string, object>();
                    foreach (var p in e.EnumerateObject()) dict[p.Name] = Read(p.Value);
                    return dict;
                case JsonValueKind.Array:
                    var list = new List<object>();
                    foreach (var item in e.EnumerateArray()) list.Add(Read(item));
                    return list;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static string Serialize(object obj)
        {
            using (var stream = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                    Write(w, obj);
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        static void Write(Utf8JsonWriter w, object v)
        {
            // A float widens to double before it is written, so 0.1f comes out as
            // 0.10000000149011612, where MiniJSON writes 0.1.
            if (v == null) w.WriteNullValue();
            else if (v is string s) w.WriteStringValue(s);
            else if (v is bool b) w.WriteBooleanValue(b);
            else if (v is float || v is double || v is decimal) w.WriteNumberValue(System.Convert.ToDouble(v));
            else if (v is sbyte || v is byte || v is short || v is ushort || v is int || v is uint || v is long) w.WriteNumberValue(System.Convert.ToInt64(v));
            else if (v is ulong u) w.WriteNumberValue(u);
            else if (v is IDictionary d)
            {
                w.WriteStartObject();
                foreach (DictionaryEntry kv in d) { w.WritePropertyName(kv.Key.ToString()); Write(w, kv.Value); }
                w.WriteEndObject();
            }
            else if (v is IEnumerable list)
            {
                w.WriteStartArray();
                foreach (var item in list) Write(w, item);
                w.WriteEndArray();
            }
            else w.WriteStringValue(v.ToString());
        }
    }
}

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json) { return Facebook.MiniJSON.Json.Deserialize(json); }
    }
}
