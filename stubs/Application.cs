// Stand-in for Unity's Application, Screen, Time, PlayerPrefs, Resources and Input: the level and
// platform of the engine stand-in, OpenURL shown on the text screen (nothing is opened), Quit, the
// system language from the current UI culture, PlayerPrefs kept in a file (setting PLAYERPREFS),
// Resources from the assets that the start registers, and the keys, buttons and touches that the
// driver (Engine.Press/Hold/Release/Touch) feeds in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public enum SystemLanguage { English, Portuguese, Unknown }

    public static class Application
    {
        public static RuntimePlatform platform => Engine.platform;
        /// <summary>
        /// Only three languages exist here, and every culture other than Portuguese gives English,
        /// where Unity reports the device's own language (Spanish, French and so on) or Unknown.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "pt" ? SystemLanguage.Portuguese : SystemLanguage.English;
        public static string loadedLevelName => Engine.level;
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        public static void OpenURL(string url) => Engine.urls.Add(url);
        public static void Quit() => Engine.Quit();
    }

    public static class Screen
    {
        public static int width => Engine.width;
        public static int height => Engine.height;
    }

    public static class Time
    {
        public static float deltaTime => Engine.deltaTime;
        public static float time => Engine.gameTime;
        public static float realtimeSinceStartup => Engine.realTime;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.LoadAsset(path);
        public static Object Load(string path, Type systemTypeInstance)
        {
            var asset = Engine.LoadAsset(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> data = new Dictionary<string, object>();

        /// <summary>Reads the file that Engine.prefsFile names (empty when it does not exist).</summary>
        public static void Reload()
        {
            data = new Dictionary<string, object>();
            if (!File.Exists(Engine.prefsFile)) return;
            foreach (var line in File.ReadAllLines(Engine.prefsFile))
            {
                var part = line.Split('\t');
                if (part.Length != 3) continue;
                string key = Unescape(part[1]), value = Unescape(part[2]);
                data[key] = part[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture) : (object)value;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => data[key] = value;
        public static void SetString(string key, string value) => data[key] = value;
        public static bool HasKey(string key) => data.ContainsKey(key);
        public static void DeleteKey(string key) => data.Remove(key);

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in data)
                sb.Append(kv.Value is int ? "i" : "s").Append('\t').Append(Escape(kv.Key)).Append('\t')
                  .Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
            File.WriteAllText(Engine.prefsFile, sb.ToString());
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
                if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
                else sb.Append(s[i]);
            return sb.ToString();
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly List<(string key, int kind)> queue = new List<(string, int)>();
        static readonly List<string> pressed = new List<string>();
        static Touch[] current = new Touch[0];
        internal static readonly List<Touch> nextTouches = new List<Touch>();
        internal static List<Vector2> clicks = new List<Vector2>(), nextClicks = new List<Vector2>();

        /// <summary>The InputManager settings: button name to key name.</summary>
        public static readonly Dictionary<string, string> buttons = new Dictionary<string, string>();

        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); queue.Clear(); pressed.Clear(); nextTouches.Clear();
            clicks.Clear(); nextClicks.Clear(); current = new Touch[0];
        }

        /// <summary>kind 0: press (down, then up a frame later), 1: hold, 2: release.</summary>
        internal static void Queue(string key, int kind) => queue.Add((key, kind));

        internal static void Begin()
        {
            down.Clear();
            up.Clear();
            foreach (var k in pressed) if (held.Remove(k)) up.Add(k);
            pressed.Clear();
            foreach (var (key, kind) in queue)
                if (kind == 2) { if (held.Remove(key)) up.Add(key); }
                else
                {
                    if (held.Add(key)) down.Add(key);
                    if (kind == 0) pressed.Add(key);
                }
            queue.Clear();
            current = nextTouches.ToArray();
            nextTouches.Clear();
            clicks = nextClicks;
            nextClicks = new List<Vector2>();
            // Any key going down also clears Social.showing and is typed into an open
            // TouchScreenKeyboard; Unity's Input does neither, since on a device the system
            // keyboard takes its own typing.
            if (down.Count > 0) Social.showing = false;
            foreach (var k in down) TouchScreenKeyboard.Type(k);
        }

        /// <summary>
        /// A key name the stub does not know just gives false, and GetButtonDown or GetButtonUp
        /// give false for a button missing from buttons; Unity throws an ArgumentException for an
        /// unknown key name or a button that is not set up.
        /// </summary>
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);
        public static bool GetButtonDown(string name) => buttons.TryGetValue(name, out var k) && down.Contains(k);
        public static bool GetButtonUp(string name) => buttons.TryGetValue(name, out var k) && up.Contains(k);

        public static int touchCount => current.Length;
        public static Touch[] touches => (Touch[])current.Clone();
    }

    public enum TouchScreenKeyboardType { Default, NumberPad }

    /// <summary>The on-screen keyboard: keys typed while it is open go into its text; enter ends it.</summary>
    public class TouchScreenKeyboard
    {
        internal static TouchScreenKeyboard current;
        public string text;
        public bool done;

        /// <summary>
        /// The keyboard type is ignored, so a NumberPad keyboard still takes any one-character key
        /// name, where Unity's number pad offers only digits.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) =>
            current = new TouchScreenKeyboard { text = text };

        internal static void Type(string key)
        {
            if (current == null || current.done) return;
            if (key == "return" || key == "enter") current.done = true;
            else if (key == "backspace") { if (current.text.Length > 0) current.text = current.text.Substring(0, current.text.Length - 1); }
            else if (key.Length == 1) current.text += key;
        }
    }
}
