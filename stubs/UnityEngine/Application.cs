using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static void Quit() { }
        public static void LoadLevel(string name) { }
        public static AsyncOperation LoadLevelAsync(string levelName) { return default; }
        public static int loadedLevel { get { return default; } }
        public static string loadedLevelName { get { return default; } }
    }
}
