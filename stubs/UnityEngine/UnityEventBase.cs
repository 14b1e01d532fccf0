// Stand-in for Unity's UnityEventBase: persistent calls (target and method name, set in a view) and runtime listeners.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events;

public abstract class UnityEventBase
{
    internal readonly List<(Object target, string method)> calls = new();
    internal readonly List<Delegate> listeners = new();

    internal void InvokeCalls()
    {
        foreach (var (target, method) in calls.ToArray())
            if (target) Engine.Method(target.GetType(), method).Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    internal UnityEventBase Clone(Func<Object, Object> map)
    {
        var e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
        foreach (var (target, method) in calls) e.calls.Add((map(target), method));
        return e;
    }
}
