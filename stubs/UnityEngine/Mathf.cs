using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = 3.14159274f;
        public const float Deg2Rad = PI / 180f;
        public static float Abs(float f) { return default; }
        public static int Abs(int value) { return default; }
        public static int Clamp(int value, int min, int max) { return default; }
        public static float Lerp(float a, float b, float t) { return default; }
        public static float Tan(float f) { return default; }
        public static float Atan(float f) { return default; }
        public static float Sign(float f) { return default; }
    }
}
