// Stand-in for the Facebook SDK's Facebook.Unity API (sign-in is local; graph calls are answered from facebook.json).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET, POST }
    public enum ShareDialogMode { DEFAULT }
    public enum OGActionType { SEND, ASKFOR, TURN }

    public static class AppEventName
    {
        public const string ActivatedApp = "fb_mobile_activate_app";
    }

    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
        bool Cancelled { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }
    public interface IGraphResult : IResult { }
    public interface ILoginResult : IResult { }
    public interface IAppRequestResult : IResult { }
    public interface IAppInviteResult : IResult { }

    class Result : IGraphResult, ILoginResult, IAppRequestResult, IAppInviteResult
    {
        public string Error { get; private set; }
        public string RawResult { get; private set; }
        /// <summary>
        /// Never true here, whereas the real SDK reports true when the user backs out of its
        /// dialog.
        /// </summary>
        public bool Cancelled { get { return false; } }
        public IDictionary<string, object> ResultDictionary { get; private set; }

        internal Result(Dictionary<string, object> answer, string error)
        {
            Error = error;
            ResultDictionary = answer;
            RawResult = MiniJSON.Json.Serialize(answer);
        }

        internal static Result Fail(string error)
        {
            return new Result(new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "message", error } } } }, error);
        }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; internal set; }
        public IEnumerable<string> Permissions { get; internal set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            // Init finishes at once and calls onInitComplete before returning, whereas the real
            // SDK completes asynchronously.
            if (onInitComplete != null) onInitComplete();
        }

        public static void ActivateApp() { Debug.Log("FB ActivateApp"); }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Debug.Log("FB event: " + logEvent + " " + valueToSum + " " + Graph.Describe(parameters));
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            Debug.Log("FB purchase: " + logPurchase + " " + currency + " " + Graph.Describe(parameters));
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(permissions, callback);
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(permissions, callback);
        }

        static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            var granted = new List<string>();
            if (AccessToken.CurrentAccessToken != null) granted.AddRange(AccessToken.CurrentAccessToken.Permissions);
            // Every requested permission is granted here, whereas the real SDK asks the user, who
            // can decline some.
            if (permissions != null) granted.AddRange(permissions.Except(granted));
            AccessToken.CurrentAccessToken = new AccessToken { UserId = Graph.MeId(), Permissions = granted };
            Debug.Log("FB logged in as " + AccessToken.CurrentAccessToken.UserId);
            if (callback != null) callback(new Result(new Dictionary<string, object> { { "user_id", AccessToken.CurrentAccessToken.UserId }, { "granted_permissions", granted } }, null));
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            Result result;
            if (!IsLoggedIn) result = Result.Fail("User is not logged in");
            else
            {
                string error;
                var answer = Graph.Answer(query, method, formData, out error);
                result = error == null ? new Result(answer, null) : Result.Fail(error);
            }
            if (callback != null) callback(result);
        }

        public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<string> to, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            var answer = Graph.Request(message, to, data, title);
            Debug.Log("FB app request " + answer["request"] + " to " + string.Join(",", to ?? new string[0]));
            if (callback != null) callback(new Result(answer, null));
        }

        public static class Mobile
        {
            public static ShareDialogMode ShareDialogMode { get; set; }

            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
            {
                Debug.Log("FB app invite " + appLinkUrl);
                if (callback != null) callback(new Result(new Dictionary<string, object> { { "did_complete", true } }, null));
            }
        }
    }
}
