using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity { get { return default; } }
        public static Quaternion Euler(float x, float y, float z) { return default; }
        public static Quaternion Euler(Vector3 euler) { return default; }
        public static Quaternion AngleAxis(float angle, Vector3 axis) { return default; }
    }
}
