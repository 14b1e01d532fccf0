// Stand-in for Unity's RectTransform: anchoredPosition is the local x/y (centred anchors and pivot), sizeDelta is kept.
namespace UnityEngine;

public sealed class RectTransform : Transform
{
    [SerializeField] Vector2 m_SizeDelta;

    public Vector2 anchoredPosition
    {
        get => new Vector2(localPosition.x, localPosition.y);
        set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
    }

    public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }
}
