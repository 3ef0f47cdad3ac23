/*
 * Shows the equipment upgrade view for the selected player's pets: up to five pet head tabs, four
 * equipment slots, the chosen slot's attributes and its upgrade cost. Open stores the requested
 * pet Index and slot and fetches the pet list. OnShow then wires the tabs and buttons and calls
 * RefreshEquipShow for the matching pet. RefreshEquipShow fills the slots, picks a default slot
 * and passes it to RefreshEquipDetails and RefreshUpgradePropShow, which a slot click also calls.
 * m_CurPetIdx and m_EquipIdx hold the selection that OnClickUngrade sends, and RefreshView redraws
 * from fresh data with that selection.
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
public class PetEquipLevelChildPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petequip/petequiplevelchildpanel.prefab";

    public ReferenceCollector collector;
    public GameObject m_Obj_Main;//Root
    public TextMeshProUGUI m_Txt_Title;//Txt_Title
    public CustomButton m_Btn_Close;//Btn_Close
    public LoopGridScroll m_GRoll_ItemList;//GRoll_ItemList
    public Com_PetHeadBtn m_Com_PetHeadBtn1;//Com_PetHeadBtn1
    public Com_PetHeadBtn m_Com_PetHeadBtn2;//Com_PetHeadBtn2
    public Com_PetHeadBtn m_Com_PetHeadBtn3;//Com_PetHeadBtn3
    public Com_PetHeadBtn m_Com_PetHeadBtn4;//Com_PetHeadBtn4
    public Com_PetHeadBtn m_Com_PetHeadBtn5;//Com_PetHeadBtn5
    public CustomButton m_Btn_Upgrade;//Btn_Upgrade
    public PetEquipSelectItem m_PetEquipSelectItem1;//PetEquipSelectItem1
    public PetEquipSelectItem m_PetEquipSelectItem2;//PetEquipSelectItem2
    public PetEquipSelectItem m_PetEquipSelectItem3;//PetEquipSelectItem3
    public PetEquipSelectItem m_PetEquipSelectItem4;//PetEquipSelectItem4
    public ScrollRect m_Rollv_Attr;//Rollv_Attr
    public PetEquipAttrItem m_PetEquipAttrItem;//PetEquipAttrItem
    public GameObject m_Obj_ConsumeRoot;//Root_Consume
    public Com_ExpendItem m_Com_ExpendItem;//Com_ExpendItem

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

    /// <summary>
    /// Reads 18 ReferenceMap slots (0 to 17) in prefab order. Slots cast to ExportUI get new helper
    /// objects, and ClearGeneralObjects clears each of them before nulling it.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        m_Obj_Main = referenceMap[0] as GameObject;//Root
        m_Txt_Title = referenceMap[1] as TextMeshProUGUI;//Txt_Title
        m_Btn_Close = referenceMap[2] as CustomButton;//Btn_Close
        m_GRoll_ItemList = referenceMap[3] as LoopGridScroll;//GRoll_ItemList
        m_Com_PetHeadBtn1 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn1.InitGeneralObjects(referenceMap[4] as ExportUI);//Com_PetHeadBtn1
        m_Com_PetHeadBtn2 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn2.InitGeneralObjects(referenceMap[5] as ExportUI);//Com_PetHeadBtn2
        m_Com_PetHeadBtn3 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn3.InitGeneralObjects(referenceMap[6] as ExportUI);//Com_PetHeadBtn3
        m_Com_PetHeadBtn4 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn4.InitGeneralObjects(referenceMap[7] as ExportUI);//Com_PetHeadBtn4
        m_Com_PetHeadBtn5 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn5.InitGeneralObjects(referenceMap[8] as ExportUI);//Com_PetHeadBtn5
        m_Btn_Upgrade = referenceMap[9] as CustomButton;//Btn_Upgrade
        m_PetEquipSelectItem1 = new PetEquipSelectItem();
        m_PetEquipSelectItem1.InitGeneralObjects(referenceMap[10] as ExportUI);//PetEquipSelectItem1
        m_PetEquipSelectItem2 = new PetEquipSelectItem();
        m_PetEquipSelectItem2.InitGeneralObjects(referenceMap[11] as ExportUI);//PetEquipSelectItem2
        m_PetEquipSelectItem3 = new PetEquipSelectItem();
        m_PetEquipSelectItem3.InitGeneralObjects(referenceMap[12] as ExportUI);//PetEquipSelectItem3
        m_PetEquipSelectItem4 = new PetEquipSelectItem();
        m_PetEquipSelectItem4.InitGeneralObjects(referenceMap[13] as ExportUI);//PetEquipSelectItem4
        m_Rollv_Attr = referenceMap[14] as ScrollRect;//Rollv_Attr
        m_PetEquipAttrItem = new PetEquipAttrItem();
        m_PetEquipAttrItem.InitGeneralObjects(referenceMap[15] as ExportUI);//PetEquipAttrItem
        m_Obj_ConsumeRoot = referenceMap[16] as GameObject;//Root_Consume
        m_Com_ExpendItem = new Com_ExpendItem();
        m_Com_ExpendItem.InitGeneralObjects(referenceMap[17] as ExportUI);//Com_ExpendItem
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Main = null;//Root
        m_Txt_Title = null;//Txt_Title
        m_Btn_Close = null;//Btn_Close
        m_GRoll_ItemList = null;//GRoll_ItemList
        m_Com_PetHeadBtn1.ClearGeneralObjects();
        m_Com_PetHeadBtn1 = null;//Com_PetHeadBtn1
        m_Com_PetHeadBtn2.ClearGeneralObjects();
        m_Com_PetHeadBtn2 = null;//Com_PetHeadBtn2
        m_Com_PetHeadBtn3.ClearGeneralObjects();
        m_Com_PetHeadBtn3 = null;//Com_PetHeadBtn3
        m_Com_PetHeadBtn4.ClearGeneralObjects();
        m_Com_PetHeadBtn4 = null;//Com_PetHeadBtn4
        m_Com_PetHeadBtn5.ClearGeneralObjects();
        m_Com_PetHeadBtn5 = null;//Com_PetHeadBtn5
        m_Btn_Upgrade = null;//Btn_Upgrade
        m_PetEquipSelectItem1.ClearGeneralObjects();
        m_PetEquipSelectItem1 = null;//PetEquipSelectItem1
        m_PetEquipSelectItem2.ClearGeneralObjects();
        m_PetEquipSelectItem2 = null;//PetEquipSelectItem2
        m_PetEquipSelectItem3.ClearGeneralObjects();
        m_PetEquipSelectItem3 = null;//PetEquipSelectItem3
        m_PetEquipSelectItem4.ClearGeneralObjects();
        m_PetEquipSelectItem4 = null;//PetEquipSelectItem4
        m_Rollv_Attr = null;//Rollv_Attr
        m_PetEquipAttrItem.ClearGeneralObjects();
        m_PetEquipAttrItem = null;//PetEquipAttrItem
        m_Obj_ConsumeRoot = null;//Root_Consume
        m_Com_ExpendItem.ClearGeneralObjects();
        m_Com_ExpendItem = null;//Com_ExpendItem
    }

    /// <summary>
    /// This is the pet's data Index passed to Open. It is compared with data.data.Index, not with
    /// the position in m_Pets.
    /// </summary>
    private int m_Index;//宠物下标
    /// <summary>
    /// Position in m_Pets of the pet shown now. RefreshView and OnClickUngrade read it.
    /// </summary>
    private int m_CurPetIdx;//当前打开宠物下标
    /// <summary>
    /// Slot key of the shown equipment, or -1 when no slot was picked. It is sent as the slot in
    /// the upgrade request.
    /// </summary>
    private int m_EquipIdx;//当前打开装备下标
    private List<PetData> m_Pets;//宠物列表
    /// <summary>
    /// While true, the tab toggle callbacks return early, so setting isOn in OnShow does not run
    /// RefreshEquipShow a second time.
    /// </summary>
    private bool m_IsInitTag = true;//是否展示的逻辑
    private List<Com_PetHeadBtn> m_ComPetHeads;//宠物选项卡列表
    private List<Com_ExpendItem> m_ExpendItemLst;//消耗材料
    private List<PetEquipAttrItem> m_EquipAttrLst;//装备信息
    private List<PetEquipSelectItem> m_PetEquipSelectItems;//装备栏位

    /// <summary>
    /// Preferred slot for RefreshEquipShow; -1 means the lowest filled slot. RefreshEquipDetails
    /// overwrites it with the slot it shows, and a tab click resets it to -1.
    /// </summary>
    private int m_InitEquipPos = -1;//打开的位置

    public PetEquipLevelChildPanel() : base(EUILayer.HUD, EUIRepelType.DontRefreshAndDontClose) { }

    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="index">装备展示宠物下标</param>
    public void Open(int index, int initEquipPos)
    {
        m_Index = index;
        m_InitEquipPos = initEquipPos;
        // The pet list is fetched before Open() so that OnShow can read it.
        m_Pets = PlayerDataHolder.GetPetDatasFromUid(PlayerDataHolder.SelectPlayerUid);
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Upgrade.onClick.AddListener(OnClickUngrade);

        // The pools of cloned cost rows and attribute rows start empty on each show.
        m_ExpendItemLst = new List<Com_ExpendItem>();
        m_EquipAttrLst = new List<PetEquipAttrItem>();
        m_ComPetHeads = new List<Com_PetHeadBtn>() { m_Com_PetHeadBtn1, m_Com_PetHeadBtn2, m_Com_PetHeadBtn3, m_Com_PetHeadBtn4, m_Com_PetHeadBtn5 };
        m_PetEquipSelectItems = new List<PetEquipSelectItem> { m_PetEquipSelectItem1, m_PetEquipSelectItem2, m_PetEquipSelectItem3, m_PetEquipSelectItem4 };
        // openIdx keeps the first list position whose pet Index equals m_Index; later matches are
        // ignored.
        int openIdx = -1;
        for (int i = 0; i < m_ComPetHeads.Count; i++)
        {
            // idx is a copy made in each iteration, so each toggle lambda captures its own tab
            // position and not the shared loop variable.
            int idx = i;
            PetData data = m_Pets[idx];
            var comHead = m_ComPetHeads[idx];
            comHead.collector.gameObject.SetActive(i < m_Pets.Count);
            comHead.Toggle.onValueChanged.AddListener((ison) =>
            {
                // Only the toggle that is switched on reacts. Clearing m_InitEquipPos makes the
                // new pet open on its lowest filled slot.
                if (!ison)
                    return;
                if (m_IsInitTag)
                    return;
                m_InitEquipPos = -1;
                RefreshEquipShow(idx);
            });
            comHead.SetData(data);

            if (m_Index == data.data.Index && openIdx == -1)
                openIdx = idx;

            // The final visibility of the tab depends on whether the pet has at least one
            // equipment entry.
            comHead.collector.gameObject.SetActive(data.PetEquipDic != null && data.PetEquipDic.Count > 0);
        }
        RefreshEquipShow(openIdx);
        RefreshPetRedDot();

        // The guard stays raised while isOn is set, so the toggle callback skips the refresh that
        // RefreshEquipShow already did above.
        m_IsInitTag = true;
        m_ComPetHeads[openIdx].Toggle.isOn = true;
        m_IsInitTag = false;
    }

    /// <summary>
    /// Re-reads the pets from PlayerDataHolder and redraws the same list position. Because
    /// m_InitEquipPos holds the last shown slot, that slot stays selected if it still holds
    /// equipment.
    /// </summary>
    public void RefreshView()
    {
        m_Pets = PlayerDataHolder.GetPetDatasFromUid(PlayerDataHolder.SelectPlayerUid);
        RefreshEquipShow(m_CurPetIdx);
        RefreshPetRedDot();
    }

    /// <summary>
    /// 刷新宠物红点
    /// </summary>
    private void RefreshPetRedDot()
    {
        // Only pets with equipment get their red dot set from CheckEquipUpgrade; the dots of other
        // pets are left as they were.
        for (int i = 0; i < m_ComPetHeads.Count; i++)
        {
            int idx = i;
            PetData data = m_Pets[idx];
            var comHead = m_ComPetHeads[idx];
            if (data.PetEquipDic != null && data.PetEquipDic.Count > 0)
            {
                comHead.m_Com_PetHead.m_Img_RedDot.gameObject.SetActive(data.CheckEquipUpgrade());
            }
        }
    }

    /// <summary>
    /// 刷新装备展示
    /// </summary>
    private void RefreshEquipShow(int index)
    {
        // defaultIdx stays -1 when no slot qualifies. RefreshEquipDetails then returns early, and
        // RefreshUpgradePropShow hides all cost rows.
        int defaultIdx = -1;
        m_CurPetIdx = index;
        PetEquipData equipDetailsInfo = null;
        PetData selectPet = m_Pets[index];
        // Each select item looks up PetEquipDic with its own position as the key, from 0 to 3.
        for (int i = 0; i < m_PetEquipSelectItems.Count; i++)
        {
            int idx = i;
            PetEquipSelectItem selectItem = m_PetEquipSelectItems[idx];
            // Old click listeners are removed first, so after each refresh only one handler is
            // bound to the current data.
            selectItem.m_Btn_Bg.onClick.RemoveAllListeners();
            if (selectPet.PetEquipDic.TryGetValue(idx, out PetEquipData info))
            {
                selectItem.m_Txt_Name.text = info.ItemConfig.Secretname;              
                selectItem.m_Txt_Quality.text = info.GetQuality();
                selectItem.m_Com_PetAndItem.SetData(info.ItemConfig);               
                selectItem.m_Txt_Lv.text = info.Proto_PetEquipAttr.Level + "级"; 
                selectItem.m_Obj_Dot.SetActive(info.CheckIsUpgrade());
                // Example: with slots 1 and 3 filled, m_InitEquipPos -1 picks slot 1 and
                // m_InitEquipPos 3 picks slot 3. With m_InitEquipPos 2, which is empty, no slot is
                // picked and the details are not refreshed.
                if (defaultIdx == -1)
                {
                    if (m_InitEquipPos == -1)
                    {
                        defaultIdx = idx;
                        equipDetailsInfo = info;                      
                    }
                    else
                    {
                        if (m_InitEquipPos == idx)
                        {
                            defaultIdx = idx;
                            equipDetailsInfo = info;
                        }
                    }
                }

                selectItem.m_Btn_Bg.onClick.AddListener(() =>
                {
                    RefreshEquipDetails(info, idx);
                    RefreshUpgradePropShow(info);
                });
            }

            // info is null when the key is missing, so an empty slot shows its vacancy object
            // instead of its content root.
            selectItem.m_Obj_Root.SetActive(info != null);
            selectItem.m_Obj_Vacancy.SetActive(info == null);
        }

        RefreshEquipDetails(equipDetailsInfo, defaultIdx);
        RefreshUpgradePropShow(equipDetailsInfo);
    }

    /// <summary>
    /// 刷新装备详情
    /// </summary>
    private void RefreshEquipDetails(PetEquipData data, int idx)
    {
        // m_InitEquipPos follows the shown slot, so later RefreshEquipShow calls, such as the one
        // from RefreshView, select that slot again.
        m_EquipIdx = idx;
        m_InitEquipPos = idx;
        // With -1 only the two indexes are updated; the selection highlight and the attribute rows
        // keep their previous state.
        if (idx == -1)
            return;
        int i = 0;
        foreach (var item in m_PetEquipSelectItems)
        {
            // The highlight is on only for the select item at position idx.
            item.m_Obj_Select.SetActive(i == idx);
            i++;
        }

        // All pooled attribute rows are hidden first and then as many as needed are shown again,
        // so rows left over from a longer list stay hidden.
        foreach (var item in m_EquipAttrLst)
        {
            item.collector.gameObject.SetActive(false);
        }
  
        int idxAttr = 0;
        foreach (var attr in data.GetAttrLst(2))
        {
            PetEquipAttrItem attrShow;
            if (m_EquipAttrLst.Count > idxAttr)
            {
                attrShow = m_EquipAttrLst[idxAttr];
            }
            else
            {
                // A new row is cloned from the m_PetEquipAttrItem template under the scroll
                // content and kept in m_EquipAttrLst for reuse.
                attrShow = new PetEquipAttrItem();
                var obj = Util.Clone(m_PetEquipAttrItem.collector.gameObject, m_Rollv_Attr.content.transform);
                attrShow.InitGeneralObjects(obj);
                m_EquipAttrLst.Add(attrShow);
            }
            attrShow.collector.gameObject.SetActive(true);
            attrShow.m_Txt_Name.text = $"{attr.AttrName}:";
            attrShow.m_Txt_Attr.text = $"{attr.AttrValue}";
            // When GetNextAttrValue returns -1 the increase text is empty; otherwise it shows as a
            // plus sign and the value, so 5 becomes "+5".
            int nextValue = data.GetNextAttrValue(attr.AttrType);
            attrShow.m_Txt_AddAttr.text = nextValue != -1 ? string.Format("+{0}", nextValue) : "";
            idxAttr++;
            // idxAttr is incremented before this check, so the line object shows on the 1st, 3rd
            // and 5th rows (idxAttr 1, 3, 5) and is hidden on the even rows.
            attrShow.m_Obj_Line.SetActive(idxAttr % 2 != 0);
        }
    }

    /// <summary>
    /// 刷新装备升级面板
    /// </summary>
    private void RefreshUpgradePropShow(PetEquipData info)
    {
        // Cost rows are hidden before the null check, so missing equipment or a missing cost list
        // leaves the consume area empty.
        foreach (var item in m_ExpendItemLst)
        {
            item.collector.gameObject.SetActive(false);
        }

        int idxCost = 0;
        List<cfg.Award_s> lst0 = info?.GetUpgradeCost();
        if (lst0 == null)
        {           
            return;
        }
        // Rows are reused by position. A new one is cloned from m_Com_ExpendItem under
        // m_Obj_ConsumeRoot only when the pool has fewer rows than costs.
        foreach (var item in lst0)
        {
            Com_ExpendItem comItem;
            if (m_ExpendItemLst.Count > idxCost)
            {
                comItem = m_ExpendItemLst[idxCost];
            }
            else
            {
                comItem = new Com_ExpendItem();
                var obj = Util.Clone(m_Com_ExpendItem.collector.gameObject, m_Obj_ConsumeRoot.transform);
                comItem.InitGeneralObjects(obj);
                m_ExpendItemLst.Add(comItem);
            }
            comItem.collector.gameObject.SetActive(true);
            comItem.SetData(item);
            idxCost++;
        }
    }

    /// <summary>
    /// 发送装备升级
    /// </summary>
    private void OnClickUngrade()
    {
        // The request carries the pet's data Index, not its list position, along with the slot key
        // held in m_EquipIdx.
        int idx = m_Pets[m_CurPetIdx].data.Index;
        Manager<PetManager>.Instance.SendPetEquip("升级装备", m_EquipIdx, idx, PlayerDataHolder.SelectPlayerUid);
    }

    /// <summary>
    /// Resets m_IsInitTag to true, so toggle callbacks stay ignored until the next OnShow finishes.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Pets = null;
        m_ComPetHeads = null;
        m_EquipAttrLst = null;
        m_ExpendItemLst = null;
        m_IsInitTag = true;
    }
}
