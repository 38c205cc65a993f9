// Stand-in for LitJson's JsonData and JsonMapper (JSON reading), handing on to System.Text.Json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LitJson
{
    public class JsonData
    {
        private readonly JsonNode node;

        internal JsonData(JsonNode node)
        {
            this.node = node;
        }

        internal static JsonData Wrap(JsonNode node)
        {
            return node == null ? null : new JsonData(node);
        }

        public JsonData this[string key]
        {
            get { return Wrap(node.AsObject()[key]); }
        }

        public JsonData this[int index]
        {
            get { return Wrap(node.AsArray()[index]); }
        }

        public int Count
        {
            get { return node is JsonArray array ? array.Count : node.AsObject().Count; }
        }

        public override string ToString()
        {
            if (node is JsonValue value && value.GetValueKind() == JsonValueKind.String)
                return value.GetValue<string>();
            return node.ToJsonString();
        }
    }

    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            return JsonData.Wrap(JsonNode.Parse(json));
        }
    }
}
