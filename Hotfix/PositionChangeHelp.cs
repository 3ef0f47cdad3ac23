using System;
using UnityEngine;

/// <summary>
/// Watches its object's world position and calls back once a frame when it has moved.
/// </summary>
public class PositionChangeHelp : MonoBehaviour
{
    private Action<PositionChangeHelp> onChange;
    private Vector3 lastPosition;

    /// <summary>
    /// Adds the watcher to the object (or reuses its own); notifyNow calls back at once as well.
    /// </summary>
    public static PositionChangeHelp Get(GameObject obj, bool notifyNow, Action<PositionChangeHelp> onChange)
    {
        var helper = obj.GetComponent<PositionChangeHelp>();
        if (helper == null)
        {
            helper = obj.AddComponent<PositionChangeHelp>();
        }
        helper.onChange = onChange;
        helper.lastPosition = obj.transform.position;
        if (notifyNow)
        {
            onChange?.Invoke(helper);
        }
        return helper;
    }

    private void LateUpdate()
    {
        var position = transform.position;
        if (position != lastPosition)
        {
            lastPosition = position;
            onChange?.Invoke(this);
        }
    }

    private void OnDestroy()
    {
        onChange = null;
    }
}
