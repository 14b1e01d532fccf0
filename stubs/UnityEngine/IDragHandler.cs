// Stand-in for Unity's IDragHandler.
namespace UnityEngine.EventSystems;

public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
