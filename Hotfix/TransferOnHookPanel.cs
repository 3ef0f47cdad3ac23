/*
 * Two-column picker for on-hook rooms: maps on the left, rooms of the chosen map on the right.
 * Open must be called with the map list so m_InfoList is set for OnShow, which wires the callbacks
 * and lets RefreshLeft load the left grid and select map 0. Choosing a map reloads the right grid
 * with one cell per Cost entry of that map and resets the choice to room 0. The transfer button
 * sends the chosen map id and a one-based room number, then closes. Cell wrappers for both grids
 * are cached per GameObject instance id and cleared in OnDestroy.
 */
using cfg.Other;
using Framework;
using System.Collections.Generic;

using UnityEngine;

public class TransferOnHookPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/mapsidebarpanel/transferonhookpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public Com_PageToggle m_Com_PageToggle;
    public LoopGridScroll m_GRoll_LeftView;
    public TMPro.TextMeshProUGUI m_Txt_SelectName;
    public LoopGridScroll m_GRoll_RightView;
    public Com_TransferOnHookItem m_Com_TransferOnHookItem;
    public CustomButton m_Btn_Transfer;

    /// <summary>
    /// Set through Open; an empty list makes RefreshLeft's default selection of index 0 throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    List<UniversalWarpConfig> m_InfoList;
    Dictionary<int, Com_PageToggle> m_ToggleDic;
    Dictionary<int, Com_TransferOnHookItem> m_ItemDic;
    /// <summary>
    /// Index into m_InfoList of the chosen map; the right grid's cells read their data from that
    /// entry.
    /// </summary>
    int m_leftSelectIndex;
    /// <summary>
    /// Config Id of the chosen map, as sent on transfer.
    /// </summary>
    int m_selectId;
    /// <summary>
    /// Zero-based index of the chosen room, sent plus one on transfer.
    /// </summary>
    int m_selectIndex;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collectorObjCpt = collectorObj.GetComponent<ReferenceCollector>();
        if (collectorObjCpt != null)
        {
            this.InitGeneralObjects(collectorObjCpt);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        m_Btn_Bg = referenceMap[0] as CustomButton;
        m_Btn_Close = referenceMap[1] as CustomButton;
        m_Txt_Title = referenceMap[2] as TMPro.TextMeshProUGUI;
        m_Com_PageToggle = new Com_PageToggle();
        m_Com_PageToggle.InitGeneralObjects(referenceMap[3] as ExportUI);
        m_GRoll_LeftView = referenceMap[4] as LoopGridScroll;
        m_Txt_SelectName = referenceMap[5] as TMPro.TextMeshProUGUI;
        m_GRoll_RightView = referenceMap[6] as LoopGridScroll;
        m_Com_TransferOnHookItem = new Com_TransferOnHookItem();
        m_Com_TransferOnHookItem.InitGeneralObjects(referenceMap[7] as ExportUI);
        m_Btn_Transfer = referenceMap[8] as CustomButton;


    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Com_PageToggle.ClearGeneralObjects();
        m_Com_PageToggle = null;
        m_GRoll_LeftView = null;
        m_Txt_SelectName = null;
        m_GRoll_RightView = null;
        m_Com_TransferOnHookItem.ClearGeneralObjects();
        m_Com_TransferOnHookItem = null;
        m_Btn_Transfer = null;
    }

    public TransferOnHookPanel() : base (EUILayer.Main, EUIRepelType.Can, EUIRepelType.Can)
    {

    }

    public void Open(List<UniversalWarpConfig> info)
    {
        m_InfoList = info;
        // Assigned before base.Open so the list is already in place for OnShow.
        base.Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "挂机房间";
        m_Btn_Close.onClick.AddListener(this.Close);
        m_Btn_Transfer.onClick.AddListener(OnClickTransferCallback);
        m_ToggleDic = new Dictionary<int, Com_PageToggle>();
        m_ItemDic = new Dictionary<int, Com_TransferOnHookItem>();
        // Both cell callbacks are set before RefreshLeft loads the grids.
        m_GRoll_LeftView.OnCellValid = OnCellValidLeftCallback;
        m_GRoll_RightView.OnCellValid = OnCellValidRightCallback;
        RefreshLeft();
    }
    protected override void OnDestroy()
    {
        foreach (var item in m_ToggleDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ToggleDic.Clear();
        m_ToggleDic = null;

        foreach (var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;
    }
    /// <summary>
    /// 刷新左边地图
    /// </summary>
    private void RefreshLeft()
    {
        m_GRoll_LeftView.Load(m_InfoList.Count, 0);
        // Selects map 0 by default, which also fills the right grid and chooses room 0.
        OnClickLeftPageTogglesCallback(0);
    }
    /// <summary>
    /// 地图列表
    /// </summary>
    /// <param name="rIndex"></param>
    /// <param name="rObj"></param>
    private void OnCellValidLeftCallback(int rIndex, GameObject rObj)
    {
        var id = rObj.GetInstanceID();
        if (!m_ToggleDic.ContainsKey(id))
        {
            var item = new Com_PageToggle();
            item.InitGeneralObjects(rObj);
            m_ToggleDic.Add(id, item);
        }
        var name = m_InfoList[rIndex].Name;
        m_ToggleDic[id].m_Txt_Name.text = name;
        m_ToggleDic[id].m_Txt_UnName.text = name;
        // Stores the row index so the toggle's click callback reports which map was chosen.
        m_ToggleDic[id].ItemIndex = rIndex;
        m_ToggleDic[id].SetClickCallBack(OnClickLeftPageTogglesCallback);
    }
    /// <summary>
    /// 刷新右边房间列表
    /// </summary>
    /// <param name="rIndex"></param>
    private void OnClickLeftPageTogglesCallback(int rIndex)
    {
        m_Txt_SelectName.text = m_InfoList[rIndex].Name;
        m_leftSelectIndex = rIndex;

        int ind = 0;
        // The highlight goes by each wrapper's position in m_ToggleDic's enumeration, counted from
        // 0 and compared with rIndex.
        foreach (var item in m_ToggleDic.Values)
        {
            item.IsClick = ind == rIndex;
            ind++;
        }

        // One right cell per Cost entry of the map: three entries give rooms 0 to 2.
        m_GRoll_RightView.Load(m_InfoList[rIndex].Cost.Count, 0);
        // Resets the choice to room 0 of the newly chosen map, using that map's config Id.
        OnClickItemCallback(m_InfoList[m_leftSelectIndex].Id, 0);
    }
    private void OnCellValidRightCallback(int rIndex, GameObject rObj)
    {
        var id = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(id))
        {
            var item = new Com_TransferOnHookItem();
            item.InitGeneralObjects(rObj);
            m_ItemDic.Add(id, item);
        }
        // Each room cell gets the whole map config and its own index, and reports clicks back
        // through OnClickItemCallback.
        m_ItemDic[id].SetData(m_InfoList[m_leftSelectIndex], rIndex, OnClickItemCallback);
    }
    private void OnClickItemCallback(int id, int rIndex)
    {
        //刷新右边列表选中状态
        foreach (var item in m_ItemDic.Values)
        {
            // Only the wrapper whose m_Index equals the clicked room stays selected.
            item.SetSelect(item.m_Index == rIndex);
        }

        m_selectIndex = rIndex;
        m_selectId = id;
    }

    private void OnClickTransferCallback()
    {
        // The room index is sent one-based, so room 0 goes out as 1.
        Manager<MiniMapManager>.Instance.SendMapTransfer("万能传送", m_selectId, m_selectIndex + 1);
        Close();
    }
}
