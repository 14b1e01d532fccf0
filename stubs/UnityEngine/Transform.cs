// Stand-in for Unity's Transform: parent and children, local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    [SerializeField] Vector3 m_LocalPosition;
    [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
    [SerializeField] Vector3 m_LocalScale = Vector3.one;
    Transform m_Parent;
    internal readonly List<Transform> children = new();

    public Transform parent { get => m_Parent; set => SetParent(value); }
    public Transform root => m_Parent == null ? this : m_Parent.root;
    public int childCount => children.Count;
    public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
    public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
    public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
    public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

    public Vector3 position
    {
        get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
        set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
    }

    public Quaternion rotation
    {
        get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
        set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
    }

    public Vector3 right => rotation * Vector3.right;
    public Vector3 up => rotation * Vector3.up;
    public Vector3 forward => rotation * Vector3.forward;

    public Vector3 TransformPoint(Vector3 position)
    {
        var p = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, position);
        return m_Parent == null ? p : m_Parent.TransformPoint(p);
    }

    public Vector3 InverseTransformPoint(Vector3 position)
    {
        var p = Quaternion.Inverse(m_LocalRotation) * ((m_Parent == null ? position : m_Parent.InverseTransformPoint(position)) - m_LocalPosition);
        return Vector3.Scale(p, Inverse(m_LocalScale));
    }

    static Vector3 Inverse(Vector3 s) => new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);

    public void SetParent(Transform p) => SetParent(p, true);

    public void SetParent(Transform p, bool worldPositionStays)
    {
        if (ReferenceEquals(p, m_Parent)) return;
        Vector3 pos = position, scale = lossyScale;
        Quaternion rot = rotation;
        if ((object)m_Parent != null) m_Parent.children.Remove(this);
        m_Parent = p;
        if ((object)p != null) p.children.Add(this);
        if (worldPositionStays)
        {
            position = pos;
            rotation = rot;
            m_LocalScale = p == null ? scale : Vector3.Scale(scale, Inverse(p.lossyScale));
        }
        Engine.Refresh(gameObject);
    }

    public Transform Find(string n)
    {
        var t = this;
        foreach (var part in n.Split('/'))
        {
            t = t.children.Find(c => c.name == part);
            if ((object)t == null) return null;
        }
        return t;
    }

    /// <summary>
    /// An index out of range throws ArgumentOutOfRangeException here, where Unity throws a
    /// UnityException.
    /// </summary>
    public Transform GetChild(int index) => children[index];

    public void Rotate(Vector3 axis, float angle) => m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);

    /// <summary>
    /// Walks a copy, so children reparented during the loop are still visited; Unity's enumerator
    /// reads the live child list by index.
    /// </summary>
    public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
}
