// Stand-in for Google Play Games (GooglePlayGames, UnityEngine.Social, UnityEngine.SocialPlatforms): there is no platform, sign-in answers false.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        string userName { get; }
    }

    class LocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback) { Debug.Log("Social sign-in: no platform"); callback(false); }
        public bool authenticated { get { return false; } }
        public string userName { get { return ""; } }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform { }
}

namespace UnityEngine
{
    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser { get { return GooglePlayGames.PlayGamesPlatform.Instance.localUser; } }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames() { return this; }
            public Builder AddOauthScope(string scope) { return this; }
            public Builder RequestServerAuthCode(bool forceRefresh) { return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public UnityEngine.SocialPlatforms.ILocalUser localUser { get; } = new UnityEngine.SocialPlatforms.LocalUser();

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { }
        public static PlayGamesPlatform Activate() { return Instance; }
        public bool IsAuthenticated() { return false; }
        public string GetUserDisplayName() { return localUser.userName; }
    }
}
