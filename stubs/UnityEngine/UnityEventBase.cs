// Stand-in for Unity's UnityEventBase: persistent calls (target, method name and an optional argument, set in a view) and runtime listeners.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events;

public abstract class UnityEventBase
{
    internal readonly List<(Object target, string method, object arg)> calls = new();
    internal readonly List<Delegate> listeners = new();

    internal void InvokeCalls()
    {
        foreach (var (target, method, arg) in calls.ToArray())
            if (target) Engine.Method(target.GetType(), method, arg?.GetType()).Invoke(target, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
    }

    internal UnityEventBase Clone(Func<Object, Object> map)
    {
        var e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
        foreach (var (target, method, arg) in calls) e.calls.Add((map(target), method, arg is Object o ? map(o) : arg));
        return e;
    }
}
