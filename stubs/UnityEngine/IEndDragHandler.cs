// Stand-in for Unity's IEndDragHandler.
namespace UnityEngine.EventSystems;

public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
