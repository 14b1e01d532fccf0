using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return default; } }
        public Vector2 normalized { get { return default; } }
        public float magnitude { get { return default; } }
        public static Vector2 operator *(Vector2 a, float d) { return default; }
    }
}
