// Stand-in for Unity's Object: instance ids and names, Instantiate and Destroy; a destroyed object equals null.
using System.Collections.Generic;

namespace UnityEngine;

public class Object
{
    static int lastId;
    int id = ++lastId;
    string m_Name = "";
    internal bool destroyed;

    public string name
    {
        get => this is Component c && (object)c.gameObject != null ? c.gameObject.name : m_Name;
        set { if (this is Component c && (object)c.gameObject != null) c.gameObject.name = value; else m_Name = value; }
    }

    public int GetInstanceID() => id;
    public override int GetHashCode() => id;
    public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
    public override string ToString() => name + " (" + GetType().FullName + ")";

    static bool Alive(Object o) => (object)o != null && !o.destroyed;
    public static implicit operator bool(Object exists) => Alive(exists);
    public static bool operator ==(Object x, Object y) => (object)x == null || (object)y == null ? !Alive(x) && !Alive(y) : ReferenceEquals(x, y);
    public static bool operator !=(Object x, Object y) => !(x == y);

    internal Object Copy()
    {
        // This shallow copy shares reference fields with the original, unlike Unity, which copies
        // an object's serialized data.
        var o = (Object)MemberwiseClone();
        o.id = ++lastId;
        o.m_Name = m_Name + "(Clone)";
        return o;
    }

    public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, default, default);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, null, true, position, rotation);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, true, position, rotation);

    public static void Destroy(Object obj) => Destroy(obj, 0f);
    public static void Destroy(Object obj, float t) { if (obj) Engine.doomed.Add((obj, Time.time + t)); }
    public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

    public static void DontDestroyOnLoad(Object target)
    {
        var go = target as GameObject ?? (target as Component)?.gameObject;
        // Marks the root here; Unity warns and ignores an object that is not itself at the root.
        if (go) go.transform.root.gameObject.keep = true;
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        var all = FindObjectsOfType<T>();
        return all.Length > 0 ? all[0] : null;
    }

    public static T[] FindObjectsOfType<T>() where T : Object
    {
        var list = new List<T>();
        foreach (var go in Engine.objects)
        {
            if (!go.activeInHierarchy) continue;
            if (go is T g) list.Add(g);
            foreach (var c in go.components) if (c is T t) list.Add(t);
        }
        return list.ToArray();
    }
}
