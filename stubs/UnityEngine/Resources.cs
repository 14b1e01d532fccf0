// Stand-in for Unity's Resources: views (Resources/<path>.json, built once into assets) and text assets.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public static class Resources
{
    static readonly Dictionary<string, GameObject> views = new();

    public static T Load<T>(string path) where T : Object
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
        if (typeof(T) == typeof(TextAsset))
        {
            // Only .json and .txt load as text here, while Unity also accepts .bytes, .xml, .csv
            // and more.
            foreach (var ext in new[] { ".json", ".txt" })
                if (File.Exists(file + ext)) return new TextAsset(File.ReadAllText(file + ext)) { name = Path.GetFileName(path) } as T;
            return null;
        }
        if (typeof(T) != typeof(GameObject) && !typeof(Component).IsAssignableFrom(typeof(T))) return null;
        if (!views.TryGetValue(path, out var view))
        {
            if (!File.Exists(file + ".json")) return null;
            views[path] = view = ViewLoader.Build(file + ".json", path);
        }
        return view as T ?? view.GetComponent<T>();
    }
}
