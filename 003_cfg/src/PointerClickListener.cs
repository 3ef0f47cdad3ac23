using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands the pointer events of its GameObject (click, enter, drag) to the callbacks a component sets
/// (Com_Item, Com_PetHead); an unset callback ignores its event.
/// </summary>
public class PointerClickListener : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Action<GameObject, PointerEventData> onClick;
    public Action<GameObject, PointerEventData> onEnter;
    public Action<GameObject, PointerEventData> onBeginDrag;
    public Action<GameObject, PointerEventData> onDrag;
    public Action<GameObject, PointerEventData> onEndDrag;

    public void OnPointerClick(PointerEventData eventData) => onClick?.Invoke(gameObject, eventData);
    public void OnPointerEnter(PointerEventData eventData) => onEnter?.Invoke(gameObject, eventData);
    public void OnBeginDrag(PointerEventData eventData) => onBeginDrag?.Invoke(gameObject, eventData);
    public void OnDrag(PointerEventData eventData) => onDrag?.Invoke(gameObject, eventData);
    public void OnEndDrag(PointerEventData eventData) => onEndDrag?.Invoke(gameObject, eventData);
}
