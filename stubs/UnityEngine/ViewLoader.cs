// Stand-in engine internals (not Unity's API): builds a view (Resources/<path>.json) into a GameObject asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine;

internal sealed class ViewLoader
{
    static readonly string[] keys = { "name", "active", "components", "children" };
    static Dictionary<string, Type> types;
    GameObject root;
    Transform here;
    string where = "";

    internal static GameObject Build(string file, string path)
    {
        var view = new ViewLoader();
        bool was = Engine.buildingAsset;
        Engine.buildingAsset = true;
        try
        {
            var nodes = new List<(GameObject, JsonElement)>();
            using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                view.root = view.Create(doc.RootElement, null, Path.GetFileName(path), nodes);
                foreach (var (go, node) in nodes) view.Apply(go, node);
            }
            foreach (var mb in view.root.GetComponentsInChildren<MonoBehaviour>(true)) view.Complete(mb);
            return view.root;
        }
        catch (Exception e) { throw new InvalidOperationException("Resources/" + path + ".json at " + view.where + ": " + e.Message, e); }
        finally { Engine.buildingAsset = was; }
    }

    GameObject Create(JsonElement node, Transform parent, string name, List<(GameObject, JsonElement)> nodes)
    {
        foreach (var p in node.EnumerateObject()) if (Array.IndexOf(keys, p.Name) < 0) throw new InvalidOperationException("unknown key " + p.Name);
        var go = new GameObject(node.TryGetProperty("name", out var n) ? n.GetString() : name);
        if ((object)parent != null) go.transform.SetParent(parent, false);
        where = PathOf(go.transform);
        if (node.TryGetProperty("active", out var a)) go.m_Active = a.GetBoolean();
        if (node.TryGetProperty("components", out var cs))
            foreach (var c in cs.EnumerateObject()) go.AddComponent(Find(c.Name) ?? throw new InvalidOperationException("unknown component " + c.Name));
        nodes.Add((go, node));
        if (node.TryGetProperty("children", out var children))
            foreach (var child in children.EnumerateArray()) Create(child, go.transform, "GameObject", nodes);
        return go;
    }

    void Apply(GameObject go, JsonElement node)
    {
        if (!node.TryGetProperty("components", out var cs)) return;
        foreach (var c in cs.EnumerateObject())
        {
            here = go.transform;
            where = PathOf(here) + " " + c.Name;
            Serial.Fill(go.GetComponent(Find(c.Name)), c.Value, this);
        }
    }

    /// <summary>A game script's empty engine references get blank placeholders named after the field.</summary>
    void Complete(MonoBehaviour mb)
    {
        if (Serial.IsEngine(mb.GetType())) return;
        here = mb.transform;
        where = PathOf(here) + " " + mb.GetType().Name;
        foreach (var f in Serial.Fields(mb.GetType()))
        {
            if (f.GetValue(mb) != null) continue;
            var t = f.FieldType;
            bool blank = Serial.IsEngine(t) && typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
            // Unity leaves an unassigned reference null, but here a null engine-object field gets
            // a child object named after the field carrying that component, or a new asset of that
            // name, through Ref.
            f.SetValue(mb, blank ? Ref(f.Name, t, here) : Serial.Default(t));
        }
    }

    internal bool Handles(JsonElement e, Type t)
    {
        return typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t) || e.ValueKind == JsonValueKind.Number && (t.IsArray || Serial.IsList(t));
    }

    internal object Special(JsonElement e, Type t, string name)
    {
        if (e.ValueKind == JsonValueKind.Null) return null;
        if (typeof(UnityEventBase).IsAssignableFrom(t))
        {
            var ev = (UnityEventBase)Serial.New(t);
            if (e.ValueKind == JsonValueKind.Array) foreach (var s in e.EnumerateArray()) Persistent(ev, s.GetString());
            else Persistent(ev, e.GetString());
            return ev;
        }
        if (e.ValueKind != JsonValueKind.Number) return Ref(e.GetString(), t, root.transform);
        var list = Serial.NewList(t);
        for (int i = 0; i < e.GetInt32(); i++) list.Add(Ref(name + i, Serial.Element(t), here));
        return Serial.Collection(t, list);
    }

    /// <summary>"Path#Method", "Path#Method(3)" (an int) or "Path#Method(Other/Path)" (that object, as the parameter's type).</summary>
    void Persistent(UnityEventBase ev, string call)
    {
        int k = call.IndexOf('#'), p = call.IndexOf('(');
        if (k < 0) throw new InvalidOperationException("event call without #Method: " + call);
        string method = p < 0 ? call.Substring(k + 1) : call.Substring(k + 1, p - k - 1);
        string arg = p < 0 ? null : call.Substring(p + 1, call.Length - p - 2);
        object value = arg != null && int.TryParse(arg, out int n) ? n : null;
        foreach (var c in Node(call.Substring(0, k), root.transform).GetComponents<Component>())
        {
            var m = arg == null || value != null ? Engine.Method(c.GetType(), method, value?.GetType())
                : Array.Find(c.GetType().GetMethods(), x => x.Name == method && x.GetParameters().Length == 1 && typeof(Object).IsAssignableFrom(x.GetParameters()[0].ParameterType));
            if (m == null) continue;
            ev.calls.Add((c, method, value ?? (arg == null ? null : Ref(arg, m.GetParameters()[0].ParameterType, root.transform))));
            return;
        }
        throw new InvalidOperationException("no component with " + method + "() at " + call);
    }

    /// <summary>The object at path from a node (made blank if missing), its component of type t (added if missing), or a blank asset named path.</summary>
    object Ref(string path, Type t, Transform from)
    {
        if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))
        {
            var asset = (Object)Serial.New(t);
            asset.name = path;
            return asset;
        }
        var go = Node(path, from);
        if (t == typeof(GameObject)) return go;
        return go.GetComponent(t) ?? go.AddComponent(t);
    }

    static GameObject Node(string path, Transform t)
    {
        if (path != "")
            foreach (var part in path.Split('/'))
            {
                var child = t.Find(part);
                if ((object)child == null) (child = new GameObject(part).transform).SetParent(t, false);
                t = child;
            }
        return t.gameObject;
    }

    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    static Type Find(string name)
    {
        if (types != null && types.TryGetValue(name, out var found)) return found;
        foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            foreach (var r in a.GetReferencedAssemblies()) if (r.Name == "Game" || r.Name == "DOTween") Assembly.Load(r);
        types = new Dictionary<string, Type>();
        foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            if (a == typeof(Object).Assembly || Array.Exists(a.GetReferencedAssemblies(), r => r.Name == "UnityEngine"))
                foreach (var t in a.GetTypes()) if (typeof(Component).IsAssignableFrom(t) && !types.ContainsKey(t.Name)) types[t.Name] = t;
        types.TryGetValue(name, out found);
        return found;
    }
}
