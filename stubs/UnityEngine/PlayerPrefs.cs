// Stand-in for Unity's engine API: PlayerPrefs, kept in playerprefs.txt in persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
public static class PlayerPrefs {
    static Dictionary<string, object> sValues = new Dictionary<string, object>();
    static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

    internal static void Load() {
        sValues.Clear();
        if (!File.Exists(FilePath)) return;
        foreach (string line in File.ReadAllLines(FilePath)) {
            string[] p = line.Split('\t');
            if (p.Length != 3) continue;
            string v = Unescape(p[2]);
            sValues[Unescape(p[1])] = p[0] == "i" ? (object)int.Parse(v, CultureInfo.InvariantCulture) : v;
        }
    }
    static void Save() {
        var sb = new StringBuilder();
        foreach (var kv in sValues) {
            string t = kv.Value is int ? "i" : "s";
            sb.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t')
              .Append(Escape(System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
        }
        File.WriteAllText(FilePath, sb.ToString());
    }
    static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
    static string Unescape(string s) {
        var sb = new StringBuilder();
        for (int i = 0; i < s.Length; i++) {
            char c = s[i];
            if (c == '\\' && i + 1 < s.Length) {
                c = s[++i];
                c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
            }
            sb.Append(c);
        }
        return sb.ToString();
    }
    /// <summary>
    /// Each set rewrites the whole playerprefs.txt at once, while Unity keeps changes in memory
    /// until PlayerPrefs.Save or a normal quit writes them.
    /// </summary>
    static void Set(string key, object value) { sValues[key] = value; Save(); }
    static T Get<T>(string key, T defaultValue) {
        object v;
        return sValues.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
    }
    public static void SetInt(string key, int value) { Set(key, value); }
    public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
    public static void SetString(string key, string value) { Set(key, value); }
    public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
}
}
