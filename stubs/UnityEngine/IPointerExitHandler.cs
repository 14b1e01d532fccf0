// Stand-in for Unity's IPointerExitHandler.
namespace UnityEngine.EventSystems;

public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
