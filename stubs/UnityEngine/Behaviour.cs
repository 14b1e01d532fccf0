// Stand-in for Unity's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine;

public class Behaviour : Component
{
    [SerializeField] bool m_Enabled = true;

    public bool enabled
    {
        get => m_Enabled;
        set
        {
            if (m_Enabled == value) return;
            m_Enabled = value;
            if (this is MonoBehaviour mb && (object)gameObject != null) Engine.Refresh(mb);
        }
    }
}
