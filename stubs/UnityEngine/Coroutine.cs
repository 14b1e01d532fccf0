// Stand-in for Unity's Coroutine: a running IEnumerator, resumed by the engine after Update each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class Coroutine : YieldInstruction
{
    internal readonly MonoBehaviour owner;
    internal bool done;
    readonly Stack<IEnumerator> stack = new();
    object wait;
    int frame;
    float until;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine)
    {
        this.owner = owner;
        stack.Push(routine);
    }

    internal void Resume()
    {
        if (done) return;
        if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return; }
        if (Time.frameCount <= frame) return;
        if (wait is WaitForSeconds ? Time.time < until : wait is Coroutine c ? !c.done : wait is AsyncOperation a ? !a.isDone : wait is WWW w && !w.isDone) return;
        Step();
    }

    internal void Step()
    {
        while (stack.Count > 0)
        {
            var e = stack.Peek();
            try
            {
                if (!e.MoveNext()) { stack.Pop(); continue; }
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
                break;
            }
            wait = e.Current;
            frame = Time.frameCount;
            if (wait is IEnumerator inner) { stack.Push(inner); continue; }
            if (wait is WaitForSeconds s) until = Time.time + s.seconds;
            return;
        }
        done = true;
    }
}
