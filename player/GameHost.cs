// The start's host: plays Unity's part for the game in src/ (data folder, scenes, frames, typed commands).
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace GamePlayer
{
    /// <summary>
    /// Stands in for Unity's player loop: the constructor prepares the data folder and hooks, Start
    /// loads scene 0, Wait runs frames, and Execute runs typed commands whose targets Split, Show
    /// and Active resolve by reflection.
    /// </summary>
    public class GameHost
    {
        /// <summary>
        /// Every frame the host runs advances this fixed step of 1/30 s, so one second of Wait is
        /// 30 frames.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        public string DataPath { get; }

        public GameHost(string dataPath)
        {
            DataPath = Path.GetFullPath(dataPath);
            Directory.CreateDirectory(DataPath);
            EngineHost.Reset();
            EngineHost.DataPath = DataPath;
            SqliteSetup.EnsureDatabase(Path.Combine(DataPath, GameConstan.dataName), Path.Combine(AppContext.BaseDirectory, "DataCSC_11.sql"));
            EngineHost.SceneBuilder = Scenes.Build;
            EngineHost.ResourceLoader = Scenes.LoadPrefab;
            // VelnefenFile saves with BinaryFormatter, which Unity's runtime allows and .NET only behind this switch.
            AppContext.SetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", true);
        }

        public void Start()
        {
            // Scene 0 is loaded, then one frame runs before any command can be typed.
            SceneManager.LoadScene(0);
            EngineHost.Frame(FrameTime);
        }

        public void Wait(float seconds)
        {
            // Frames are rounded to the nearest whole count: 0.5 s runs 15 frames, 0.01 s none,
            // and a negative time none.
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) EngineHost.Frame(FrameTime);
        }

        // Runs one typed command; returns what it prints, or null for `quit`.
        public string Execute(string line)
        {
            // Runs of spaces give no empty words, so "tap  X" reads as "tap X"; a blank line
            // returns an empty string, never null, so only quit ends a session.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "";
            try
            {
                switch (words[0])
                {
                    case "quit": return null;
                    case "scene": return "scene " + SceneManager.GetActiveScene().buildIndex + ": " + string.Join(", ", Roots().Select(g => g.name));
                    // Numbers parse with the invariant culture, so "0.5" reads the same in any
                    // locale; a missing argument throws, which the catch below turns into an error
                    // line.
                    case "wait": Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)); return "";
                    case "tap": return Tap(words[1], words.Skip(2).ToArray());
                    case "show": return words[1] + " = " + Format(Show(words[1]));
                    case "hold": return Hold(words[1], words.Length > 2 ? float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture) : 1f);
                    default: return "error: unknown command " + words[0];
                }
            }
            catch (TargetInvocationException e) { return "error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message; }
            catch (Exception e) { return "error: " + e.Message; }
        }

        public static GameObject[] Roots() =>
            EngineHost.LiveObjects.OfType<GameObject>().Where(g => g.transform.parent == null && !g.name.StartsWith("[")).ToArray();

        public string Tap(string target, params string[] args)
        {
            var (type, path) = Split(target);
            string name = path.Last();
            // `tap Type.member[.member...].Method`: the method of the object at that path, as `show` walks it.
            object owner = path.Length > 1 ? Show(target.Substring(0, target.LastIndexOf('.'))) ?? throw new Exception("null before " + name + " in " + target) : null;
            if (owner != null) type = owner.GetType();
            // Only public methods whose parameter count equals the argument count qualify, and the
            // first such overload wins.
            var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null && args.Length == 0)
            {
                // `tap Type.buttonField`: press the button (or toggle, trigger) that field holds, as a finger would.
                var held = Show(target);
                // The click handler is taken from the held GameObject or from the held component's
                // object; any other value fails as not a button.
                var press = (held as GameObject)?.GetComponent<IPointerClickHandler>() ?? (held as Component)?.GetComponent<IPointerClickHandler>();
                (press ?? throw new Exception(target + " is not a button")).OnPointerClick(new PointerEventData(null));
                return "";
            }
            if (method == null) throw new Exception("no method " + target + " with " + args.Length + " arguments");
            // A static method gets no instance; otherwise the path's owner, or for a bare
            // Type.Method the live component Active finds.
            object self = method.IsStatic ? null : owner ?? Active(type, target);
            var pars = method.GetParameters();
            object result = method.Invoke(self, args.Select((a, i) => Convert(a, pars[i].ParameterType)).ToArray());
            return method.ReturnType == typeof(void) ? "" : Format(result);
        }

        // `hold Type.member [S]`: a finger on what that member holds (its pointer handlers, as Unity's event system calls them
        // all), held for S seconds of frames (1 by default), then lifted.
        public string Hold(string target, float seconds)
        {
            var held = Show(target);
            // Every component on the object that handles pointer-down gets the press, in
            // GetComponents order, all with the same event data.
            var finger = ((held as GameObject) ?? (held as Component)?.gameObject ?? throw new Exception(target + " is not an object")).GetComponents<IPointerDownHandler>();
            if (finger.Length == 0) throw new Exception(target + " can't be held");
            var data = new PointerEventData(null);
            foreach (var down in finger) down.OnPointerDown(data);
            Wait(seconds);
            // Only those same handlers that also implement IPointerUpHandler are lifted, after the
            // wait's frames have run.
            foreach (var up in finger.OfType<IPointerUpHandler>()) up.OnPointerUp(data);
            return "";
        }

        // `show Type.member[.member...]`: a static member, or the active component's, and on down the path.
        public object Show(string target)
        {
            var (type, path) = Split(target);
            object value = null;
            for (int i = 0; i < path.Length; i++)
            {
                const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
                // `.N` after a list: its item N, from 0 (`GameSetting.LstCustomerCreate.1`: the second customer come).
                if (value is IList list && int.TryParse(path[i], out int n)) { value = list[n]; type = value?.GetType() ?? type; continue; }
                // A field wins over a property of the same name; the lookup uses the previous
                // value's runtime type, so a subclass's members are found.
                MemberInfo member = (MemberInfo)type.GetField(path[i], all) ?? type.GetProperty(path[i], all) ?? throw new Exception("no member " + path[i] + " in " + target);
                bool isStatic = member is FieldInfo f ? f.IsStatic : ((PropertyInfo)member).GetMethod.IsStatic;
                // The first member, if not static, is read from the live component; later ones
                // from the previous value, and a null there stops the walk naming the member
                // before.
                object self = isStatic ? null : i == 0 ? Active(type, target) : value ?? throw new Exception(path[i - 1] + " is null in " + target);
                value = member is FieldInfo fi ? fi.GetValue(self) : ((PropertyInfo)member).GetValue(self);
                // On null the type stays as it was. Example: GamePlay.ListChairObj.1.TypePos reads
                // the active GamePlay's chairs, item 1, then that chair's TypePos.
                if (value != null) type = value.GetType();
            }
            return value;
        }

        // The live component of that type; `Type@Name.member` picks the one on the object named Name (one station of many).
        static Component Active(Type type, string target)
        {
            int at = target.IndexOf('@');
            string name = at < 0 ? null : target.Substring(at + 1).Split('.')[0];
            return (Component)UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault(o => name == null || ((Component)o).gameObject.name == name)
                ?? throw new Exception("no active " + type.Name + (name == null ? "" : " on " + name));
        }

        // Type (by name, or full name with its namespace) and the members after it.
        static (Type, string[]) Split(string target)
        {
            string[] parts = System.Text.RegularExpressions.Regex.Replace(target, "@[^.]*", "").Split('.');
            var types = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name is "Game" or "Stubs").SelectMany(a => a.GetTypes()).ToArray();
            // Longest prefix first, down to one word, so at least one member always follows: for
            // "A.B.C" it tries "A.B", then "A"; a namespaced full name matches FullName.
            for (int k = parts.Length - 1; k > 0; k--)
            {
                string typeName = string.Join(".", parts.Take(k));
                Type type = types.FirstOrDefault(t => t.FullName == typeName || t.Name == typeName);
                if (type != null) return (type, parts.Skip(k).ToArray());
            }
            throw new Exception("unknown type in " + target);
        }

        static object Convert(string text, Type type)
        {
            // Enum names parse ignoring case; a bool is true only for "1" or "true" in any case;
            // the rest go through ChangeType with the invariant culture.
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(bool)) return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            return System.Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Case order matters: a string is caught before IEnumerable so it isn't listed as chars, a
        /// Text shows its text, and a destroyed Unity object tests false and prints null.
        /// </summary>
        public static string Format(object value) => value switch
        {
            null => "null",
            string s => s,
            UnityEngine.UI.Text t => t ? t.text : "null",
            UnityEngine.Object o => o ? o.name : "null",
            IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
            IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
            _ => value.ToString()
        };
    }
}
