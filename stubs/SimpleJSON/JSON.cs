// Stand-in for SimpleJSON (ClickCoin.cs names the namespace and calls nothing in it): JSON.Parse hands on to System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JsonNode Parse(string text)
        {
            return JsonNode.Parse(text);
        }
    }
}
