/*
 * One clickable row in a scrolling destination list, showing a name label and, for navigation
 * entries, an icon. It is filled either from a navigation entry through SetData or from a warp
 * config through SetTransferData. InitGeneralObjects binds the label and icon, then OnInit hooks
 * the row's button. On click, the row hands its stored entry to whichever callback was set.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_MapName : IUIGeneral
{
    #region ResPath
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/com_mapname.prefab";
    #endregion ResPath

    #region General Alloc

    public ReferenceCollector collector;

    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;

    #endregion

    private CustomButton m_Button;
    private Action<NavigationInfoOfMap> m_Callback;
    private NavigationInfoOfMap m_Config;

    void OnInit()
    {
        // The click component is taken from the collector's own GameObject, not from the reference
        // map, so that object must carry a CustomButton.
        this.m_Button = this.collector.gameObject.GetComponent<CustomButton>();
        this.m_Button.onClick.AddListener(this.OnClickBtn);
    }

    void OnClear()
    {
        this.m_Button = null;
        this.m_Callback = null;
    }

    #region General Methods
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] references = collector.ReferenceMap;
        m_Img_Icon = references[0] as Image;
        m_Txt_Name = references[1] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
    }
    #endregion General Methods


    public void SetData(NavigationInfoOfMap config, Action<NavigationInfoOfMap> _callback)
    {
        this.m_Config = config;
        this.m_Callback = _callback;
        (m_Img_Icon).LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/worldmap/m{0}.png", config.Type));
        m_Txt_Name.text = config.Name;
    }

    /// <summary>
    /// A row of the teleport list: the destination's name; a click hands the destination back.
    /// </summary>
    public void SetTransferData(cfg.Other.UniversalWarpConfig config, Action<cfg.Other.UniversalWarpConfig> callback)
    {
        // Unlike SetData, this leaves the icon as it was.
        this.m_TransferConfig = config;
        this.m_TransferCallback = callback;
        m_Txt_Name.text = config.Name;
    }
    private cfg.Other.UniversalWarpConfig m_TransferConfig;
    private Action<cfg.Other.UniversalWarpConfig> m_TransferCallback;

    private void OnClickBtn()
    {
        // Each callback runs only if it was set. A row filled only through SetData therefore never
        // calls the transfer callback, and the reverse also holds.
        this.m_Callback?.Invoke(this.m_Config);
        this.m_TransferCallback?.Invoke(this.m_TransferConfig);
    }
}
