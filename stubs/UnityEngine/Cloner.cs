// Stand-in engine internals (not Unity's API): Instantiate's copy of a hierarchy, its serialized fields remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine;

internal static class Cloner
{
    internal static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
    {
        var src = original as GameObject ?? (original as Component)?.gameObject;
        if ((object)src == null) return original.Copy();
        var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
        GameObject root;
        Engine.suspend++;
        try
        {
            root = Tree(src, map);
            foreach (var p in map)
                if (p.Key is Component)
                    foreach (var f in Serial.Fields(p.Key.GetType())) f.SetValue(p.Value, Map(f.GetValue(p.Key), f.FieldType, map));
            root.name = src.name + "(Clone)";
            if (parent != null) root.transform.SetParent(parent, false);
            if (place)
            {
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
        }
        finally { Engine.suspend--; }
        Engine.Refresh(root);
        return map[original];
    }

    static GameObject Tree(GameObject src, Dictionary<Object, Object> map)
    {
        var go = new GameObject(src.name) { m_Active = src.m_Active };
        map[src] = go;
        foreach (var c in src.components) map[c] = go.AddComponent(c.GetType());
        foreach (var t in src.transform.children) Tree(t.gameObject, map).transform.SetParent(go.transform, false);
        return go;
    }

    static object Map(object v, Type t, Dictionary<Object, Object> map)
    {
        if (v == null) return Serial.Default(t);
        if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
        if (v is UnityEventBase e) return e.Clone(x => (object)x != null && map.TryGetValue(x, out var mx) ? mx : x);
        if (v is string || t.IsValueType) return v;
        if (v is IList items)
        {
            var list = Serial.NewList(t);
            foreach (var x in items) list.Add(Map(x, Serial.Element(t), map));
            return Serial.Collection(t, list);
        }
        var copy = Serial.New(t);
        foreach (var f in Serial.Fields(t)) f.SetValue(copy, Map(f.GetValue(v), f.FieldType, map));
        return copy;
    }
}
