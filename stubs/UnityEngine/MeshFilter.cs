// Stand-in for Unity's MeshFilter: keeps its mesh.
namespace UnityEngine;

public sealed class MeshFilter : Component
{
    [SerializeField] Mesh m_Mesh;

    public Mesh mesh { get => m_Mesh; set => m_Mesh = value; }
}
