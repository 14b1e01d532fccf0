// Stand-in for Unity's PlayerPrefs: kept in <GAME_PREFS_DIR, else the user's data folder/zombie3d>/playerprefs.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
    static Dictionary<string, string> prefs;
    static string folder;

    static string Folder
    {
        get
        {
            var dir = Environment.GetEnvironmentVariable("GAME_PREFS_DIR");
            return string.IsNullOrEmpty(dir) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zombie3d") : dir;
        }
    }

    static Dictionary<string, string> Prefs
    {
        get
        {
            var dir = Folder;
            if (prefs != null && dir == folder) return prefs;
            folder = dir;
            var file = Path.Combine(dir, "playerprefs.json");
            prefs = new Dictionary<string, string>();
            if (File.Exists(file))
            {
                prefs = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
                Debug.Log("PlayerPrefs: " + prefs.Count + " keys read from " + file);
            }
            return prefs;
        }
    }

    static string Get(string key, char kind) => Prefs.TryGetValue(key, out var v) && v[0] == kind ? v.Substring(2) : null;
    static void Set(string key, char kind, string value) => Prefs[key] = kind + ":" + value;

    public static int GetInt(string key, int defaultValue = 0) { var v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
    public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
    public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
    public static void SetString(string key, string value) => Set(key, 's', value);
    public static bool HasKey(string key) => Prefs.ContainsKey(key);

    /// <summary>
    /// Only this call writes the file; Unity also saves preferences by itself when the application
    /// quits.
    /// </summary>
    public static void Save()
    {
        var p = Prefs;
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "playerprefs.json"), JsonSerializer.Serialize(p));
    }
}
