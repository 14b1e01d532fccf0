using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Scrolls its content sideways while the player drags one of its ScrollBtns.
/// </summary>
public class ScrollLogic : MonoBehaviour
{
    public RectTransform content;

    protected bool isDragging;

    public void OnPointerDown(PointerEventData eventData)
    {
        isDragging = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDragging = false;
    }

    public void BeginDrag(PointerEventData eventData)
    {
        isDragging = true;
    }

    public void DoDrag(PointerEventData eventData)
    {
        if (!isDragging)
        {
            return;
        }
        content.anchoredPosition = content.anchoredPosition + new Vector2(eventData.delta.x, 0);
    }

    public void EndDrag(PointerEventData eventData)
    {
        isDragging = false;
    }
}
