// Stand-in for Unity's PointerEventData: where a pointer is and how far it moved.
namespace UnityEngine.EventSystems;

public class PointerEventData : BaseEventData
{
    public Vector2 position { get; set; }
    public Vector2 delta { get; set; }
}
