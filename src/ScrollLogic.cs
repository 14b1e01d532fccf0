using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class ScrollLogic : MonoBehaviour
{
    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData) { }
    public void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData) { }
    public void BeginDrag(UnityEngine.EventSystems.PointerEventData eventData) { }
    public void DoDrag(UnityEngine.EventSystems.PointerEventData eventData) { }
    public void EndDrag(UnityEngine.EventSystems.PointerEventData eventData) { }
}
