using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { }
        public static Color white { get { return default; } }
        public static Color red { get { return default; } }
        public static Color magenta { get { return default; } }
    }
}
