/*
 * Shows one player's ride pets. The list of pets comes from the ride config table, and for the
 * selected pet the panel shows its model, its level-up cost rows and attribute rows that compare
 * the current level with the next. InitGeneralObjects binds the prefab slots. OnShow builds the
 * level lookup, loads the grid and wires the buttons. Selecting a cell runs OnClickRide(int),
 * which refills the cost and attribute rows from cached clones. Button clicks send ride, hide and
 * upgrade requests through PetManager, and OnEvent merges the replies into the shared m_Info
 * snapshot and redraws. Open(info) must supply m_Info and m_Uid before the panel shows, because
 * OnShow reads them at once.
 */
using cfg;
using cfg.Common;
using cfg.Pet;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Config;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class PetRideUpgradePanel : UIPanel,  IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/petrideupgradepanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Background; //CustomButton
    public TextMeshProUGUI m_Txt_Title; //TextMeshProUGUI
    public CustomButton m_Btn_Close; //CustomButton
    public Com_PageButton m_Com_PageButton; //Com_PageButton
    public LoopGridScroll m_GRoll_PetList; //LoopGridScroll
    public TextMeshProUGUI m_Txt_PetName; //TextMeshProUGUI
    public Com_PetAnimator m_Com_PetAnimator; //Com_PetAnimator
    public Com_PetAndItem m_Com_PetAndItem; //Com_PetAndItem
    public ScrollRect m_URollv_UpItemList; //ScrollRect
    public GameObject m_Obj_Max; //GameObject
    public TextMeshProUGUI m_Txt_NowAdd; //TextMeshProUGUI
    public CustomButton m_Btn_Notice; //CustomButton
    public EffectAttributeItem m_EffectAttributeItem; //EffectAttributeItem
    public ScrollRect m_URollv_AttrList; //ScrollRect
    public GameObject m_Obj_UnLock; //GameObject
    public CustomButton m_Btn_UpGrade; //CustomButton
    public CustomButton m_Btn_Ride; //CustomButton
    public CustomButton m_Btn_Show; //CustomButton
    public GameObject m_Obj_Lock; //GameObject
    public CustomButton m_Btn_UnLock; //CustomButton
    public GameObject m_Obj_Notice; //GameObject

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector tRC = collectorObj.GetComponent<ReferenceCollector>();
        if (tRC != null)
        {
            this.InitGeneralObjects(tRC);
        }
    }

    /// <summary>
    /// Slots are read by fixed position in the collector's ReferenceMap, so this order must match
    /// the prefab. Slot 3 is wrapped as a Com_PageButton and slot 6 as a Com_PetAnimator. Slots 7
    /// and 12 are wrapped too and later serve as the templates cloned for cost rows and attribute
    /// rows.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var rc = collector;
        m_Btn_Background = rc.ReferenceMap[0] as CustomButton;
        m_Txt_Title = rc.ReferenceMap[1] as TextMeshProUGUI;
        m_Btn_Close = rc.ReferenceMap[2] as CustomButton;
        m_Com_PageButton = new Com_PageButton();
        m_Com_PageButton.InitGeneralObjects(rc.ReferenceMap[3] as ExportUI);
        m_GRoll_PetList = rc.ReferenceMap[4] as LoopGridScroll;
        m_Txt_PetName = rc.ReferenceMap[5] as TextMeshProUGUI;
        m_Com_PetAnimator = new Com_PetAnimator();
        m_Com_PetAnimator.InitGeneralObjects(rc.ReferenceMap[6] as ExportUI);
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(rc.ReferenceMap[7] as ExportUI);
        m_URollv_UpItemList = rc.ReferenceMap[8] as ScrollRect;
        m_Obj_Max = rc.ReferenceMap[9] as GameObject;
        m_Txt_NowAdd = rc.ReferenceMap[10] as TextMeshProUGUI;
        m_Btn_Notice = rc.ReferenceMap[11] as CustomButton;
        m_EffectAttributeItem = new EffectAttributeItem();
        m_EffectAttributeItem.InitGeneralObjects(rc.ReferenceMap[12] as ExportUI);
        m_URollv_AttrList = rc.ReferenceMap[13] as ScrollRect;
        m_Obj_UnLock = rc.ReferenceMap[14] as GameObject;
        m_Btn_UpGrade = rc.ReferenceMap[15] as CustomButton;
        m_Btn_Ride = rc.ReferenceMap[16] as CustomButton;
        m_Btn_Show = rc.ReferenceMap[17] as CustomButton;
        m_Obj_Lock = rc.ReferenceMap[18] as GameObject;
        m_Btn_UnLock = rc.ReferenceMap[19] as CustomButton;
        m_Obj_Notice = rc.ReferenceMap[20] as GameObject;
    }

    /// <summary>
    /// Nested wrappers are cleared before their references are dropped. This reaches only the
    /// prefab's own slots; the cloned list cells and rows are cleared in OnDestroy.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
    
        m_Btn_Background = null;
        m_Txt_Title = null;
        m_Btn_Close = null;
        m_Com_PageButton.ClearGeneralObjects();
        m_Com_PageButton = null;
        m_GRoll_PetList = null;
        m_Txt_PetName = null;
        m_Com_PetAnimator.ClearGeneralObjects();
        m_Com_PetAnimator = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_URollv_UpItemList = null;
        m_Obj_Max = null;
        m_Txt_NowAdd = null;
        m_Btn_Notice = null;
        m_EffectAttributeItem.ClearGeneralObjects();
        m_EffectAttributeItem = null;
        m_URollv_AttrList = null;
        m_Obj_UnLock = null;
        m_Btn_UpGrade = null;
        m_Btn_Ride = null;
        m_Btn_Show = null;
        m_Obj_Lock = null;
        m_Btn_UnLock = null;
        m_Obj_Notice = null;
    }

    /// <summary>
    /// Server snapshot for the owner. OnEvent writes level, ride and hide updates into it, so it
    /// stays the source of every level and button title shown.
    /// </summary>
    private Proto_SC_Pet_Ride m_Info;
    private string m_Uid;
    private TbPetRideActivitConfig m_RidePetConfig;
    /// <summary>
    /// List cell wrappers keyed by the cell GameObject's instance id, so a cell the grid binds
    /// again reuses one wrapper instead of making a new one.
    /// </summary>
    private Dictionary<int, Com_PageButton> m_PetBtns;
    /// <summary>
    /// Cloned cost rows keyed by their position in m_CostList. Rows beyond the current cost count
    /// stay hidden.
    /// </summary>
    private Dictionary<int, Com_PetAndItem> m_UpgradeItem;
    /// <summary>
    /// Cloned attribute rows keyed by row position and handed out by GetAttrItem.
    /// </summary>
    private Dictionary<int, EffectAttributeItem> m_AttrItem;
    private UICharacterEntity mCharacterEntity;
    /// <summary>
    /// 升级所需信息
    /// </summary>
    private PetRideUpgradeConfig m_NextLevel;
    /// <summary>
    /// -1 means no pet is chosen. The click handlers refuse with a tip while it is -1, and
    /// OnPetListValid triggers a selection in that state.
    /// </summary>
    private int m_SelectIndex = -1;
    private Com_PageButton m_SelectBtn;
    /// <summary>
    /// Cost of the next step for the selected pet: the activation cost from the ride table while it
    /// is locked, otherwise the cost of m_NextLevel.
    /// </summary>
    private List<Award_s> m_CostList;
    /// <summary>
    /// Upgrade rows grouped by pet Id in table order; filled by InitLevelConfig.
    /// </summary>
    private Dictionary<int, List<PetRideUpgradeConfig>> m_LevelConfig;
    public PetRideUpgradePanel() : base(EUILayer.PopupUI, EUIRepelType.FULL, EUIRepelType.None)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// Stores the snapshot and owner uid before calling the base Open, because the show code, click
    /// handlers and OnEvent read them.
    /// </summary>
    public void Open(Proto_SC_Pet_Ride info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        this.Open();
    }

    /// <summary>
    /// Clears every wrapper this panel created, including cloned cost and attribute rows, and
    /// destroys the character model. The two row dictionaries are checked for null because they are
    /// only created once a pet has been selected.
    /// </summary>
    protected override void OnDestroy()
    {
        NeedUpdate = false;
        m_RidePetConfig = null;
        foreach (var btn in m_PetBtns.Values)
        {
            btn.ClearGeneralObjects();
        }
        m_PetBtns.Clear();
        m_PetBtns = null;
        if (m_UpgradeItem != null)
        {
            foreach(var item in m_UpgradeItem.Values)
            {
                item.ClearGeneralObjects();
            }
            m_UpgradeItem.Clear();
            m_UpgradeItem = null;
        }
        if (m_AttrItem != null)
        {
            foreach (var item in m_AttrItem.Values)
            {
                item.ClearGeneralObjects();
            }
            m_AttrItem.Clear();
            m_AttrItem = null;
        }
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        m_SelectIndex = -1;
        m_NextLevel = null;
        m_CostList = null;
        m_SelectBtn = null;
        m_LevelConfig.Clear();
        m_LevelConfig = null;
    }

    protected override void OnShow()
    {
        TrustEventHandle(Manager<PetManager>.Instance.OnEvent.Add(OnEvent));
        m_RidePetConfig = Manager<ConfigManager>.Instance.GetTbPetRideActivitConfig();
        // The cell map, the level lookup, the character entity and OnCellValid are set up before
        // Load, so cells bound during or after loading find everything OnClickRide(int) needs.
        m_PetBtns = new Dictionary<int, Com_PageButton>();
        InitLevelConfig();
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        m_GRoll_PetList.OnCellValid = OnPetListValid;
        // One grid cell per row of the ride table; cell index equals row index.
        m_GRoll_PetList.Load(m_RidePetConfig.DataList.Count);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Ride.onClick.AddListener(OnClickRide);
        m_Btn_Show.onClick.AddListener(OnClickShowPet);
        // Unlock and upgrade share OnClickUpgrade, which decides between activation and upgrade
        // from PetRideMap.
        m_Btn_UnLock.onClick.AddListener(OnClickUpgrade);
        m_Btn_UpGrade.onClick.AddListener(OnClickUpgrade);
        m_Btn_Notice.onClick.AddListener(OnClickNotice);
        RefreshSpeedAdd();
        NeedUpdate = true;
    }

    /// <summary>
    /// Binds a grid cell to the ride-table row at index, reusing the cell's wrapper, and sets its
    /// highlight from m_SelectIndex.
    /// </summary>
    private void OnPetListValid(int index, GameObject obj)
    {
        var key = obj.GetInstanceID();
        Com_PageButton com;
        if (m_PetBtns.ContainsKey(key))
        {
            com = m_PetBtns[key];
        }
        else
        {
            com = new Com_PageButton();
            com.InitGeneralObjects(obj);
            m_PetBtns.Add(key, com);
        }
        var data = m_RidePetConfig.DataList[index];
        com.SetName(data.Name);
        com.m_Index = index;
        if (m_SelectIndex == index)
        {
            // Remembers the rebound selected cell so that the next click can clear its highlight.
            m_SelectBtn = com;
            com.SetSelected(true);
        }
        else
        {
            com.SetSelected(false);
        }
        // The callback is set again on every bind so that it captures this cell's current wrapper.
        // It clears the previous highlight, records this button and redraws through
        // OnClickRide(int).
        com.SetClickCallBack(clickIndex =>
        {
            m_SelectBtn?.SetSelected(false);
            m_SelectBtn = com;
            OnClickRide(clickIndex); 
        });
        // While nothing is selected the cell fires its own button click, so the first bound cell
        // is chosen without user input.
        if(m_SelectIndex == -1)
        {
            com.button.onClick.Invoke();
        }
    }
    /// <summary>
    /// Redraws the right side for the pet at the given list index. It hides all cost rows, shows
    /// the name and model, reads the level, chooses the next config and cost, then refills the cost
    /// rows, attribute rows and button states.
    /// </summary>
    private void OnClickRide(int index)
    {
        m_SelectIndex = index;
        var data = m_RidePetConfig.DataList[index];
        var key = data.Id;
        if (m_UpgradeItem == null)
        {
            m_UpgradeItem = new Dictionary<int, Com_PetAndItem>();
        }
        foreach (var item in m_UpgradeItem.Values)
        {
            item.collector.gameObject.SetActive(false);
        }
        m_Txt_PetName.text = data.Name;
        mCharacterEntity.SetData(key, false);
        // A pet missing from PetRideMap counts as level 0, which means locked.
        var lv = m_Info.PetRideMap.ContainsKey(key) ? m_Info.PetRideMap[key] : 0;
        var nowConfig = Manager<ConfigManager>.Instance.GetTbPetRideUpgradeConfig().Get(key, lv);
        if (lv == 0)
        {
            var ride = m_RidePetConfig.GetOrDefault(key);
            m_CostList = ride == null ? new List<Award_s>() : ride.Cost;
            // A locked pet previews the last entry of its list. With five entries, index 4 is
            // used, and the cost comes from the ride table rather than from that entry.
            m_NextLevel = m_LevelConfig[key][m_LevelConfig[key].Count - 1];
            
        }
        else
        {
            // Takes the entry at index lv in table order. With three entries, lv 1 gives index 1,
            // and lv 3 gives null, which produces the max layout.
            m_NextLevel = m_LevelConfig[key].Count > lv ? m_LevelConfig[key][lv] : null;
            m_CostList = m_NextLevel != null ? m_NextLevel.Cost : new List<Award_s>();
        }
        // Hides every attribute row; GetAttrItem and the Set methods show only the rows used in
        // this pass.
        CleanAttr();
        if (m_NextLevel != null)
        {
            m_Obj_Max.SetActive(false);
            for (int i = 0; i < m_CostList.Count; i++)
            {
                var award = m_CostList[i];
                var itemIndex = i;
                Com_PetAndItem item;
                // Cost rows are reused by index, and new ones are cloned from the template into
                // the cost list's content.
                if (m_UpgradeItem.ContainsKey(itemIndex))
                {
                    item = m_UpgradeItem[itemIndex];
                }
                else
                {
                    item = new Com_PetAndItem();
                    var itemObj = GameObject.Instantiate(m_Com_PetAndItem.collector.gameObject, m_URollv_UpItemList.content);
                    item.InitGeneralObjects(itemObj);
                    m_UpgradeItem.Add(itemIndex, item);
                }      
                
                item.SetData(award, Vector2.zero);
                item.collector.gameObject.SetActive(true);
            }
            
            int addIndex = 0;
            foreach (var attr in m_NextLevel.Attr)
            {
                var item = GetAttrItem(addIndex);
                addIndex++;
                var name = Manager<PlayerManager>.Instance.GetAttrName(attr.Key, out var isPercentum);
                var nowValue = 0.0;
                // A locked pet has no current values, so each row compares from 0. An unlocked pet
                // whose current config lacks the key also shows 0.
                if (lv == 0)
                {
                    nowValue = 0;
                }
                else
                {
                    nowValue = nowConfig != null && nowConfig.Attr.ContainsKey(attr.Key) ? nowConfig.Attr[attr.Key] : 0;
                }
                SetDoubleAttr(name, nowValue, attr.Value, item, isPercentum);
            }

            // The speed row goes right after the last attribute row, at addIndex. Without a
            // current config the current speed shows as 0.
            var mSpeed = nowConfig != null ? nowConfig.Mspeed : 0;
            var speedItem = GetAttrItem(addIndex);
            SetDoubleAttr("移速", mSpeed, m_NextLevel.Mspeed, speedItem, false);
        }
        else
        {
            // Only reached with lv above 0, since the locked branch always takes an entry. Current
            // values are shown alone, and the speed row appears only when the speed is positive.
            m_Obj_Max.SetActive(true);
            int minIndex = 0;
            foreach (var attr in nowConfig.Attr)
            {
                var item = GetAttrItem(minIndex);
                minIndex++;
                var name = Manager<PlayerManager>.Instance.GetAttrName(attr.Key, out var isPercentum);
                SetSingleAttr(name, attr.Value, item, isPercentum);
            }
            if(nowConfig.Mspeed > 0)
            {
                var item = GetAttrItem(minIndex);
                SetSingleAttr("移速", nowConfig.Mspeed, item, false);
            }
        }
        // Lock and unlock objects are mutually exclusive by level. The upgrade button is hidden at
        // max level.
        m_Obj_Lock.SetActive(lv == 0);
        m_Obj_UnLock.SetActive(lv > 0);
        m_Btn_UpGrade.gameObject.SetActive(m_NextLevel != null);
        // The ride button label depends on whether this pet is the current ride. The show button
        // label follows IsHide.
        m_Btn_Ride.Title.text = m_Info.RideId == data.Id ? "解除" : "骑乘";
        m_Btn_Show.Title.text = m_Info.IsHide ? "显示" : "隐藏";
    }

    /// <summary>
    /// Creates the row map on first use; it must run before GetAttrItem, which assumes the map
    /// exists.
    /// </summary>
    private void CleanAttr()
    {
        if (m_AttrItem == null)
        {
            m_AttrItem = new Dictionary<int, EffectAttributeItem>();
        }
        foreach (var item in m_AttrItem.Values)
        {
            item.collector.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the cached row for this position, or clones the template into the attribute list's
    /// content and caches the clone.
    /// </summary>
    private EffectAttributeItem GetAttrItem(int index)
    {
        EffectAttributeItem item ;
        if (m_AttrItem.ContainsKey(index))
        {
            item = m_AttrItem[index];
        }
        else
        {
            item = new EffectAttributeItem();
            var go = GameObject.Instantiate(m_EffectAttributeItem.collector.gameObject, m_URollv_AttrList.content);
            item.InitGeneralObjects(go);
            m_AttrItem.Add(index, item);
        }
        return item;
    }

    /// <summary>
    /// Shows one value, coloured by sign (one colour for zero or more, another for negatives), and
    /// hides the arrow and the next column. For example, value 5 with isPercent set shows "name
    /// +5%".
    /// </summary>
    private void SetSingleAttr(string name, double value, EffectAttributeItem com, bool isPercent)
    {
        com.collector.gameObject.SetActive(true);
        var atColor = value >= 0 ? "#5BA028" : "#E14E27";
        com.m_Txt_CurAttribute.text = isPercent
            ? $"{name} +<color={atColor}>{value}%</color>"
            : $"{name} +<color={atColor}>{value}</color>";
        com.m_Obj_AddIcon.gameObject.SetActive(false);
        com.m_Txt_NextAttribute.text = "";
    }

    /// <summary>
    /// Shows the current value, an arrow and the next value, each coloured by its own sign. With
    /// now 10 and next 15 the minus icon stays hidden; with next 8 it shows. The percent sign is
    /// added only to the current value.
    /// </summary>
    private void SetDoubleAttr(string name, double nowValue, double value, EffectAttributeItem com, bool isPercent)
    {
        com.collector.gameObject.SetActive(true);
        var atNowColor = nowValue >= 0 ? "#5BA028" : "#E14E27";
        var atColor = value >= 0 ? "#5BA028" : "#E14E27";
        com.m_Txt_CurAttribute.text = isPercent 
            ? $"{name} +<color={atNowColor}>{nowValue}%</color>"
            : $"{name} +<color={atNowColor}>{nowValue}</color>";
        com.m_Obj_AddIcon.SetActive(true);
        com.m_Txt_NextAttribute.text = $"<color={atColor}>{value}</color>";
        com.m_Obj_MinusIcon.SetActive(value < nowValue);
    }

    /// <summary>
    /// Sends the ride request for the selected pet; the reply arrives as a state update in OnEvent,
    /// which relabels the buttons.
    /// </summary>
    private void OnClickRide()
    {
        if (m_SelectIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要操作的骑宠");
            return;
        }
        var data = m_RidePetConfig.DataList[m_SelectIndex];
        var petKey = data.Id;
        Manager<PetManager>.Instance.SendRidePetMsg("骑乘骑宠", m_Uid, petKey);
    }

    private void OnClickShowPet()
    {
        if (m_SelectIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要操作的骑宠");
            return;
        }
        // Passes -1 instead of a pet id; the new IsHide comes back through OnEvent.
        Manager<PetManager>.Instance.SendRidePetMsg("隐藏骑宠", m_Uid, -1);
    }
    /// <summary>
    /// 升级或激活
    /// </summary>
    private void OnClickUpgrade()
    {
        if (m_SelectIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要操作的骑宠");
            return;
        }
        if (m_NextLevel == null)
        {
            Manager<NotifyManager>.Instance.Tip("已达最大等级");
            return;
        }
        // Only item-type costs are checked against the owner's stock. For example, a cost of 3
        // with 2 owned shows a tip naming the item and sends nothing.
        for (int i = 0; i < m_CostList.Count; i++)
        {
            var award = m_CostList[i];
            if(award.Type == (int)AwardType.ITEM)
            {
                //是否有足够数量道具
                var ownCount = Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, award.Id);
                if (ownCount < award.Count)
                {
                    var name = Manager<ConfigManager>.Instance.GetTbItemConfig().Get(award.Id).Secretname;
                    Manager<NotifyManager>.Instance.Tip($"<color=#5BA028>{name}</color>不足{award.Count}个");
                    return;
                }
            }
        }
       
        var data = m_RidePetConfig.DataList[m_SelectIndex];
        var petKey = data.Id;
        // The message type depends only on whether the pet is a key in PetRideMap, so an entry
        // with level 0 still sends the upgrade type.
        var key = m_Info.PetRideMap.ContainsKey(petKey) ? "骑宠升级" : "骑宠激活";
        Manager<PetManager>.Instance.SendRidePetMsg(key, m_Uid, petKey);
    }

    /// <summary>
    /// Sums the speed bonus of every owned pet at its current level. For a team leader it also
    /// shows the player's walk speed minus that sum: for example, 30 and add 20 displays 10.
    /// </summary>
    private void RefreshSpeedAdd()
    {
        double add = 0;
        foreach (var pet in m_Info.PetRideMap)
        {
            // Pets at level 0 add nothing and are not looked up.
            if (pet.Value > 0)
            {
                var cfg = Manager<ConfigManager>.Instance.GetTbPetRideUpgradeConfig().Get(pet.Key, pet.Value);
                add += cfg.Mspeed;
            }
        }
        var t = "";
        // The second part of the text appears only when the owner is both in a team and its
        // leader.
        if (Manager<TeamManager>.Instance.IsTeam(m_Uid) && Manager<TeamManager>.Instance.IsLeader(m_Uid))
        {
            var p = PlayerDataHolder.GetPlayerFromUid(m_Uid);
            t = $",队员移速{p.walkSpeed - add}%";
        }
        m_Txt_NowAdd.text = $"当前累计移速+{add}%" + t;
    }

    private void OnClickNotice()
    {
        m_Obj_Notice.SetActive(true);
    }

    protected override void Update()
    {
        // Closes the open notice when a left click lands outside its rect, measured with the UI
        // camera.
        if(m_Obj_Notice.activeSelf && Input.GetMouseButtonDown(0) && !RectTransformUtility.RectangleContainsScreenPoint(m_Obj_Notice.transform.rectTransform(), Input.mousePosition, UIManager.UICamera))
        {
            m_Obj_Notice.SetActive(false);
        }
    }

    private void OnEvent(PET_TYPE_EVENT type, object obj)
    {
        if (type == PET_TYPE_EVENT.RIDE_PET_STATE)
        {
            var info = obj as Proto_SC_Pet_Ride;
            // Replies for other players are ignored. The type string separates level updates from
            // ride and hide state updates.
            if (info.KUid == m_Uid && info.Type == "更新骑宠")
            {
                // Levels are merged rather than replaced, so pets missing from the reply keep
                // their known level.
                foreach (var data in info.PetRideMap)
                {
                    m_Info.PetRideMap[data.Key] = data.Value;
                }
                RefreshSpeedAdd();
                // Recomputes the speed text and redraws the selected pet with its new level.
                OnClickRide(m_SelectIndex);
            }
            else if (info.KUid == m_Uid && info.Type == "更新状态")
            {
                m_Info.RideId = info.RideId;
                m_Info.IsHide = info.IsHide;
                // Only the two button titles change; the rows are left as they are.
                var data = m_RidePetConfig.DataList[m_SelectIndex];
                m_Btn_Ride.Title.text = m_Info.RideId == data.Id ? "解除" : "骑乘";
                m_Btn_Show.Title.text = m_Info.IsHide ? "显示" : "隐藏";
            }
        }
    }

    /// <summary>
    /// Groups every upgrade row by pet Id, keeping table order. For example, two rows for pet 5 and
    /// one for pet 7 give lists of 2 and 1; OnClickRide(int) then indexes these lists by level.
    /// </summary>
    private void InitLevelConfig()
    {
        m_LevelConfig = new Dictionary<int, List<PetRideUpgradeConfig>>();
        var all = Manager<ConfigManager>.Instance.GetTbPetRideUpgradeConfig().DataList;
        for (int i = 0; i < all.Count; i++)
        {
            var config = all[i];
            if (!m_LevelConfig.ContainsKey(config.Id))
            {
                m_LevelConfig.Add(config.Id, new List<PetRideUpgradeConfig>());
            }
            m_LevelConfig[config.Id].Add(config);
        }
    }
}
