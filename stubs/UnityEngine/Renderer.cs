// Stand-in for Unity's Renderer: keeps its sorting order; nothing is drawn.
namespace UnityEngine;

public class Renderer : Component
{
    [SerializeField] int m_SortingOrder;

    public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
}
