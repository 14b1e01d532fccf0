// Stand-in for Unity's GameObject: components (always a RectTransform), active state, Find among live objects.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal bool m_Active = true, asset, keep, dying;

    public GameObject(string name)
    {
        this.name = name;
        asset = Engine.buildingAsset;
        // Always a RectTransform in this stub; a new GameObject in Unity gets a plain Transform.
        transform = new RectTransform();
        Attach(transform);
        if (!asset) Engine.objects.Add(this);
    }

    public Transform transform { get; private set; }
    public GameObject gameObject => this;
    public bool activeSelf => m_Active;
    public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (m_Active == value) return;
        m_Active = value;
        Engine.Refresh(this);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type componentType)
    {
        if (typeof(Transform).IsAssignableFrom(componentType)) return transform;
        var c = (Component)Activator.CreateInstance(componentType, true);
        Attach(c);
        if (c is MonoBehaviour mb) Engine.Refresh(mb);
        return c;
    }

    void Attach(Component c)
    {
        c.gameObject = this;
        components.Add(c);
    }

    public T GetComponent<T>()
    {
        foreach (var c in components) if (c is T t) return t;
        return default(T);
    }

    public Component GetComponent(Type type)
    {
        foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
        return null;
    }

    public T[] GetComponents<T>()
    {
        var list = new List<T>();
        foreach (var c in components) if (c is T t) list.Add(t);
        return list.ToArray();
    }

    public T GetComponentInChildren<T>(bool includeInactive = false)
    {
        var all = GetComponentsInChildren<T>(includeInactive);
        return all.Length > 0 ? all[0] : default(T);
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        var list = new List<T>();
        Collect(list, includeInactive);
        return list.ToArray();
    }

    void Collect<T>(List<T> list, bool includeInactive)
    {
        if (!includeInactive && !activeInHierarchy) return;
        foreach (var c in components) if (c is T t) list.Add(t);
        foreach (var child in transform.children) child.gameObject.Collect(list, includeInactive);
    }

    public static GameObject Find(string name)
    {
        // Only whole names match here; Unity also reads a name containing '/' as a path down the
        // hierarchy.
        foreach (var go in Engine.objects) if (go.name == name && go.activeInHierarchy) return go;
        return null;
    }
}
