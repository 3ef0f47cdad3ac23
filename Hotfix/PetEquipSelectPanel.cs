/*
 * Lists a pet's equipment of one type in a recycling grid and opens a comparison panel when an
 * entry is clicked. Open stores the pet, the type and the list, and subscribes RefreshEquipLst to
 * PlayerDataHolder.OnItemDataChanged. OnShow hooks OnCellCallback to the grid before loading the
 * count. The grid calls OnCellCallback for each cell it binds, and wrappers are cached by the
 * instance id of the cell GameObject, so a recycled cell reuses one PetEquipSelectItem.
 * m_LastInsId and m_LastPageIdx track the highlighted entry, and OnDestroy removes the event
 * subscription.
 */
using UI.ScrollRect;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using System;
using TMPro;
using cst;
using GameMain;

public class PetEquipSelectPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petequip/petequipselectpanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;//Btn_Bg
    public TextMeshProUGUI m_Txt_Title;//Txt_Title
    public CustomButton m_Btn_Close;//Btn_Close
    public GameObject m_Obj_ChatEmpty;//Obj_ChatEmpty
    public TextMeshProUGUI m_Txt_Msg;//Txt_Msg
    public CustomButton m_Btn_Leave;//Btn_Leave
    public LoopGridScroll m_GRoll_ItemList;//GRoll_ItemList

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        m_Btn_Bg = referenceMap[0] as CustomButton;//Btn_Bg
        m_Txt_Title = referenceMap[1] as TextMeshProUGUI;//Txt_Title
        m_Btn_Close = referenceMap[2] as CustomButton;//Btn_Close
        m_Obj_ChatEmpty = referenceMap[3] as GameObject;//Obj_ChatEmpty
        m_Txt_Msg = referenceMap[4] as TextMeshProUGUI;//Txt_Msg
        m_Btn_Leave = referenceMap[5] as CustomButton;//Btn_Leave
        m_GRoll_ItemList = referenceMap[6] as LoopGridScroll;//GRoll_ItemList
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;//Btn_Bg
        m_Txt_Title = null;//Txt_Title
        m_Btn_Close = null;//Btn_Close
        m_Obj_ChatEmpty = null;//Obj_ChatEmpty
        m_Txt_Msg = null;//Txt_Msg
        m_Btn_Leave = null;//Btn_Leave
        m_GRoll_ItemList = null;//GRoll_ItemList
    }

    private PetData m_PetData;//宠物实体数据
    private int m_EquipType;//装备类型
    /// <summary>
    /// Instance id of the cell that holds the highlight; 0 means none has been recorded since the
    /// last reset.
    /// </summary>
    private int m_LastInsId;//上一个选中实例Id
    /// <summary>
    /// List index of the highlighted entry. A cell shows the select mark when it is bound to this
    /// index.
    /// </summary>
    private int m_LastPageIdx;//上一个选中Idx
    private List<PetEquipData> m_PetEquipLst;//装备列表
    /// <summary>
    /// Keyed by the instance id of the cell GameObject, not by list index, because the grid
    /// recycles cells for different indexes.
    /// </summary>
    private Dictionary<int, PetEquipSelectItem> m_PetEquipItemDic;//显示对象
    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="equipType">装备类型</param>
    public void Open(UIBase ui, Transform trans, PetData info, int equipType)
    {
        m_PetData = info;
        m_EquipType = equipType;
        m_PetEquipLst = m_PetData.GetPetEquipData(equipType);      
        m_PetEquipItemDic = new Dictionary<int, PetEquipSelectItem>();
        // Subscribed before the panel is shown; OnDestroy removes the same handler.
        PlayerDataHolder.OnItemDataChanged += RefreshEquipLst;
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Leave.onClick.AddListener(OnClickLeave);
        InitBasisShow();

        // The callback is set before Load, so the first cells are bound through it.
        m_GRoll_ItemList.OnCellValid = OnCellCallback;
        m_GRoll_ItemList.Load(m_PetEquipLst.Count);
    }

    /// <summary>
    /// 刷新基础展示
    /// </summary>
    public void InitBasisShow()
    {
        m_Obj_ChatEmpty.SetActive(m_PetEquipLst.Count == 0);
    }

    /// <summary>
    /// 刷新装备列表
    /// </summary>
    public void RefreshEquipLst(string uid)
    {
        // Resets the highlight to list index 0. The first cell bound after this records its
        // instance id as m_LastInsId.
        m_LastInsId = 0;
        m_LastPageIdx = 0;
        m_PetEquipLst = m_PetData.GetPetEquipData(m_EquipType);
        m_GRoll_ItemList.Load(m_PetEquipLst.Count);
    }

    private void OnCellCallback(int index, GameObject obj)
    {
        int insId = obj.GetInstanceID();
        PetEquipSelectItem comItem;
        PetEquipData info = m_PetEquipLst[index];

        // A known cell only loses its old click handler. A new cell gets a wrapper bound to the
        // GameObject, and the wrapper is cached.
        if (m_PetEquipItemDic.TryGetValue(insId, out comItem))
        {
            comItem.m_Btn_Bg.onClick.RemoveAllListeners();
        }
        else
        {
            comItem = new PetEquipSelectItem();
            comItem.InitGeneralObjects(obj);
            m_PetEquipItemDic.Add(insId, comItem);
        }

        // The first cell bound after a reset becomes m_LastInsId.
        if (m_LastInsId == 0)
            m_LastInsId = insId;

        comItem.m_Txt_Name.text = info.ItemConfig.Secretname;
        comItem.m_Txt_Quality.text = info.GetQuality();
        comItem.m_Com_PetAndItem.SetData(info.ItemConfig);
        comItem.m_Txt_Lv.text = info.Proto_PetEquipAttr.Level + "级";
        // Selection follows the list index, so a recycled cell that now shows another index loses
        // the mark.
        comItem.m_Obj_Select.gameObject.SetActive(m_LastPageIdx == index);
        comItem.m_Btn_Bg.onClick.AddListener(() =>
        {
            OnClickEquipItem(index);
            RefreshSelectShow(index, insId);
        });
    }

    /// <summary>
    /// 刷新宠物选中展示
    /// </summary>
    private void RefreshSelectShow(int pageIdx, int insId)
    {
        // The previous holder's mark is turned off through its cached wrapper. The clicked cell is
        // then marked; OnCellCallback cached its wrapper before adding this handler.
        if (m_PetEquipItemDic.TryGetValue(m_LastInsId, out PetEquipSelectItem item))
        {
            item.m_Obj_Select.gameObject.SetActive(false);
        }
        m_LastInsId = insId;
        m_LastPageIdx = pageIdx;
        m_PetEquipItemDic[m_LastInsId].m_Obj_Select.gameObject.SetActive(true);
    }

    /// <summary>
    /// 装备两个宠物装备的对比
    /// </summary>
    /// <param name="idx"></param>
    private void OnClickEquipItem(int idx)
    {
        var panel = UIManager.GetUIPanel<PetEquipComparePanel>();
        // Passes the pet and the clicked list entry to PetEquipComparePanel.
        panel.Open(m_PetData, m_PetEquipLst[idx]);
    }

    /// <summary>
    /// 离开界面
    /// </summary>
    private void OnClickLeave()
    {
        int mapid = GameManagerHotfix.instance.mapProcesser.CurMapId;
        int serverMapId = GameManagerHotfix.instance.mapProcesser.CurServerMapId;
        // For the map id pair tested here, only a tip is shown and the panel stays open.
        if (mapid == 36002 && serverMapId == 4)
        {
            Manager<NotifyManager>.Instance.Tip("已在该目标地图，请自行寻找讨伐目标！");
            return;
        }

        // Otherwise the target NPC comes from the boss suppress token base config. The player
        // moves to that NPC's floor and X, Y cell, and then PetMainPanel and this panel close.
        int npcId = Manager<cfg.ConfigManager>.Instance.GetTbBossSuppressTokenBaseConfig().NpcId;
        var cfgNpc = Manager<cfg.ConfigManager>.Instance.GetTbLuaNpcConfig().GetOrDefault(npcId);
        MapPoint mapPoint = new MapPoint((ushort)cfgNpc.Floor, (ushort)cfgNpc.X, (ushort)cfgNpc.Y);
        Manager<PlayerManager>.Instance.playerEntity.GeneralPointMoveTo(mapPoint);
        UIManager.GetUIPanel<PetMainPanel>().Close();
        Close();
    }

    /// <summary>
    /// Unsubscribes RefreshEquipLst, so item changes no longer reach this panel after it is
    /// destroyed.
    /// </summary>
    protected override void OnDestroy()
    {
        m_PetData = null;
        m_PetEquipLst = null;
        m_LastInsId = 0;
        m_LastPageIdx = 0;
        PlayerDataHolder.OnItemDataChanged -= RefreshEquipLst;
    }
}
