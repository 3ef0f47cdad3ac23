/*
 * Static hub for UI resources, layers and repelling. The host plugs in the load, unload and cancel
 * delegates; UIBase calls LoadUI, UnloadUI and RemoveUILoadHandle through this class and registers
 * its per-frame callback on UpdateBeat. CreateLayer fills the EUILayer-to-UILayer map, which the
 * repel, force-hide and layer-hide methods then walk. Each panel's EUIRepelType flags choose
 * between acting on its own layer and acting on every other valid layer. The class also keeps one
 * queue linker entry per queue group and raises the panel show and close events.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// UI基本配置-负责UI资源的加载、图层与互斥逻辑
/// </summary>
public class UIBaseConfiger
{

    /// <summary>
    /// Shared per-frame event: each UIBase that needs updating adds its selfUpdate here, and the
    /// float argument is used as deltaTime.
    /// </summary>
    public static MEvent<float> UpdateBeat { get; private set; } = MEvent<float>.Create();
    /// <summary>
    /// string:assetKey,Type:请求类型,Action<UnityEngine.Object>:回调
    /// </summary>
    public static Func<string, Type, Action<UnityEngine.Object>, int> AssetLoader;
    /// <summary>
    /// Receives each prefab released by UIBase.destroyPrefab.
    /// </summary>
    public static Action<UnityEngine.Object> AssetDisposer;
    /// <summary>
    /// Receives a load handle that UIBase cancels before its load has finished.
    /// </summary>
    public static Action<int> AssetLoadHandleRemover;
    /// <summary>
    /// Without a loader, the callback runs synchronously with null and 0 is returned, so UIBase
    /// logs a load failure and is left with no pending handle. The loader's returned handle is
    /// stored by UIBase, which treats 0 as "no load pending".
    /// </summary>
    internal static int LoadUI(string assetPath, Action<UnityEngine.Object> callBack)
    {
        if (AssetLoader == null)
        {
            if (callBack != null)
            {
                callBack(null);
            }
            return 0;
        }
        return AssetLoader(assetPath, typeof(GameObject), callBack);

    }
    internal static void UnloadUI(UnityEngine.Object obj)
    {
        if (AssetDisposer != null)
        {
            AssetDisposer(obj);
        }
    }
    internal static void RemoveUILoadHandle(int handle)
    {
        if (AssetLoadHandleRemover != null)
        {
            AssetLoadHandleRemover(handle);
        }
    }
    #region 图层部分
    /// <summary>
    /// Created by the first CreateLayer call. GetUILayer, SetLayerHide and the repel loops all read
    /// it without a null check, so at least one layer must be created before any of them run.
    /// </summary>
    static Dictionary<EUILayer, UILayer> mDicUILayer;
    /// <summary>
    /// 创建UI层
    /// </summary>
    /// <param name="canvas">画布</param>
    /// <param name="Layer">图层</param>
    public static void CreateLayer(Canvas canvas, EUILayer Layer)
    {
        if (mDicUILayer == null)
        {
            mDicUILayer = new Dictionary<EUILayer, UILayer>();
        }
        else if (mDicUILayer.ContainsKey(Layer))
        {
            Debug.LogError(string.Format("UI层级:{0}已存在，不能重复创建~！", Layer));
            return;
        }
        mDicUILayer.Add(Layer, new UILayer(canvas, Layer));
    }
    internal static UILayer GetUILayer(EUILayer layer)
    {
        UILayer info;
        if (mDicUILayer.TryGetValue(layer, out info))
        {
            return info;
        }
        return null;
    }
    /// <summary>
    /// 整体隐藏某图层
    /// </summary>
    /// <param name="layer"></param>
    public static void SetLayerHide(EUILayer layer, bool hide)
    {
        UILayer uiLayer;
        if (mDicUILayer.TryGetValue(layer, out uiLayer))
        {
            if (hide)
            {
                uiLayer.transform.localPosition = new Vector3(0, 0, -9999);
            }
            else
            {
                uiLayer.transform.localPosition = Vector3.zero;
            }
        }
    }
    #endregion 
    #region RepelLogic
    /// <summary>
    /// Each flag is tested on its own, so several can combine. The Layer variants act only on the
    /// panel's own layer and skip the panel itself; the All variants act on every other layer
    /// except Invalid. Example: HideLayer with CloseAll hides the receiving peers in the panel's
    /// own layer and closes the receiving panels in every other layer.
    /// </summary>
    internal static void RepelOtherUI(UIPanel reqPanel)
    {
        if(reqPanel.eUILayer == EUILayer.Invalid || reqPanel.eUIRepelType == EUIRepelType.None)
        {
            return;
        }
        UILayer fromLayer = GetUILayer(reqPanel.eUILayer);
        if(fromLayer != null)
        {
            if ((reqPanel.eUIRepelType & EUIRepelType.CloseLayer) == EUIRepelType.CloseLayer)
            {
                fromLayer.RepelClose(true, reqPanel.instanceID);
            }
            if ((reqPanel.eUIRepelType & EUIRepelType.HideLayer) == EUIRepelType.HideLayer)
            {
                fromLayer.RepelHide(true, reqPanel.instanceID);
            }
            if ((reqPanel.eUIRepelType & EUIRepelType.CustomLayer) == EUIRepelType.CustomLayer)
            {
                fromLayer.RepelCustom(true, reqPanel.instanceID, reqPanel.customRepelGroupId);
            }
        }
        bool closeAll = (reqPanel.eUIRepelType & EUIRepelType.CloseAll) == EUIRepelType.CloseAll;
        bool hideAll = (reqPanel.eUIRepelType & EUIRepelType.HideAll) == EUIRepelType.HideAll;
        bool customAll = (reqPanel.eUIRepelType & EUIRepelType.CustomAll) == EUIRepelType.CustomAll;
        if (closeAll || hideAll || customAll)
        {
            foreach (KeyValuePair<EUILayer, UILayer> item in mDicUILayer)
            {
                UILayer toLayer = item.Value;
                if (toLayer.LayerId != EUILayer.Invalid && toLayer.LayerId != reqPanel.eUILayer)
                {
                    if (closeAll)
                    {
                        toLayer.RepelClose(false, reqPanel.instanceID);
                    }
                    if (hideAll)
                    {
                        toLayer.RepelHide(false, reqPanel.instanceID);
                    }
                    if (customAll)
                    {
                        toLayer.RepelCustom(false, reqPanel.instanceID, reqPanel.customRepelGroupId);
                    }
                }
            }
        }
    }
    /// <summary>
    /// There is no undo for the close flags, since closed panels are gone. OpenIndex is passed so
    /// that only panels opened before the requester are shown again.
    /// </summary>
    internal static void CancelRepelOtherUI(UIPanel reqPanel)
    {
        if (reqPanel.eUILayer == EUILayer.Invalid || reqPanel.eUIRepelType == EUIRepelType.None)
        {
            return;
        }
        UILayer fromLayer = GetUILayer(reqPanel.eUILayer);
        if (fromLayer != null)
        {
            if ((reqPanel.eUIRepelType & EUIRepelType.HideLayer) == EUIRepelType.HideLayer)
            {
                fromLayer.CancelRepelHide(true, reqPanel.instanceID, reqPanel.OpenIndex);
            }
            if ((reqPanel.eUIRepelType & EUIRepelType.CustomLayer) == EUIRepelType.CustomLayer)
            {
                fromLayer.CancelRepelCustom(true, reqPanel.instanceID, reqPanel.customRepelGroupId, reqPanel.OpenIndex);
            }
        }
        bool hideAll = (reqPanel.eUIRepelType & EUIRepelType.HideAll) == EUIRepelType.HideAll;
        bool customAll = (reqPanel.eUIRepelType & EUIRepelType.CustomAll) == EUIRepelType.CustomAll;
        if (hideAll || customAll)
        {
            foreach (KeyValuePair<EUILayer, UILayer> item in mDicUILayer)
            {
                UILayer toLayer = item.Value;
                if (toLayer.LayerId != EUILayer.Invalid && toLayer.LayerId != reqPanel.eUILayer)
                {
                    if (hideAll)
                    {
                        toLayer.CancelRepelHide(false, reqPanel.instanceID, reqPanel.OpenIndex);
                    }
                    if (customAll)
                    {
                        toLayer.CancelRepelCustom(false, reqPanel.instanceID, reqPanel.customRepelGroupId, reqPanel.OpenIndex);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 强制隐藏UI层级不低于当前UI层级且CanvasOrder不小于当前CanvasOrder的UI
    /// </summary>
    /// <param name="fromPanel"></param>
    public static void ForceHideUpperUI(UIPanel fromPanel)
    {
        foreach (KeyValuePair<EUILayer, UILayer> item in mDicUILayer)
        {
            if (item.Key >= fromPanel.eUILayer)
            {
                item.Value.ForceRepelHide(fromPanel.BeginOrder);
            }
        }
    }
    public static void CancelForceHideUpperUI(UIPanel fromPanel)
    {
        foreach (KeyValuePair<EUILayer, UILayer> item in mDicUILayer)
        {
            if (item.Key >= fromPanel.eUILayer)
            {
                item.Value.CancelForceRepelHide(fromPanel.BeginOrder);
            }
        }
    }
    #endregion
    #region UIQueueLinker
    /// <summary>
    /// One linker entry per eUIQueueGroup value; the first panel's linker is stored for the group,
    /// and later ones are appended after it.
    /// </summary>
    static Dictionary<int, UIQueueLinker> mDicUIQueueLinker = new Dictionary<int, UIQueueLinker>();
    internal static UIQueueLinker GetLinker(UIPanel uipanel)
    {
        UIQueueLinker linker = UIQueueLinker.Get(uipanel);
        UIQueueLinker preLinker = null;
        mDicUIQueueLinker.TryGetValue(uipanel.eUIQueueGroup, out preLinker);
        if (preLinker != null)
        {
            preLinker.AddLinkerAtLast(linker);
        }
        else
        {
            mDicUIQueueLinker[uipanel.eUIQueueGroup] = linker;
        }
        return linker;
    }
    /// <summary>
    /// Stores whatever Delete returns as the group's entry, then destroys the removed linker.
    /// </summary>
    internal static UIQueueLinker DeleteLinker(int groupId, UIQueueLinker linker)
    {
        UIQueueLinker nextLinker = linker.Delete();
        mDicUIQueueLinker[groupId] = nextLinker;
        linker.Destroy();
        return nextLinker;
    }
    #endregion

    #region callUIPanelOnShow

    /// <summary>
    /// Raised by the internal callUIPanelOnShow, so subscribers see each panel at the point where
    /// that call is made.
    /// </summary>
    public static event Action<UIPanel> UIPanelOnShowEvent;
    internal static void callUIPanelOnShow(UIPanel panel)
    {
        if (UIPanelOnShowEvent != null)
        {
            UIPanelOnShowEvent(panel);
        }
    }
    public static event Action<UIPanel> UIPanelOnCloseEvent;
    internal static void callUIPanelOnClose(UIPanel panel)
    {
        if (UIPanelOnCloseEvent != null)
        {
            UIPanelOnCloseEvent(panel);
        }
    }
    #endregion
}
