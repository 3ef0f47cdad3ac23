using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Click listeners on a UI object: Get adds the trigger once per object, and a pointer click calls
/// every listener with the object.
/// </summary>
public class UIEventTrigger : MonoBehaviour, IPointerClickHandler
{
    private Action<GameObject> onClick;

    public static UIEventTrigger Get(GameObject go)
    {
        var trigger = go.GetComponent<UIEventTrigger>();
        if (trigger == null)
        {
            trigger = go.AddComponent<UIEventTrigger>();
        }
        return trigger;
    }

    public void AddClickListener(Action<GameObject> listener)
    {
        onClick -= listener;
        onClick += listener;
    }

    public void RemoveClickListener(Action<GameObject> listener)
    {
        onClick -= listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        onClick?.Invoke(gameObject);
    }

    private void OnDestroy()
    {
        onClick = null;
    }
}
