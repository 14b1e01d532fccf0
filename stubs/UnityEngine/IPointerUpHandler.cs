// Stand-in for Unity's IPointerUpHandler.
namespace UnityEngine.EventSystems;

public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
