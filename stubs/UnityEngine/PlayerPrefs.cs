using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue) { return default; }
        public static void SetInt(string key, int value) { }
        public static string GetString(string key, string defaultValue) { return default; }
        public static void SetString(string key, string value) { }
        public static void Save() { }
    }
}
