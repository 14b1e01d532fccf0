// Stand-in for Unity's MonoBehaviour: scripts; lifecycle methods by name, coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return default; }
        public void Invoke(string methodName, float time) { }
    }
}
