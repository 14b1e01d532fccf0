using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Scrolls its content by the drag on one of its ScrollBtns.
/// </summary>
public class ScrollLogic : MonoBehaviour
{
    public RectTransform content;

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public void BeginDrag(PointerEventData eventData)
    {
    }

    public void DoDrag(PointerEventData eventData)
    {
        content.anchoredPosition = content.anchoredPosition + eventData.delta;
    }

    public void EndDrag(PointerEventData eventData)
    {
    }
}
