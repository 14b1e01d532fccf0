using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get { return default; } }
        public Transform transform { get { return default; } }
        public T GetComponent<T>() { return default; }
        public T[] GetComponentsInChildren<T>() { return default; }
    }
}
