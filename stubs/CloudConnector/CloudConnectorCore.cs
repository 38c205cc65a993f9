// Stand-in for Google-Sheets-For-Unity's CloudConnectorCore: the game's spreadsheet server, kept as cloud.json in the data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.Events;

public static class CloudConnectorCore
{
    public enum QueryType { createObject, updateObjects, getObjects }

    public class CallBackEventProcessed : UnityEvent<QueryType, List<string>, List<string>> { }

    public static CallBackEventProcessed processedResponseCallback = new CallBackEventProcessed();

    public static void CreateObject(Dictionary<string, string> fields, string objTypeName, bool runtime = true)
    {
        Query(QueryType.createObject, tables =>
        {
            var rows = Table(tables, objTypeName);
            var row = new JsonObject();
            foreach (var f in fields) row[f.Key] = ToNode(f.Value, rows.Select(r => r[f.Key]).FirstOrDefault(n => n != null));
            rows.Add(row);
            return Answer(objTypeName, new JsonArray(row.DeepClone()));
        }, true);
    }

    public static void UpdateObjects(string objTypeName, string searchFieldName, string searchValue, string[] fieldNames, string[] fieldValues, bool runtime = true)
    {
        Query(QueryType.updateObjects, tables =>
        {
            var found = Find(Table(tables, objTypeName), searchFieldName, searchValue);
            foreach (var row in found)
                for (int i = 0; i < fieldNames.Length; i++) row[fieldNames[i]] = ToNode(fieldValues[i], row[fieldNames[i]]);
            return Answer(objTypeName, new JsonArray(found.Select(r => r.DeepClone()).ToArray()));
        }, true);
    }

    public static void GetObjectsByField(string objTypeName, string searchFieldName, string searchValue, bool runtime = true)
    {
        Query(QueryType.getObjects, tables =>
            Answer(objTypeName, new JsonArray(Find(Table(tables, objTypeName), searchFieldName, searchValue).Select(r => r.DeepClone()).ToArray())), false);
    }

    static (List<string>, List<string>) Answer(string table, JsonNode rows)
    {
        return (new List<string> { table }, new List<string> { rows.ToJsonString() });
    }

    static JsonArray Table(JsonObject tables, string name)
    {
        if (!(tables[name] is JsonArray rows)) tables[name] = rows = new JsonArray();
        return rows;
    }

    static List<JsonObject> Find(JsonArray rows, string field, string value)
    {
        return rows.OfType<JsonObject>().Where(r => r[field] != null && Text(r[field]) == value).ToList();
    }

    static string Text(JsonNode node)
    {
        return node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString();
    }

    // Values arrive as text; keep the kind the column already has (numbers stay numbers).
    static JsonNode ToNode(string value, JsonNode like)
    {
        bool number = like != null ? like.GetValueKind() == JsonValueKind.Number
            : double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        if (number && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
            return JsonNode.Parse(d.ToString("R", CultureInfo.InvariantCulture));
        return JsonValue.Create(value);
    }

    static void Query(QueryType type, Func<JsonObject, (List<string>, List<string>)> serve, bool writes)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("[cloud] " + type + ": no internet, no answer");
            return;
        }
        string path = Path.Combine(Application.persistentDataPath, "cloud.json");
        if (!File.Exists(path))
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(path, Seed().Replace("$DEVICE", SystemInfo.deviceUniqueIdentifier));
        }
        var tables = JsonNode.Parse(File.ReadAllText(path)).AsObject();
        var (names, json) = serve(tables);
        if (writes) File.WriteAllText(path, tables.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        CloudConnectorAnswer.Post(() => processedResponseCallback.Invoke(type, names, json));
    }

    static string Seed()
    {
        using (var s = typeof(CloudConnectorCore).Assembly.GetManifestResourceStream("cloud-seed.json"))
        {
            if (s == null) return "{}";
            using (var r = new StreamReader(s)) return r.ReadToEnd();
        }
    }
}

// Answers come on the next frame, as the server's replies would.
class CloudConnectorAnswer : MonoBehaviour
{
    static CloudConnectorAnswer host;
    static readonly Queue<Action> pending = new Queue<Action>();

    public static void Post(Action answer)
    {
        pending.Enqueue(answer);
        if (host == null)
        {
            var go = new GameObject("CloudConnector");
            DontDestroyOnLoad(go);
            host = go.AddComponent<CloudConnectorAnswer>();
        }
    }

    void Update()
    {
        for (int n = pending.Count; n > 0; n--) pending.Dequeue()();
    }
}
