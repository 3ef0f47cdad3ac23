using System;
using UnityEngine;

/// <summary>
/// Passes the mouse presses and releases on its object's collider to the callbacks added, with the
/// object.
/// </summary>
public class MEvent3DTrigger : MonoBehaviour
{
    private Action<GameObject> onMouseDownCallBack;
    private Action<GameObject> onMouseUpCallBack;

    public void AddMouseDownCallBack(Action<GameObject> callBack)
    {
        onMouseDownCallBack += callBack;
    }

    public void AddMouseUpCallBack(Action<GameObject> callBack)
    {
        onMouseUpCallBack += callBack;
    }

    private void OnMouseDown()
    {
        onMouseDownCallBack?.Invoke(gameObject);
    }

    private void OnMouseUp()
    {
        onMouseUpCallBack?.Invoke(gameObject);
    }
}
