// Stand-in for the rest of the engine that the scripts call (see ../../README.md): the log,
// the platform and browser, PlayerPrefs kept in one plain file, URL escaping, and the types
// that are only compiled (the immediate-mode GUI is used by one method that nothing calls).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>The player's log: standard error.</summary>
        public static void Log(object message) => System.Console.Error.WriteLine(message);

        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, WindowsPlayer, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;

        /// <summary>Prints the address that a browser would open.</summary>
        public static void OpenURL(string url) => System.Console.WriteLine("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        internal static string file = Path.Combine(Path.GetTempPath(), "playerprefs.txt");

        /// <summary>One "key=value" a line, read from the file at first use.</summary>
        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        internal static void Use(string path)
        {
            file = path;
            values = null;
        }

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString();
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static void SetString(string key, string value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
    }

    public class WWW
    {
        public static string EscapeURL(string s) => EscapeURL(s, System.Text.Encoding.UTF8);
        public static string EscapeURL(string s, System.Text.Encoding e) => System.Web.HttpUtility.UrlEncode(s, e);
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type type) { }
    }

    public class Sprite : Object { }

    public class Canvas : Behaviour { }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) => value;
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static bool Button(string text, GUIStyle style) => false;
        public static void Label(string text, GUIStyle style) { }
        public static float HorizontalSlider(float value, float leftValue, float rightValue) => value;
    }
}
