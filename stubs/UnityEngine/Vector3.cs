using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return default; } }
        public static Vector3 one { get { return default; } }
        public static Vector3 up { get { return default; } }
        public static Vector3 back { get { return default; } }
        public float magnitude { get { return default; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return default; }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return default; }
        public static Vector3 operator *(Vector3 a, float d) { return default; }
        public static implicit operator Vector3(Vector2 v) { return default; }
    }
}
