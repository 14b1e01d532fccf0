/*
 * Relays pointer and drag events from this UI element to ScrollLogic, so dragging here drives the
 * same scroll handling. Pointer-up is forwarded with null instead of the event data.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ScrollBtn : MonoBehaviour, IPointerDownHandler,  IPointerUpHandler,  IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public ScrollLogic logic;
    public void OnPointerUp(PointerEventData eventData)
    {
        logic.OnPointerUp(null);
    }

    public void OnDrag(PointerEventData eventData)
    {
        logic.DoDrag(eventData);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        logic.BeginDrag(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        logic.EndDrag(eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        logic.OnPointerDown(eventData);
    }
}
