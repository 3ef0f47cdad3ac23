/*
 * Wraps one layer Canvas, forcing overrideSorting on it, and keeps its panels in opening order,
 * each on a contiguous range of sorting orders above the canvas's own order. curOrder is the last
 * order handed out, so a new panel starts at curOrder + 1. Removing or repelling panels renumbers
 * the panels that follow. The repel methods walk the list and close, hide or custom-repel each
 * panel whose receive flags contain the matching bit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// UILayer用于管理层级用于，对层级资源进行引用防止被销毁，与内核层级绑定，内核层级销毁它也会被销毁
/// </summary>
internal class UILayer
{
    Canvas canvas;
    /// <summary>
    /// 画布
    /// </summary>
    internal GameObject gameObject { get; private set; }
    internal Transform transform { get; private set; }
    RectTransform _rectTransform;
    EUILayer _layerId;
    /// <summary>
    /// canvasOrder is the canvas's own sorting order and the base for renumbering; curOrder is the
    /// last order used by any panel.
    /// </summary>
    int canvasOrder;
    int curOrder;
    List<UIPanel> childList = new List<UIPanel>();
    internal UILayer(Canvas canvas, EUILayer Layer)
    {
        this.canvas = canvas;
        gameObject = canvas.gameObject;
        transform = canvas.transform;
        _rectTransform = transform as RectTransform;
        if (!canvas.overrideSorting)
        {
            canvas.overrideSorting = true;
        }
        canvasOrder = canvas.sortingOrder;
        curOrder = canvasOrder;
        _layerId = Layer;
    }
    internal Canvas Canvas
    {
        get
        {
            return canvas;
        }
    }
    internal EUILayer LayerId
    {
        get
        {
            return _layerId;
        }
    }
    /// <summary>
    /// Renumbers every panel after the given one, starting just above its EndOrder. SetOrder's
    /// return value is taken as the last order that panel now occupies. Example: if the child ends
    /// at 12, the next panel starts at 13. If the child is not in the list, nothing changes.
    /// </summary>
    internal void RefreshOrder(UIPanel child)
    {
        bool startRefresh = false;
        foreach (UIPanel item in childList)
        {
            if(!startRefresh)
            {
                if(item == child)
                {
                    startRefresh = true;
                    curOrder = item.EndOrder;
                }
            }
            else
            {
                curOrder++;
                curOrder = item.SetOrder(curOrder);
            }
        }
    }
    /// <summary>
    /// A panel already in the list is ignored. In the Invalid layer panels are parented but get no
    /// sorting order. Example: canvas order 10 with an empty list gives the first panel
    /// SetOrder(11).
    /// </summary>
    internal void AddChild(UIPanel child)
    {
        if(childList.IndexOf(child) < 0)
        {
            childList.Add(child);
            child.SetParent(transform);
            if(_layerId != EUILayer.Invalid)
            {
                curOrder = child.SetOrder(curOrder + 1);
            }
        }
    }
    /// <summary>
    /// In a sorted layer the panels after the removed one are pulled down to start at its
    /// BeginOrder. Example: if the removed panel began at 15, the next one is reassigned from 15.
    /// i-- keeps the loop on the element that shifted into the removed slot.
    /// </summary>
    internal void ReoveChild(UIPanel child)
    {
        if(_layerId == EUILayer.Invalid)
        {
            for(int i = 0;i<childList.Count;i++)
            {
                if(childList[i] == child)
                {
                    childList.RemoveAt(i);
                    return;
                }
            }
        }
        else
        {
            bool findChild = false;
            int endOrder = child.BeginOrder - 1;
            for (int i = 0; i < childList.Count; i++)
            {
                if (!findChild)
                {
                    if (childList[i] == child)
                    {
                        childList.RemoveAt(i);
                        findChild = true;
                        i--;
                    }
                }
                else
                {
                    endOrder ++;
                    endOrder = childList[i].SetOrder(endOrder);
                }
            }
            curOrder = endOrder;
        }
    }
    /// <summary>
    /// Matching panels are taken out of the list before their Close runs. Renumbering then starts
    /// at the first removed index, above canvasOrder if that index is 0, or else above the previous
    /// panel's EndOrder. Example: canvas 10 with panels at 11, 12 and 13, where the middle one is
    /// closed, leaves the third panel restarting at 13.
    /// </summary>
    internal void RepelClose(bool fromSameLayer,int reqInstanceId)
    {
        EUIRepelType eUIRepelType = fromSameLayer? EUIRepelType.CloseLayer : EUIRepelType.CloseAll;
        int firstDelIdx = int.MaxValue;
        for (int i = 0; i < childList.Count; i++)
        {
            UIPanel item = childList[i];
            if (!fromSameLayer || item.instanceID != reqInstanceId)
            {
                if ((item.eUIReceiveRepelType & eUIRepelType) == eUIRepelType)
                {
                    if (i < firstDelIdx)
                    {
                        firstDelIdx = i;
                    }
                    childList.RemoveAt(i);
                    i--;
                    item.Close();
                }
            }
        }
        if(firstDelIdx < childList.Count)
        {
            curOrder = firstDelIdx == 0? canvasOrder : childList[firstDelIdx - 1].EndOrder;
            for (int i = firstDelIdx; i < childList.Count; i++)
            {
                curOrder = childList[i].SetOrder(curOrder + 1);
            }
        }
    }
    /// <summary>
    /// The panel's receive flags must contain the exact variant bit: HideLayer for a same-layer
    /// request, HideAll for one from another layer.
    /// </summary>
    internal void RepelHide(bool fromSameLayer, int reqInstanceId)
    {
        EUIRepelType eUIRepelType = fromSameLayer ? EUIRepelType.HideLayer : EUIRepelType.HideAll;
        for (int i = 0; i < childList.Count; i++)
        {
            UIPanel item = childList[i];
            if (!fromSameLayer || item.instanceID != reqInstanceId)
            {
                if ((item.eUIReceiveRepelType & eUIRepelType) == eUIRepelType)
                {
                    item.SetRepelHide(true);
                }
            }
        }
    }
    /// <summary>
    /// Only panels with a lower OpenIndex than the requester are shown again; panels opened after
    /// it are left as they are.
    /// </summary>
    internal void CancelRepelHide(bool fromSameLayer, int reqInstanceId,ulong reqOpenIndex)
    {
        EUIRepelType eUIRepelType = fromSameLayer ? EUIRepelType.HideLayer : EUIRepelType.HideAll;
        for (int i = 0; i < childList.Count; i++)
        {
            UIPanel item = childList[i];
            if (!fromSameLayer || item.instanceID != reqInstanceId)
            {
                if (item.OpenIndex < reqOpenIndex&& (item.eUIReceiveRepelType & eUIRepelType) == eUIRepelType)
                {
                    item.SetRepelHide(false);
                }
            }
        }
    }
    /// <summary>
    /// Uses the repel counter rather than a flag, so nested force-hides stack and a panel stays
    /// hidden until each increment is undone.
    /// </summary>
    internal void ForceRepelHide(int beginCanvasOrder)
    {
        for (int i = 0; i < childList.Count; i++)
        {
            UIPanel item = childList[i];
            if (item.BeginOrder >= beginCanvasOrder)
            {
                item.repelHideCount++;
            }
        }
    }
    internal void CancelForceRepelHide(int beginCanvasOrder)
    {
        for (int i = 0; i < childList.Count; i++)
        {
            UIPanel item = childList[i];
            if (item.BeginOrder >= beginCanvasOrder)
            {
                item.repelHideCount--;
            }
        }
    }
    internal void RepelCustom(bool fromSameLayer, int reqInstanceId,int groupId)
    {
        EUIRepelType eUIRepelType = fromSameLayer ? EUIRepelType.CustomLayer : EUIRepelType.CustomAll;
        for (int i = 0; i < childList.Count; i++)
        {
            UIPanel item = childList[i];
            if (!fromSameLayer || item.instanceID != reqInstanceId)
            {
                // A panel matches when its group bits are a subset of the request's. Example:
                // panel 0b0101 matches a request of 0b0111 but not one of 0b0011, and a panel with
                // group 0 matches any request.
                if((item.customRepelGroupId & groupId) == item.customRepelGroupId && (item.eUIReceiveRepelType & eUIRepelType) == eUIRepelType)
                {
                    item.SetRepelCustom(true);
                }
            }
        }
    }
    internal void CancelRepelCustom(bool fromSameLayer, int reqInstanceId, int groupId, ulong reqOpenIndex)
    {
        EUIRepelType eUIRepelType = fromSameLayer ? EUIRepelType.CustomLayer : EUIRepelType.CustomAll;
        for (int i = 0; i < childList.Count; i++)
        {
            UIPanel item = childList[i];
            if (!fromSameLayer || item.instanceID != reqInstanceId)
            {
                if (item.OpenIndex < reqOpenIndex && (item.customRepelGroupId & groupId) == item.customRepelGroupId && (item.eUIReceiveRepelType & eUIRepelType) == eUIRepelType)
                {
                    item.SetRepelCustom(false);
                }
            }
        }
    }
}
