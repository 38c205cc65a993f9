// Stand-in for the Facebook Graph API server: a local player, three friends, their scores and app requests in facebook.json.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook.Unity
{
    static class Graph
    {
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "facebook.json"); } }

        internal static string Describe(Dictionary<string, object> parameters)
        {
            return parameters == null ? "{}" : "{" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
        }

        static Dictionary<string, object> User(string id, string name, string scores)
        {
            return new Dictionary<string, object> { { "id", id }, { "name", name }, { "email", name.Split(' ')[0].ToLower() + "@example.com" }, { "gender", "female" }, { "picture", "https://graph.facebook.com/" + id + "/picture" }, { "scores", scores } };
        }

        static Dictionary<string, object> Req(string id, Dictionary<string, object> from, List<object> to, string data, string message)
        {
            return new Dictionary<string, object> { { "id", id }, { "from", new Dictionary<string, object> { { "id", from["id"] }, { "name", from["name"] } } }, { "to", to }, { "data", data }, { "message", message } };
        }

        static Dictionary<string, object> Load()
        {
            var data = File.Exists(FilePath) ? Json.Deserialize(File.ReadAllText(FilePath)) as Dictionary<string, object> : null;
            if (data != null) return data;
            var me = User("1000000000000001", "Local Player", "");
            var anna = User("1000000000000002", "Anna Baker", "level1:150:3:0:level2:220:2:0:level3:180:2:0:");
            var ben = User("1000000000000003", "Ben Carter", "level1:90:1:0:level2:260:3:0:");
            var cleo = User("1000000000000004", "Cleo Dunn", "level1:200:3:0:");
            var toMe = new List<object> { me["id"] };
            data = new Dictionary<string, object>
            {
                { "scoresId", "scores" }, { "me", me }, { "friends", new List<object> { anna, ben, cleo } },
                { "requests", new List<object> { Req("2000000000000001", anna, toMe, "asklives", "Please, Send Me A Life"), Req("2000000000000002", ben, toMe, "sendlives", "Please, Send Me A Life") } }
            };
            Save(data);
            return data;
        }

        static void Save(Dictionary<string, object> data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, Json.Serialize(data));
        }

        internal static string MeId() { return (string)((Dictionary<string, object>)Load()["me"])["id"]; }

        static Dictionary<string, object> Picture(string url)
        {
            return new Dictionary<string, object> { { "data", new Dictionary<string, object> { { "height", 100 }, { "is_silhouette", false }, { "url", url }, { "width", 100 } } } };
        }

        static Dictionary<string, object> Profile(Dictionary<string, object> user, string scoresId)
        {
            var id = (string)user["id"];
            var answer = new Dictionary<string, object> { { "email", user["email"] }, { "id", id }, { "name", user["name"] }, { "gender", user["gender"] }, { "picture", Picture((string)user["picture"]) } };
            var scores = (string)user["scores"];
            if (scores != "")
            {
                var token = scoresId + ":" + scores;
                var action = new Dictionary<string, object> { { "id", "a" + id }, { "source_token", token }, { "data", new Dictionary<string, object> { { "object", new Dictionary<string, object> { { "id", "s" + id }, { "title", token } } } } } };
                answer["scores"] = new Dictionary<string, object> { { "data", new List<object> { action } } };
            }
            return answer;
        }

        internal static Dictionary<string, object> Answer(string query, HttpMethod method, IDictionary<string, string> formData, out string error)
        {
            error = null;
            var data = Load();
            var me = (Dictionary<string, object>)data["me"];
            var meId = (string)me["id"];
            var friends = ((List<object>)data["friends"]).Cast<Dictionary<string, object>>().ToList();
            var scoresId = (string)data["scoresId"];
            var path = query.Split('?')[0].Trim('/');
            if (method == HttpMethod.POST)
            {
                string token = null;
                if (formData != null) formData.TryGetValue("source_token", out token);
                int colon = token == null ? -1 : token.IndexOf(':');
                if (colon > 0 && (path.StartsWith("me/") || path == "a" + meId || path == "s" + meId))
                {
                    data["scoresId"] = token.Substring(0, colon);
                    me["scores"] = token.Substring(colon + 1);
                    Save(data);
                    return new Dictionary<string, object> { { "id", "s" + meId }, { "success", true } };
                }
            }
            else if (path == "me" || path == meId) return Profile(me, scoresId);
            else if (path == "me/friends")
                return new Dictionary<string, object> { { "data", friends.Select(f => (object)Profile(f, scoresId)).ToList() }, { "summary", new Dictionary<string, object> { { "total_count", friends.Count } } } };
            else if (path == "me/apprequests")
                return new Dictionary<string, object> { { "data", ((List<object>)data["requests"]).Cast<Dictionary<string, object>>().Where(r => ((List<object>)r["to"]).Contains(meId)).Cast<object>().ToList() } };
            else if (path == "me/likes") return new Dictionary<string, object> { { "data", new List<object>() } };
            else if (path.EndsWith("/picture"))
            {
                var id = path.Split('/')[0];
                var user = id == "me" || id == meId ? me : friends.FirstOrDefault(f => (string)f["id"] == id);
                if (user != null) return Picture((string)user["picture"]);
            }
            else
            {
                var friend = friends.FirstOrDefault(f => (string)f["id"] == path);
                if (friend != null) return Profile(friend, scoresId);
            }
            error = "Unsupported " + method + " request: " + query;
            return null;
        }

        internal static Dictionary<string, object> Request(string message, IEnumerable<string> to, string requestData, string title)
        {
            var data = Load();
            var requests = (List<object>)data["requests"];
            var id = (2000000000000001L + requests.Count).ToString();
            var recipients = (to ?? new string[0]).Cast<object>().ToList();
            requests.Add(Req(id, (Dictionary<string, object>)data["me"], recipients, requestData, message));
            Save(data);
            return new Dictionary<string, object> { { "request", id }, { "to", recipients } };
        }
    }
}
