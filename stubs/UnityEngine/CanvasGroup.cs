// Stand-in for Unity's CanvasGroup: keeps its alpha.
namespace UnityEngine;

public sealed class CanvasGroup : Behaviour
{
    [SerializeField] float m_Alpha = 1f;

    public float alpha { get => m_Alpha; set => m_Alpha = value; }
}
