// Stand-in for Unity's engine API: Resources and TextAsset (text from the output's Resources folder, blank objects otherwise).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {
public class TextAsset : Object {
    public byte[] bytes { get; internal set; }
    public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
}

public static class Resources {
    internal static Dictionary<string, Object> sCache = new Dictionary<string, Object>();
    static readonly string[] sExtensions = { ".txt", ".xml", ".json", ".bytes" };

    public static Object Load(string path, Type systemTypeInstance) {
        string key = systemTypeInstance.FullName + "|" + path;
        Object o;
        if (sCache.TryGetValue(key, out o) && o) return o;
        o = LoadNew(path, systemTypeInstance);
        if (o != null) sCache[key] = o;
        return o;
    }
    static Object LoadNew(string path, Type type) {
        if (type == typeof(Object) || type == typeof(TextAsset)) {
            foreach (string ext in sExtensions) {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
            }
            if (type == typeof(TextAsset)) return null;
        }
        // A missing file still gives an object here: a blank GameObject named after the path's
        // last part, or a new instance of any other type. Unity gives null for a missing asset.
        if (type == typeof(Object)) {
            GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
            go.mBlank = true;
            return go;
        }
        Object asset = (Object)Activator.CreateInstance(type, true);
        asset.name = path;
        return asset;
    }
}
}
