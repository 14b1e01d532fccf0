// Stand-in for Unity's Mesh: keeps its vertices.
namespace UnityEngine;

public sealed class Mesh : Object
{
    public Vector3[] vertices { get; set; } = new Vector3[0];
}
