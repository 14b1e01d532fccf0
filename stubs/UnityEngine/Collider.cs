// Stand-in for Unity's Collider: keeps whether it is enabled; there is no physics.
namespace UnityEngine;

public class Collider : Component
{
    [SerializeField] bool m_Enabled = true;

    public bool enabled { get => m_Enabled; set => m_Enabled = value; }
}
