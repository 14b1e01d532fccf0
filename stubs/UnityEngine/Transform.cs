using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Transform parent { get; set; }
        public Vector3 position { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; }
        public Quaternion rotation { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 right { get { return default; } }
        public Vector3 up { get { return default; } }
        public Vector3 forward { get { return default; } }
        public int childCount { get { return default; } }
        public Transform Find(string n) { return default; }
        public Transform GetChild(int index) { return default; }
        public void Rotate(Vector3 axis, float angle) { }
    }
}
