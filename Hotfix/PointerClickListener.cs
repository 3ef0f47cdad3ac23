using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands the pointer events of its GameObject (click, double click, enter, drag) to the callbacks a
/// component sets (Com_Item, Com_PetHead); an unset callback ignores its event. The second click of
/// a double click (clickCount 2) raises onClick and then onDoubleClick.
/// </summary>
public class PointerClickListener : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Action<GameObject> onClick;
    public Action<GameObject> onDoubleClick;
    public Action<GameObject, PointerEventData> onEnter;
    public Action<GameObject, PointerEventData> onBeginDrag;
    public Action<GameObject, PointerEventData> onDrag;
    public Action<GameObject, PointerEventData> onEndDrag;

    public void OnPointerClick(PointerEventData eventData)
    {
        onClick?.Invoke(gameObject);
        if (eventData.clickCount == 2) onDoubleClick?.Invoke(gameObject);
    }
    public void OnPointerEnter(PointerEventData eventData) => onEnter?.Invoke(gameObject, eventData);
    public void OnBeginDrag(PointerEventData eventData) => onBeginDrag?.Invoke(gameObject, eventData);
    public void OnDrag(PointerEventData eventData) => onDrag?.Invoke(gameObject, eventData);
    public void OnEndDrag(PointerEventData eventData) => onEndDrag?.Invoke(gameObject, eventData);
}
