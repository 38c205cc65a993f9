// Stand-in for Unity's UnityEngine runtime statics: Time, Application, Screen, SystemInfo, Input, Debug, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11, tvOS = 31 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// All three paths give the same directory here, unlike Unity, where the data, persistent
        /// and streaming assets paths are separate folders.
        /// </summary>
        public static string dataPath { get { return EngineHost.DataPath; } }
        public static string persistentDataPath { get { return EngineHost.DataPath; } }
        public static string streamingAssetsPath { get { return EngineHost.DataPath; } }
        /// <summary>
        /// Always Android in this stub, whatever the host, while Unity reports the platform the
        /// player runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string version { get; set; } = "1.0";
        public static string identifier { get { return "com.restaurant.game"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability
        {
            get { return Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
        public static void OpenURL(string url) { EngineHost.Log("OpenURL " + url); }
        public static void Quit() { EngineHost.Log("Quit"); }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "stand-in-device-0001"; } }
        public static string deviceModel { get { return "Stand-in Phone"; } }
        public static string deviceName { get { return "stand-in"; } }
        public static string operatingSystem { get { return "Android OS 10 / API-29"; } }
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        /// <summary>
        /// Position is always zero and there are never touches, unlike Unity's device input; only
        /// Press makes button 0 read as down.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        static int pressFrame = -1;
        // A tap on the screen (the player's `tap Input.Press`): the button reads as pressed during the next frame.
        public static void Press() { pressFrame = Time.frameCount + 1; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Time.frameCount == pressFrame; }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Log(message == null ? "Null" : message.ToString()); }
        public static void Log(object message, Object context) { Log(message); }
        /// <summary>
        /// Warnings and errors print as plain log lines and the context is ignored; Unity keeps
        /// each message's type and context.
        /// </summary>
        public static void LogWarning(object message) { Log(message); }
        public static void LogWarning(object message, Object context) { Log(message); }
        public static void LogError(object message) { Log(message); }
        public static void LogError(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogException(Exception exception) { EngineHost.Report(exception); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> prefs;

        static string FilePath { get { return Path.Combine(EngineHost.DataPath ?? ".", "prefs.json"); } }
        static Dictionary<string, JsonElement> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, JsonElement>();
                try
                {
                    if (File.Exists(FilePath))
                        prefs = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? prefs;
                }
                catch (Exception e) { EngineHost.Log("PlayerPrefs: " + e.Message); }
                return prefs;
            }
        }
        internal static void Drop() { prefs = null; }

        static void Put(string key, JsonElement value)
        {
            Prefs[key] = value;
            // Each set writes the file at once, unlike Unity, which writes PlayerPrefs to disk on
            // Save or on quit.
            Save();
        }
        static bool IsFloat(JsonElement v) { var t = v.GetRawText(); return t.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0; }
        public static void Save()
        {
            if (prefs == null) return;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
            }
            catch (Exception e) { EngineHost.Log("PlayerPrefs: " + e.Message); }
        }

        public static void SetInt(string key, int value) { Put(key, JsonSerializer.SerializeToElement(value)); }
        public static void SetFloat(string key, float value)
        {
            var text = float.IsFinite(value) ? value.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : "0";
            if (text.IndexOfAny(new[] { '.', 'E' }) < 0) text += ".0";
            Put(key, JsonDocument.Parse(text).RootElement.Clone());
        }
        public static void SetString(string key, string value) { Put(key, JsonSerializer.SerializeToElement(value ?? "")); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Prefs.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && !IsFloat(v) && v.TryGetInt32(out var i) ? i : defaultValue;
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            return Prefs.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && IsFloat(v) ? v.GetSingle() : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Prefs.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }
}
