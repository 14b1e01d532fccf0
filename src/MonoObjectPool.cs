/*
 * Pools copies of a template component and hands them out by name. Get returns the copy already
 * held under that name; otherwise it reuses a stacked inactive copy or clones the template under
 * the template's parent, then activates it. ReStore deactivates a copy, stacks it and drops its
 * name. The template itself is deactivated in the constructor and is never handed out.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonoObjectPool<T> where T : MonoBehaviour
{
    public MonoObjectPool(T t)
    {
        m_Objects = new Stack<T>();
        inUse = new Dictionary<string, T>();
        templete = t;
        // Clones copy this inactive state, so each copy stays hidden until Get activates it.
        templete.gameObject.SetActive(false);
    }
    //对象池
    private Stack<T> m_Objects;
    private T templete;
    private Dictionary<string, T> inUse;

    private T create()
    {
        //创建
        T t = GameObject.Instantiate(templete);
        t.transform.parent = templete.transform.parent;
        // Each clone is reset to unit scale and zero local position under the template's parent.
        t.transform.localScale = Vector3.one;
        t.transform.localPosition = Vector3.zero;
        return t;
    }

    private T Find(string name)
    {
        if (inUse.ContainsKey(name))
        {
            return inUse[name];
        }
        return null;
    }

    public T Get(string name)
    {
        T t = Find(name);
        if (t != null)
        {
            return t;
        }
        if (m_Objects.Count > 0)
        {
            t = m_Objects.Pop();
        }
        else
        {
            t = create();
        }
        inUse.Add(name, t);
        t.gameObject.SetActive(true);
        return t;
    }

    public void ReStore(T t)
    {
        t.gameObject.SetActive(false);
        m_Objects.Push(t);
        // Scans for the name that holds this copy; breaking right after Remove stops the loop
        // before the changed dictionary is enumerated again.
        foreach (KeyValuePair<string, T> pair in inUse)
        {
            if (pair.Value == t)
            {
                inUse.Remove(pair.Key);
                break;
            }
        }
    }
}
