using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public GameObject(string name) { }
        public T AddComponent<T>() where T : Component { return default; }
        public Transform transform { get { return default; } }
        public GameObject gameObject { get { return default; } }
        public void SetActive(bool value) { }
        public T GetComponent<T>() { return default; }
        public T[] GetComponents<T>() { return default; }
        public T GetComponentInChildren<T>() { return default; }
        public T[] GetComponentsInChildren<T>() { return default; }
        public static GameObject Find(string name) { return default; }
    }
}
