// Stand-in for Unity's MonoBehaviour: scripts; lifecycle methods by name, coroutines and Invoke.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    internal bool awoken, live, started;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        if (gameObject.asset || !gameObject.activeInHierarchy)
        {
            Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
            return null;
        }
        var co = new Coroutine(this, routine);
        Engine.coroutines.Add(co);
        co.Step();
        return co;
    }

    public void StopAllCoroutines() { foreach (var co in Engine.coroutines) if (co.owner == this) co.done = true; }

    /// <summary>
    /// A method name that doesn't exist is skipped silently; Unity logs an error.
    /// </summary>
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
}
