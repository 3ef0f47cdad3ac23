/*
 * Panel that lists teleport destinations grouped by type. MiniMapManager's UniversalWarp maps a
 * type key to a list of warp configs; the arrow buttons step m_Type between its first and last
 * keys, and RefreshUI either fills the grid with that type's configs or, for the last key, shows
 * the on-hook entry instead. Grid cells are wrapped in a Com_MapName once per GameObject and
 * rebound each time the scroll reuses them. Picking a destination sends the transfer and closes;
 * the on-hook button opens TransferOnHookPanel with the current type's list and closes this panel.
 */
using cfg;
using cfg.Item;
using cfg.Map;
using cfg.Other;
using Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MapTransferPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/mapsidebarpanel/maptransferpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public GameObject m_Obj_Maps;
    public LoopGridScroll m_GRoll_Maps;
    public Com_MapName m_Com_MapName;
    public GameObject m_Obj_TransferOnHook;
    public CustomButton m_Btn_TransferOnHook;
    public TMPro.TextMeshProUGUI m_Txt_Type;
    public CustomButton m_Btn_TypeLeft;
    public CustomButton m_Btn_TypeRight;

    /// <summary>
    /// The configs of the current type; grid cell indexes point into this list.
    /// </summary>
    List<UniversalWarpConfig> m_Config;
    /// <summary>
    /// Keyed by GetInstanceID so a cell GameObject reused by the scroll keeps its one wrapper.
    /// </summary>
    Dictionary<int, Com_MapName> m_ItemDic;
    /// <summary>
    /// Reset to 1 on each OnShow and moved one step at a time by the arrows, so every integer
    /// between the first and last key is visited.
    /// </summary>
    int m_Type;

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
        m_Obj_Maps = referenceMap[1] as GameObject;
        m_GRoll_Maps = referenceMap[2] as LoopGridScroll;
        m_Com_MapName = new Com_MapName();
        m_Com_MapName.InitGeneralObjects(referenceMap[3] as ExportUI);
        m_Obj_TransferOnHook = referenceMap[4] as GameObject;
        m_Btn_TransferOnHook = referenceMap[5] as CustomButton;
        m_Txt_Type = referenceMap[6] as TMPro.TextMeshProUGUI;
        m_Btn_TypeLeft = referenceMap[7] as CustomButton;
        m_Btn_TypeRight = referenceMap[8] as CustomButton;


    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Obj_Maps = null;
        m_GRoll_Maps = null;
        m_Com_MapName.ClearGeneralObjects();
        m_Com_MapName = null;
        m_Obj_TransferOnHook = null;
        m_Btn_TransferOnHook = null;
        m_Txt_Type = null;
        m_Btn_TypeLeft = null;
        m_Btn_TypeRight = null;
    }

    public MapTransferPanel() : base (EUILayer.Normal, EUIRepelType.Can, EUIRepelType.Can)
    {

    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(this.Close);
        m_Btn_TypeLeft.onClick.AddListener(OnClickTypeLeftCallback);
        m_Btn_TypeRight.onClick.AddListener(OnClickTypeRightCallback);
        m_Btn_TransferOnHook.onClick.AddListener(OnClickTransferOnHookCallback);
        m_ItemDic = new Dictionary<int, Com_MapName>();
        // Assigned before RefreshUI so cells produced by Load already reach OnCellValidCallback.
        m_GRoll_Maps.OnCellValid = OnCellValidCallback;
        m_Type = 1;
        RefreshUI();
    }
    protected override void OnDestroy()
    {
        // Releases every cell wrapper built while the panel was open.
        foreach (var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;

    }
    private void RefreshUI()
    {
        m_Txt_Type.text = Manager<ConfigManager>.Instance.GetTbUniversalWarpTypenameConfig().DataMap[m_Type].TypeNmae;
        // The last key in UniversalWarp's enumeration order is the on-hook type: with keys 1, 2,
        // 3, type 3 hides the grid and leaves m_Config as it was.
        if (m_Type == Manager<MiniMapManager>.Instance.UniversalWarp.Last().Key)    //挂机传送
        {
            m_Obj_TransferOnHook.SetActive(true);
            m_GRoll_Maps.gameObject.SetActive(false);
        }
        else
        {
            m_Obj_TransferOnHook.SetActive(false);
            m_GRoll_Maps.gameObject.SetActive(true);
            m_Config = Manager<MiniMapManager>.Instance.UniversalWarp[m_Type];
            // The grid is given the list length; cells come back through OnCellValidCallback with
            // indexes into m_Config.
            m_GRoll_Maps.Load(m_Config.Count, 0);
        }

    }


    private void OnCellValidCallback(int rIndex, GameObject rObJ)
    {
        var id = rObJ.GetInstanceID();
        if (!m_ItemDic.ContainsKey(id))
        {
            var item = new Com_MapName();
            item.InitGeneralObjects(rObJ);
            m_ItemDic.Add(id, item);
        }

        // Rebinds on every call, since a reused GameObject may now stand for a different index.
        m_ItemDic[id].SetTransferData(m_Config[rIndex], OnClickItemCallback);
    }
    /// <summary>
    /// 点击传送
    /// </summary>
    /// <param name="config"></param>
    private void OnClickItemCallback(UniversalWarpConfig config)
    {
        // Sends 0 as the last argument; TransferOnHookPanel sends its chosen room index plus one
        // there.
        Manager<MiniMapManager>.Instance.SendMapTransfer("万能传送", config.Id, 0);
        Close();
    }

    private void OnClickTypeLeftCallback()
    {
        var first = Manager<MiniMapManager>.Instance.UniversalWarp.First().Key;
        // At the first key the click does nothing; the right arrow stops at the last key the same
        // way.
        if (m_Type > first)
        {
            m_Type--;
            RefreshUI();
        }
    }

    private void OnClickTypeRightCallback()
    {
        var last = Manager<MiniMapManager>.Instance.UniversalWarp.Last().Key;
        if (m_Type < last)
        {
            m_Type++;
            RefreshUI();
        }
    }
    /// <summary>
    /// 挂机传送
    /// </summary>
    private void OnClickTransferOnHookCallback()
    {
        var panel = UIManager.GetUIPanel<TransferOnHookPanel>();
        // Opens the on-hook panel only if it is not open already; this panel closes either way.
        if (panel.eUIState != EUIState.Open)
        {
            panel.Open(Manager<MiniMapManager>.Instance.UniversalWarp[m_Type]);
        }
        Close();
    }


}
