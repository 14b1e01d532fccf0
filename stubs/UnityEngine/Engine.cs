// Stand-in engine internals (not Unity's API): live objects, lifecycle calls by method name, frames, destroys.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

internal static class Engine
{
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<Coroutine> coroutines = new();
    internal static readonly List<(MonoBehaviour mb, string name, float due)> invokes = new();
    internal static readonly List<(Object obj, float due)> doomed = new();
    internal static bool buildingAsset;
    internal static int suspend;
    static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new();

    internal static MethodInfo Method(Type type, string name, Type arg = null)
    {
        if (methods.TryGetValue((type, name, arg), out var m)) return m;
        var args = arg == null ? Type.EmptyTypes : new[] { arg };
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (var t = type; m == null && t != null; t = t.BaseType) m = t.GetMethod(name, flags, null, args, null);
        return methods[(type, name, arg)] = m;
    }

    internal static void Call(Object target, string name, object arg = null)
    {
        var m = Method(target.GetType(), name, arg?.GetType());
        if (m == null) return;
        try { m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null); }
        catch (Exception e) { Debug.LogException(e); }
    }

    internal static void Refresh(GameObject go)
    {
        if (suspend > 0 || go.asset) return;
        foreach (var c in go.components.ToArray()) if (c is MonoBehaviour mb) Refresh(mb);
        foreach (var t in go.transform.children.ToArray()) Refresh(t.gameObject);
    }

    internal static void Refresh(MonoBehaviour mb)
    {
        var go = mb.gameObject;
        if (suspend > 0 || go.asset || mb.destroyed) return;
        if (!mb.awoken && go.activeInHierarchy)
        {
            mb.awoken = true;
            Call(mb, "Awake");
        }
        bool on = !mb.destroyed && mb.enabled && go.activeInHierarchy;
        if (on == mb.live) return;
        mb.live = on;
        Call(mb, on ? "OnEnable" : "OnDisable");
    }

    internal static List<MonoBehaviour> Behaviours()
    {
        var list = new List<MonoBehaviour>();
        foreach (var go in objects) foreach (var c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
        return list;
    }

    internal static void Frame(float delta)
    {
        Time.Advance(delta);
        Input.BeginFrame();
        foreach (var mb in Behaviours())
        {
            if (!mb.live || mb.started) continue;
            mb.started = true;
            Call(mb, "Start");
        }
        foreach (var mb in Behaviours()) if (mb.live && mb.started) Call(mb, "Update");
        foreach (var co in coroutines.ToArray()) co.Resume();
        coroutines.RemoveAll(c => c.done);
        foreach (var inv in invokes.ToArray()) if (inv.due <= Time.time && invokes.Remove(inv) && inv.mb) Call(inv.mb, inv.name);
        foreach (var mb in Behaviours()) if (mb.live && mb.started) Call(mb, "LateUpdate");
        foreach (var d in doomed.ToArray()) if (d.due <= Time.time && doomed.Remove(d)) DestroyNow(d.obj);
        Application.EndFrame();
        Input.EndFrame();
    }

    internal static void DestroyNow(Object obj)
    {
        if (!obj) return;
        if (obj is GameObject go)
        {
            if (go.dying) return;
            if (go.asset && !buildingAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            var all = go.GetComponentsInChildren<Transform>(true);
            var mbs = go.GetComponentsInChildren<MonoBehaviour>(true);
            foreach (var t in all) t.gameObject.dying = true;
            foreach (var mb in mbs) if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
            foreach (var mb in mbs) if (mb.awoken) Call(mb, "OnDestroy");
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (var t in all)
            {
                objects.Remove(t.gameObject);
                t.gameObject.destroyed = true;
                foreach (var c in t.gameObject.components) c.destroyed = true;
            }
        }
        else if (obj is Component c)
        {
            // Destroying a Transform is silently ignored here, whereas Unity logs an error.
            if (c is Transform) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                if (mb.awoken) { mb.awoken = false; Call(mb, "OnDestroy"); }
            }
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }
        else obj.destroyed = true;
    }
}
