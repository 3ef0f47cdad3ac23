/*
 * Drives the equipment tier-up panel. A dropdown lists tier-up groups from MakeManager's data, and
 * a recycled grid lists the target items of the chosen group. Picking a target fills the right
 * side with its stats, the required stone and gold, and an empty submit slot. The submit slot
 * opens an item picker that accepts only the required equipment above the required enhancement
 * rate. The tier-up button checks the selection and stone count before sending the request, and a
 * success event from MakeManager rebuilds the lists. InitGeneralObjects must run before OnShow,
 * which wires listeners and performs the first refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TierUpEquipChildPanel : UIChild, IUIGeneral
{
    /// 资源路径
    public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/tierupequipchildpanel.prefab";
    public ReferenceCollector collector;
    /// <summary>
    /// 武器类型
    /// </summary>
    public TMP_Dropdown m_Drd_ItemType;
    public LoopGridScroll m_GRoll_LeftView;

    public Com_Item m_Com_Item;
    public Com_Item m_Com_SelectItem;

    public Com_Item m_Com_TierUpItem;
    public Com_Money2 m_Com_Money2;

    public CustomButton m_Btn_TierUp;
    public TextMeshProUGUI m_Txt_TierUpDetial;
    public TextMeshProUGUI m_Txt_EquipName;

    #region 右侧装备属性
    public Com_EquipAttr m_Com_AttackPower;
    public Com_EquipAttr m_Com_DefencePower;
    public Com_EquipAttr m_Com_Agility;
    public Com_EquipAttr m_Com_MagicPower;
    public Com_EquipAttr m_Com_Recovery;
    public Com_EquipAttr m_Com_Poison;
    public Com_EquipAttr m_Com_Stone;
    public Com_EquipAttr m_Com_Drunk;
    public Com_EquipAttr m_Com_Confusion;
    public Com_EquipAttr m_Com_Sleep;
    public Com_EquipAttr m_Com_Amnesia;
    public Com_EquipAttr m_Com_Critical;
    public Com_EquipAttr m_Com_Counter;
    public Com_EquipAttr m_Com_Hitrate;
    public Com_EquipAttr m_Com_Avoid;
    public Com_EquipAttr m_Com_HP;
    public Com_EquipAttr m_Com_MP;
    public Com_EquipAttr m_Com_Charm;
    public Com_EquipAttr m_Com_Adm;
    public Com_EquipAttr m_Com_Rss;
    #endregion
    public Com_TipBtn m_Com_TipBtn;

    public CustomButton m_Btn_MuBan;


    private string m_Uid;
    /// <summary>
    /// Group key to that group's target configs, taken from MakeManager in OnShow; dropdown
    /// positions follow this dictionary's enumeration order.
    /// </summary>
    private Dictionary<int, List<cfg.Item.EquipTierUpConfig>> m_EquipTierUpData;
    /// <summary>
    /// Grid cell wrappers keyed by GameObject instance id, so each cell object is wrapped only once
    /// even when it is bound again for another index.
    /// </summary>
    private Dictionary<int, Com_Item> m_ItemDic;
    private int m_SelectItemID;
    /// <summary>
    /// Key of the current group in m_EquipTierUpData; m_leftIndex is its dropdown position and
    /// m_rightIndex the position inside that group's list.
    /// </summary>
    private int m_TypeID;
    private int m_leftIndex;
    private int m_rightIndex;
    /// <summary>
    /// The equipment submitted for tier-up; it stays null until OnSelectCallback accepts a choice,
    /// and the tier-up button refuses while it is null.
    /// </summary>
    private ItemData m_SelectData;
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// Slots 0 to 30 are read by position, so the prefab's ReferenceMap order must match; each
    /// composite child gets its own wrapper.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;

        this.m_Drd_ItemType = objs[0] as TMP_Dropdown;
        this.m_GRoll_LeftView = objs[1] as LoopGridScroll;
        this.m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[2] as ExportUI);
        this.m_Com_SelectItem = new Com_Item();
        m_Com_SelectItem.InitGeneralObjects(objs[3] as ExportUI);
        this.m_Com_TierUpItem = new Com_Item();
        m_Com_TierUpItem.InitGeneralObjects(objs[4] as ExportUI);
        this.m_Com_Money2 = new Com_Money2();
        m_Com_Money2.InitGeneralObjects(objs[5] as ExportUI);
        this.m_Btn_TierUp = objs[6] as CustomButton;
        this.m_Txt_TierUpDetial = objs[7] as TextMeshProUGUI;
        this.m_Txt_EquipName = objs[8] as TextMeshProUGUI;
        this.m_Com_AttackPower = new Com_EquipAttr();
        m_Com_AttackPower.InitGeneralObjects(objs[9] as ExportUI);
        this.m_Com_DefencePower = new Com_EquipAttr();
        m_Com_DefencePower.InitGeneralObjects(objs[10] as ExportUI);
        this.m_Com_Agility = new Com_EquipAttr();
        m_Com_Agility.InitGeneralObjects(objs[11] as ExportUI);
        this.m_Com_MagicPower = new Com_EquipAttr();
        m_Com_MagicPower.InitGeneralObjects(objs[12] as ExportUI);
        this.m_Com_Recovery = new Com_EquipAttr();
        m_Com_Recovery.InitGeneralObjects(objs[13] as ExportUI);
        this.m_Com_Poison = new Com_EquipAttr();
        m_Com_Poison.InitGeneralObjects(objs[14] as ExportUI);
        this.m_Com_Stone = new Com_EquipAttr();
        m_Com_Stone.InitGeneralObjects(objs[15] as ExportUI);
        this.m_Com_Drunk = new Com_EquipAttr();
        m_Com_Drunk.InitGeneralObjects(objs[16] as ExportUI);
        this.m_Com_Confusion = new Com_EquipAttr();
        m_Com_Confusion.InitGeneralObjects(objs[17] as ExportUI);
        this.m_Com_Sleep = new Com_EquipAttr();
        m_Com_Sleep.InitGeneralObjects(objs[18] as ExportUI);
        this.m_Com_Amnesia = new Com_EquipAttr();
        m_Com_Amnesia.InitGeneralObjects(objs[19] as ExportUI);
        this.m_Com_Critical = new Com_EquipAttr();
        m_Com_Critical.InitGeneralObjects(objs[20] as ExportUI);
        this.m_Com_Counter = new Com_EquipAttr();
        m_Com_Counter.InitGeneralObjects(objs[21] as ExportUI);
        this.m_Com_Hitrate = new Com_EquipAttr();
        m_Com_Hitrate.InitGeneralObjects(objs[22] as ExportUI);
        this.m_Com_Avoid = new Com_EquipAttr();
        m_Com_Avoid.InitGeneralObjects(objs[23] as ExportUI);
        this.m_Com_HP = new Com_EquipAttr();
        m_Com_HP.InitGeneralObjects(objs[24] as ExportUI);
        this.m_Com_MP = new Com_EquipAttr();
        m_Com_MP.InitGeneralObjects(objs[25] as ExportUI);
        this.m_Com_Charm = new Com_EquipAttr();
        m_Com_Charm.InitGeneralObjects(objs[26] as ExportUI);
        this.m_Com_Adm = new Com_EquipAttr();
        m_Com_Adm.InitGeneralObjects(objs[27] as ExportUI);
        this.m_Com_Rss = new Com_EquipAttr();
        m_Com_Rss.InitGeneralObjects(objs[28] as ExportUI);
        this.m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[29] as ExportUI);

        this.m_Btn_MuBan = objs[30] as CustomButton;

    }

    /// <summary>
    /// Each sub-component clears its own references before this panel drops it.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Drd_ItemType = null;
        this.m_GRoll_LeftView = null;
        m_Com_Item.ClearGeneralObjects();
        this.m_Com_Item = null;
        m_Com_SelectItem.ClearGeneralObjects();
        this.m_Com_SelectItem = null;
        m_Com_TierUpItem.ClearGeneralObjects();
        this.m_Com_TierUpItem = null;
        m_Com_Money2.ClearGeneralObjects();
        this.m_Com_Money2 = null;
        this.m_Btn_TierUp = null;
        this.m_Txt_TierUpDetial = null;
        this.m_Txt_EquipName = null;
        m_Com_AttackPower.ClearGeneralObjects();
        this.m_Com_AttackPower = null;
        m_Com_DefencePower.ClearGeneralObjects();
        this.m_Com_DefencePower = null;
        m_Com_Agility.ClearGeneralObjects();
        this.m_Com_Agility = null;
        m_Com_MagicPower.ClearGeneralObjects();
        this.m_Com_MagicPower = null;
        m_Com_Recovery.ClearGeneralObjects();
        this.m_Com_Recovery = null;
        m_Com_Poison.ClearGeneralObjects();
        this.m_Com_Poison = null;
        m_Com_Stone.ClearGeneralObjects();
        this.m_Com_Stone = null;
        m_Com_Drunk.ClearGeneralObjects();
        this.m_Com_Drunk = null;
        m_Com_Confusion.ClearGeneralObjects();
        this.m_Com_Confusion = null;
        m_Com_Sleep.ClearGeneralObjects();
        this.m_Com_Sleep = null;
        m_Com_Amnesia.ClearGeneralObjects();
        this.m_Com_Amnesia = null;
        m_Com_Critical.ClearGeneralObjects();
        this.m_Com_Critical = null;
        m_Com_Counter.ClearGeneralObjects();
        this.m_Com_Counter = null;
        m_Com_Hitrate.ClearGeneralObjects();
        this.m_Com_Hitrate = null;
        m_Com_Avoid.ClearGeneralObjects();
        this.m_Com_Avoid = null;
        m_Com_HP.ClearGeneralObjects();
        this.m_Com_HP = null;
        m_Com_MP.ClearGeneralObjects();
        this.m_Com_MP = null;
        m_Com_Charm.ClearGeneralObjects();
        this.m_Com_Charm = null;
        m_Com_Adm.ClearGeneralObjects();
        this.m_Com_Adm = null;
        m_Com_Rss.ClearGeneralObjects();
        this.m_Com_Rss = null;
        m_Com_TipBtn.ClearGeneralObjects();
        this.m_Com_TipBtn = null;
        this.m_Btn_MuBan = null;

    }

    /// <summary>
    /// The uid is stored before base.Open so the refresh started from OnShow reads the right
    /// owner's items.
    /// </summary>
    public void Open(UIBase ui, Transform trans, string uid)
    {
        this.m_Uid = uid;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {

        // Subscribes to MakeManager events so that a successful tier-up rebuilds the lists through
        // OnEvent.
        TrustEventHandle(Manager<MakeManager>.Instance.OnEvent.Add(OnEvent));
        m_EquipTierUpData = Manager<MakeManager>.Instance.EquipTierUpData;
        // A fresh wrapper map per show; OnDestroy clears the wrappers it holds.
        m_ItemDic = new Dictionary<int, Com_Item>();

        m_Drd_ItemType.onValueChanged.AddListener(OnDropdownValueChanged);

        m_GRoll_LeftView.OnCellValid = OnCellValidLefCallback;

        m_Com_TierUpItem.m_Button.onClick.AddListener(OnClcikTierUpItemCallback);
        m_Btn_TierUp.onClick.AddListener(OnClickTierUpCallback);
        m_Btn_MuBan.onClick.AddListener(OnClickMuBanCallback);
        // Every show starts at the first group and its first target.
        m_leftIndex = 0;
        m_rightIndex = 0;
        RefreshLeft();
    }

    protected override void OnDestroy()
    {
        foreach (var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;
        m_SelectData = null;
    }


    /// <summary>
    /// Switches to another owner while keeping the current group and target selection.
    /// </summary>
    public void RefreshUI(string uid)
    {
        this.m_Uid = uid;
        RefreshLeft();

    }

    private void OnEvent(MAKE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case MAKE_TYPE_EVENT.TierUpSuccessful:
                RefreshLeft();
                break;
        }
    }

    private void RefreshLeft()
    {
        // Group configs keyed like m_EquipTierUpData supply the display name of each dropdown
        // option.
        var temp = Manager<cfg.ConfigManager>.Instance.GetTbEquipGroupTierUpConfig().DataMap;
        // Options are rebuilt in the same enumeration order that GetEquipTierUpID walks, which
        // keeps index and key in step.
        m_Drd_ItemType.options.Clear();
        foreach (var item in m_EquipTierUpData)
        {
            m_Drd_ItemType.options.Add(new TMP_Dropdown.OptionData(temp[item.Key].GroupName));
        }

        // Re-applies the current index, so a refresh keeps both the chosen group and the chosen
        // target.
        OnDropdownValueChanged(m_leftIndex);

    }

    /// <summary>
    /// 武器类型切换
    /// </summary>
    private void OnDropdownValueChanged(int rIndex)
    {
        // The target index resets only when the group changes: with group 0, item 3 selected,
        // switching to group 1 selects item 0, while a refresh with group 0 keeps item 3.
        if (rIndex != m_leftIndex)
        {
            m_rightIndex = 0;
        }
        m_leftIndex = rIndex;
        m_TypeID = GetEquipTierUpID(rIndex);
        // Reloads the grid with the group's item count, starting from position 0.
        m_GRoll_LeftView.Load(m_EquipTierUpData[m_TypeID].Count, 0);
        // Selects the target at m_rightIndex, which also refreshes the right side.
        OnClickItemCallback(m_EquipTierUpData[GetEquipTierUpID(rIndex)][m_rightIndex].Id, m_rightIndex);
    }

    /// <summary>
    /// 根据序号获取升阶类型
    /// </summary>
    private int GetEquipTierUpID(int index)
    {
        // Walks keys in enumeration order and returns the key at the given position; an index
        // beyond the entries yields 1.
        int key = 1;
        int i = 0;
        foreach (var item in m_EquipTierUpData)
        {
            if (index == i)
            {
                key = item.Key;
                break;
            }
            i++;
        }
        return key;
    }

    /// <summary>
    /// 左边脚本回调
    /// </summary>
    private void OnCellValidLefCallback(int rIndex, GameObject rObj)
    {
        // Instance ids let a cell object handed in again reuse its existing wrapper instead of
        // being wrapped twice.
        int instanceId = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(instanceId))
        {
            var com_Item = new Com_Item();
            com_Item.InitGeneralObjects(rObj);
            m_ItemDic.Add(instanceId, com_Item);
        }
        // itemId and rIndex are locals, so the click lambda below captures this binding's values
        // rather than shared fields.
        int itemId = m_EquipTierUpData[m_TypeID][rIndex].Id;
        m_ItemDic[instanceId].SetDataById(itemId, 1, false);
        m_ItemDic[instanceId].m_Index = rIndex;
        // Removing old listeners first stops a reused cell from firing callbacks for indices it
        // showed earlier.
        m_ItemDic[instanceId].m_Button.onClick.RemoveAllListeners();
        m_ItemDic[instanceId].m_Button.onClick.AddListener(() => { OnClickItemCallback(itemId, rIndex); });
        // Highlights on bind as well as on click, so cells bound after a selection show the
        // correct state.
        m_ItemDic[instanceId].m_Obj_Select.SetActive(rIndex == m_rightIndex);
    }


    /// <summary>
    /// Linear search of the current group only; it returns null when no entry has the id.
    /// </summary>
    private cfg.Item.EquipTierUpConfig GetTierItemData(int itemId)
    {
        cfg.Item.EquipTierUpConfig _data = null;
        List<cfg.Item.EquipTierUpConfig> _items = m_EquipTierUpData[m_TypeID];
        for (int i = 0; i < _items.Count; i++)
        {
            if (_items[i].Id == itemId)
            {
                _data = _items[i];
                break;
            }
        }
        return _data;
    }

    /// <summary>
    /// 点击左边武器
    /// </summary>
    private void OnClickItemCallback(int itemID, int index)
    {
        this.m_rightIndex = index;
        m_SelectItemID = itemID;
        // Compares each wrapper's stored index with the new selection, so only the cell showing
        // that index stays highlighted.
        foreach (var item in m_ItemDic.Values)
        {
            if (item.m_Index == index)
            {
                item.m_Obj_Select.SetActive(true);
            }
            else
            {
                item.m_Obj_Select.SetActive(false); ;

            }
        }
        RefreshRight();
    }


    private void RefreshRight()
    {
        var config = Manager<ItemManager>.Instance.ItemDic[m_SelectItemID];
        //升阶数据
        var tierData = GetTierItemData(m_SelectItemID);
        //处理右边
        m_Com_TierUpItem.SetAdd(true);
        // Setting m_SelectData to null here pairs with the add-state reset above.
        m_SelectData = null;
        // The submit slot is reset to its add state whenever the target changes, and m_SelectData
        // is cleared with it, so an earlier choice cannot be submitted.
        m_Com_TierUpItem.m_Txt_Name.text = string.Empty;
        cfg.Item.ItemConfig preItemtemConfig;
        // The text, stats, stone and gold are updated only when the required equipment exists in
        // ItemDic; otherwise the previous values stay on screen.
        if (Manager<ItemManager>.Instance.ItemDic.TryGetValue(tierData.NeedEquipId, out preItemtemConfig))
        {
            m_Txt_TierUpDetial.text = string.Format("强化为{0}需要{1}强化程度<color=#FF7E56>{2}%</color>以上", config.Secretname, preItemtemConfig.Secretname, tierData.PowerUpRate);
            //右侧属性
            m_Com_AttackPower.SetData(config.AttackMin, config.AttackMax);
            m_Com_DefencePower.SetData(config.DefenceMin, config.DefenceMax);
            m_Com_Agility.SetData(config.AgilityMin, config.AgilityMax);
            m_Com_MagicPower.SetData(config.MagicMin, config.MagicMax);
            m_Com_Recovery.SetData(config.RecoveryMin, config.RecoveryMax);
            m_Com_Poison.SetData(config.PoisonMin, config.PoisonMax);
            m_Com_Sleep.SetData(config.SleepMin, config.SleepMax);
            m_Com_Stone.SetData(config.StoneMin, config.StoneMax);
            m_Com_Drunk.SetData(config.DrunkMin, config.DrunkMax);
            m_Com_Confusion.SetData(config.ConfusionMin, config.ConfusionMax);
            m_Com_Amnesia.SetData(config.AmnesiaMin, config.AmnesiaMax);
            m_Com_Critical.SetData(config.CriticalMin, config.CriticalMax);
            m_Com_Counter.SetData(config.CounterMin, config.CounterMax);
            m_Com_Hitrate.SetData(config.HitrateMin, config.HitrateMax);
            m_Com_Avoid.SetData(config.AvoidMin, config.AvoidMax);
            m_Com_HP.SetData(config.HpMin, config.HpMax);
            m_Com_MP.SetData(config.FpMin, config.FpMax);
            m_Com_Charm.SetData(config.CharismaMin, config.CharismaMax);
            m_Com_Adm.SetData(config.AdmMin, config.AdmMax);
            m_Com_Rss.SetData(config.RssMin, config.RssMax);

            //阶段石
            m_Com_SelectItem.SetDataWithColor(tierData.CostItemId, Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, tierData.CostItemId), tierData.CostItemCnt, "#E16427", "#5BA028");
            m_Com_SelectItem.m_Button.onClick.RemoveAllListeners();
            // Listeners are cleared first so repeated refreshes do not stack item popups; the
            // lambda captures this refresh's tierData.
            m_Com_SelectItem.m_Button.onClick.AddListener(() => { Manager<ItemManager>.Instance.ShowItemTemplate(tierData.CostItemId); });

            m_Txt_EquipName.text = config.Secretname;
            //花费
            m_Com_Money2.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, tierData.Gold, "#8E460F", "#E16427");

        }
    }

    /// <summary>
    /// 升阶物品
    /// </summary>
    private void OnClcikTierUpItemCallback()
    {
        // The picker opens only when it is not already open.
        ItemSelectPanel panel = UIManager.GetUIPanel<ItemSelectPanel>();
        if (panel.eUIState != EUIState.Open)
        {
            // Passes the result callback plus a filter over the owner's item list; the filter and
            // OnSelectCallback apply the same test.
            panel.Open(m_Uid, "提 交", OnSelectCallback
                , (int index) =>
                {
                    //判断
                    var itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                    var tierData = GetTierItemData(m_SelectItemID);
                    // An item passes when its slot holds data, its Id equals NeedEquipId, and
                    // LevelUpNum exceeds PowerUpRate: with a rate of 50, 51 passes and 50 fails.
                    if (itemData.data != null && itemData.data.Id == tierData.NeedEquipId && itemData.data.LevelUpNum > tierData.PowerUpRate)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                });
        }
    }


    private void OnSelectCallback(int selectIndex)
    {
        //判断
        var itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[selectIndex];
        var tierData = GetTierItemData(m_SelectItemID);
        // Checked again here because selectIndex points into the owner's item list as read at
        // callback time.
        if (itemData.data != null && itemData.data.Id == tierData.NeedEquipId && itemData.data.LevelUpNum > tierData.PowerUpRate)
        {
            m_SelectData = itemData;
            m_Com_TierUpItem.SetData(m_SelectData, false, true, true);
        }
        else
        {
            // An invalid pick also clears any earlier accepted choice.
            m_SelectData = null;
            Manager<NotifyManager>.Instance.Tip("请选择正确的装备");
        }
    }

    private void OnClickTierUpCallback()
    {
        // The null check comes first, because the request below reads m_SelectData.data.Index.
        if (m_SelectData == null)
        {
            Manager<NotifyManager>.Instance.Tip("请选择装备");
            return;
        }

        var tierData = GetTierItemData(m_SelectItemID);
        // Compares the owner's current stone count with CostItemCnt before anything is sent.
        if (Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, tierData.CostItemId) < tierData.CostItemCnt)
        {
            Manager<NotifyManager>.Instance.Tip("道具数量不足");
            return;
        }
        // Sends the owner uid, a label, the target item id and the chosen item's Index; the
        // success event then triggers RefreshLeft.
        Manager<MakeManager>.Instance.SendTierUp(m_Uid, "装备升阶", m_SelectItemID, m_SelectData.data.Index);

    }

    /// <summary>
    /// 查看已选装备
    /// </summary>
    private void OnClickMuBanCallback()
    {
        // Shows details only after a piece has been accepted.
        if (m_SelectData != null)
        {
            Manager<ItemManager>.Instance.ShowItem(m_SelectData.data);
        }
    }
}
