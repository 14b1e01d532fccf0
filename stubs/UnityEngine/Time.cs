using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return default; } }
        public static float deltaTime { get { return default; } }
        public static float timeScale { get; set; }
    }
}
