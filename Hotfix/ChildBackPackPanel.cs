/*
 * Drives the backpack panel for one character, chosen by uid. InitGeneralObjects binds the
 * prefab's references by fixed position and then calls OnInit, which wires the eight equipment
 * slots, clones the attribute cells and subscribes to PlayerDataHolder change events. OnChangeUid
 * loads a character and fills the slots, the bag grid and the attributes. Item changes are batched
 * into one refresh a few frames later, while player changes refresh at once. Tip actions return
 * through OnClickItemCallback, which turns them into manager requests for m_Uid.
 * ClearGeneralObjects must run on teardown: it unsubscribes, kills any pending timer and releases
 * every child component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using cfg;
using cfg.Item;
using Threading;

/// <summary>
/// Implements IUIGeneral. equipType has eight entries, and its length drives both the slot wiring
/// in OnInit and the loop in RefreshEquip, so equipLBtnList must have at least that many widgets
/// and the character's first eight item slots must be the equipped ones.
/// </summary>
public class ChildBackPackPanel : IUIGeneral
{
    //装备精简显示的栏位
    private string[] equipType = new string[]
        {"mz","kj","zd","zd","xie","jz","xl","sj" };
    //人物属性栏位
    private string[] attrs = new string[]
        {"攻击","防御","敏捷","回复","精神","魔攻","生命","魔量","必杀","反击","命中","闪躲","中毒","昏睡","石化","醉酒","混乱","遗忘" };

    /// <summary>
    /// Slot index saved before a second panel or message box opens (discard, split, jewelry repair,
    /// pet choice). DropItem, ApartItem, OnClickRepairJewelry and OnSelectPetCallback read it
    /// instead of taking an index, so it must be set right before each of those panels opens.
    /// </summary>
    private int m_ItemIndex;//道具位置点击时保存下来
    /// <summary>
    /// Holds only the All, Equip and Materials toggles. RefreshItem and the sorted-bag handlers
    /// test them in this order: 0 is the whole bag by real slot, 1 is equipItemList and 2 is
    /// typeItemList.
    /// </summary>
    private Toggle[] page;
    /// <summary>
    /// Slot widgets in the order head, cloth, weapon1, weapon2, boots, ring, trinket, crystal.
    /// Widget i shows and acts on character item slot i, so this order decides which item each
    /// widget displays.
    /// </summary>
    private Com_Item[] equipLBtnList;//装备栏列
    //背包初始化和角色加载需要用到的
    private List<Com_attrs> attrObjList;
    private GameObject upArrow;
    private GameObject downArrow;
    private List<ItemData> equipItemList;//用于装备页显示的东西
    private List<ItemData> typeItemList;//用于分类页显示的东西
    /// <summary>
    /// Id of the pending frame-delayed refresh. 0 means none is scheduled; OnItemDataChanged relies
    /// on this so it never stacks a second timer.
    /// </summary>
    private int m_TimeId;//用于背包更新
    private string m_Uid;
    /// <summary>
    /// -1 when no equipment slot is highlighted; otherwise an index into equipLBtnList whose select
    /// marker may still be on and must be turned off before another highlight is shown.
    /// </summary>
    private int selectedEquipItem = -1;
    private UICharacterEntity mCharacterEntity;
    /// <summary>
    /// Set to true when a tip comes from an equipment slot and to false when it comes from a bag
    /// cell.
    /// </summary>
    private bool isEquipBtnList; //是否为装备栏
    /// <summary>
    /// Prefab path handed out by GetResPath so the loader can instantiate this panel's layout.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/childbackpackpanel.prefab";

    public ReferenceCollector collector;
    public Com_Character m_Com_Character;
    public Com_Item m_Com_head;
    public Com_Item m_Com_ring;
    public Com_Item m_Com_trinket;
    public Com_Item m_Com_weapon2;
    public Com_Item m_Com_weapon1;
    public Com_Item m_Com_cloth;
    public Com_Item m_Com_crystal;
    public Com_Item m_Com_boots;
    public Com_Item m_Com_other;
    public TextMeshProUGUI m_Txt_Tribe;
    public ScrollRect m_URollv_attributeScrollView;
    public Com_attrs m_Com_attrs;
    public CustomButton m_Btn_Healthy;
    public Image m_Img_HealthyState;
    public TextMeshProUGUI m_Txt_HealthyState;
    public GameObject m_Obj_Soul;
    public Image m_Img_DiaoHun;
    public TextMeshProUGUI m_Txt_DiaoHun;
    public CustomToggle m_Tog_All;
    public CustomToggle m_Tog_Equip;
    public CustomToggle m_Tog_Materials;
    public CustomToggle m_Tog_Class4;
    public Com_Back m_Com_Back;
    public CustomButton m_Btn_sort;
    public CustomButton m_Btn_More;
    public GameObject m_Obj_More;
    public Button m_Btn_MoreBg;
    public CustomButton m_Btn_OneKeyRepare;
    public CustomButton m_Btn_OnKeyAraisal;
    public CustomButton m_Btn_SellStone;
    public CustomButton m_Btn_PresonBank;

    private void OnInit()
    {
        // The character display is built from the bound Com_Character. It is refreshed in
        // RefreshEquip and destroyed in OnClear.
        mCharacterEntity = new UICharacterEntity(m_Com_Character.ToCharacterDisplyer());
        // Order must match the character's equipped item slots 0..7, since RefreshEquip and the
        // click handlers index both arrays with the same i.
        equipLBtnList = new Com_Item[] { m_Com_head, m_Com_cloth, m_Com_weapon1, m_Com_weapon2, m_Com_boots, m_Com_ring, m_Com_trinket, m_Com_crystal };
        page = new Toggle[] { m_Tog_All, m_Tog_Equip, m_Tog_Materials, };
        attrObjList = new List<Com_attrs>();
        equipItemList = new List<ItemData>();
        typeItemList = new List<ItemData>();

        // Runs equipType.Length (8) times, so equipLBtnList needs at least eight entries.
        for (int i = 0; i < equipType.Length; i++)
        {
            Com_Item equipbtn = equipLBtnList[i];
            // Copies i so that each lambda captures its own slot number rather than the loop
            // variable's final value.
            int index = i;
            equipbtn.Button.onClick = (GameObject obj) =>
            {
                // Slot 7 is the last widget in equipLBtnList (crystal). When
                // AppManager.IsAdvancedVerSion is false, a click only moves the highlight, clears
                // the bag selection and calls RoleManager.OpenCrystal for this uid; no item tip is
                // shown.
                if (index == 7 && !AppManager.IsAdvancedVerSion)//尚未开通时职业技能栏不可操作
                {
                    // Turns off the previous slot's highlight, unless the same slot is clicked
                    // again, so at most one equipment slot stays marked.
                    if (selectedEquipItem != -1)
                    {
                        GameObject selectObj = equipLBtnList[selectedEquipItem].m_Obj_Select;
                        if (selectObj.activeSelf && selectedEquipItem != index)
                        {
                            selectObj.SetActive(false);
                        }
                    }
                    m_Com_Back.ClearSelect();
                    selectedEquipItem = index;
                    equipLBtnList[selectedEquipItem].m_Obj_Select.SetActive(true);
                    m_Com_other.m_Obj_Select.SetActive(false);
                    Manager<RoleManager>.Instance.OpenCrystal(m_Uid);
                }
                else
                {
                    OnClickEuqipBtn(index);
                }
            };

            // Double-click unequips: if the slot holds an item, it moves to the first empty bag
            // cell through the REMOVE action, and any open item tip is closed.
            equipbtn.Button.onDoubleClick = (GameObject obj) =>
            {
                // Slot 7 never unequips on double-click.
                if (index==7) return;
                // Widget index equals item slot index. For example, a double-click on the boots
                // widget (index 4) reads item slot 4.
                ItemData item = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                if (item == null || item.useFlag == 0)//此位置没有道具则不响应
                {
                    return;
                }
                //卸下道具入背包
                OnClickItemCallback(ITEM_INFO_CLICK_TYPE.REMOVE, index);
                // Closes any item tip that the first click of the double-click may have opened.
                Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
            };
        }

        // Each child row of the scroll content gets six cloned attribute cells. RefreshPlayerAttr
        // pairs cell i with attrs[i], so rows times six must not exceed attrs.Length; for example,
        // 3 rows give 18 cells for the 18 names.
        for (int i = 0; i < m_URollv_attributeScrollView.content.childCount; ++i)
        {
            Transform parentTran = m_URollv_attributeScrollView.content.GetChild(i);
            for (int j = i * 6; j < i * 6 + 6; j++)
            {
                // Clones the template cell's collector object under the current row and wraps it
                // in a new Com_attrs.
                GameObject obj = GameObject.Instantiate(m_Com_attrs.collector.gameObject, parentTran);
                Com_attrs attr = new Com_attrs();
                attr.InitGeneralObjects(obj);
                // Activated explicitly so the clone shows regardless of the template's own active
                // state.
                attr.collector.gameObject.SetActive(true);
                attrObjList.Add(attr);
            }
        }

        // Every toggle change calls RefreshItem, including the toggle being switched off;
        // RefreshItem then reads which toggle is currently on.
        for (int i = 0; i < page.Length; i++)
        {
            page[i].onValueChanged.AddListener((bool ison) =>
            {
                RefreshItem();
            });
        }
        m_Btn_sort.onClick.AddListener(OnSortBtnClick);
        m_Btn_More.onClick.AddListener(OnClickBtnMore);
        // Arrow children are found by name under the More button; each later toggle flips both of
        // them, so only one is visible at a time.
        upArrow = m_Btn_More.transform.Find("ArrowUp").gameObject;
        downArrow = m_Btn_More.transform.Find("ArrowDown").gameObject;
        // The More area's own button and m_Btn_MoreBg both toggle the area closed through the same
        // method as the More button.
        m_Obj_More.GetComponent<Button>().onClick.AddListener(() =>
        {
            OnClickBtnMore();
        });
        m_Btn_OneKeyRepare.onClick.AddListener(OnOneKeyRepareBtnClick);
        m_Btn_OnKeyAraisal.onClick.AddListener(OnOneKeyAraisalBtnClick);
        m_Btn_SellStone.onClick.AddListener(OnClickSellStoneCallback);
        m_Btn_PresonBank.onClick.AddListener(OnClickPresonBackCallback);
        m_Btn_MoreBg.onClick.AddListener(OnClickBtnMore);
        m_Btn_Healthy.onClick.AddListener(OnClickHealthy);

        // Static event subscriptions. They keep this panel referenced until OnClear removes them.
        PlayerDataHolder.OnItemDataChanged += OnItemDataChanged;
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        // The extra slot is not in equipLBtnList. A click shows m_petExpPotion's tip, if set, with
        // a removal action, then moves the highlight from any equipment slot and from the bag to
        // this slot.
        m_Com_other.Button.onClick = (GameObject go) => {
            if (m_petExpPotion != null)
                Manager<ItemManager>.Instance.ShowItem(m_petExpPotion, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.OTHER_EQUIP_REMOVE, OnClickItemCallback);
            //卸下时点击显示
            m_Com_other.m_Obj_Select.SetActive(true);
            // Bounds check, because selectedEquipItem may be -1.
            if(selectedEquipItem >= 0 && selectedEquipItem < equipLBtnList.Length)
                equipLBtnList[selectedEquipItem].m_Obj_Select.SetActive(false);
            m_Com_Back.ClearSelect();
        };
    }


    /// <summary>
    /// Reverses OnInit. It destroys the character display, releases the cloned attribute cells,
    /// unsubscribes from PlayerDataHolder and kills a pending refresh, so OnFrameCallback cannot
    /// run against the lists set to null here.
    /// </summary>
    private void OnClear()
    {
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        for (int i = 0; i < attrObjList.Count; i++)
        {
            attrObjList[i].ClearGeneralObjects();
        }
        attrObjList.Clear();
        attrObjList = null;
        equipItemList.Clear();
        equipItemList = null;
        typeItemList.Clear();
        typeItemList = null;
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChanged;
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        // A non-zero id means a refresh is still scheduled; killing it stops a callback on a
        // cleared panel.
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// 使用 GameObject 来初始化
    /// </summary>
    /// <param name="collectorObj"></param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// 使用 ReferenceCollector 来初始化
    /// </summary>
    /// <param name="collector"></param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // ReferenceMap is read by position. Entries 0 to 31 must appear in exactly this order in
        // the prefab; an entry of the wrong type becomes null through the as-casts below.
        var objs = collector.ReferenceMap;

        m_Com_Character = new Com_Character();
        m_Com_Character.InitGeneralObjects(objs[0] as ExportUI);

        m_Com_head = new Com_Item();
        m_Com_head.InitGeneralObjects(objs[1] as ExportUI);

        m_Com_ring = new Com_Item();
        m_Com_ring.InitGeneralObjects(objs[2] as ExportUI);

        m_Com_trinket = new Com_Item();
        m_Com_trinket.InitGeneralObjects(objs[3] as ExportUI);

        m_Com_weapon2 = new Com_Item();
        m_Com_weapon2.InitGeneralObjects(objs[4] as ExportUI);

        m_Com_weapon1 = new Com_Item();
        m_Com_weapon1.InitGeneralObjects(objs[5] as ExportUI);

        m_Com_cloth = new Com_Item();
        m_Com_cloth.InitGeneralObjects(objs[6] as ExportUI);

        m_Com_crystal = new Com_Item();
        m_Com_crystal.InitGeneralObjects(objs[7] as ExportUI);

        m_Com_boots = new Com_Item();
        m_Com_boots.InitGeneralObjects(objs[8] as ExportUI);

        m_Com_other = new Com_Item();
        m_Com_other.InitGeneralObjects(objs[9] as ExportUI);

        m_Txt_Tribe = objs[10] as TextMeshProUGUI;

        m_URollv_attributeScrollView = objs[11] as ScrollRect;

        m_Com_attrs = new Com_attrs();
        m_Com_attrs.InitGeneralObjects(objs[12] as ExportUI);

        m_Btn_Healthy = objs[13] as CustomButton;

        m_Img_HealthyState = objs[14] as Image;

        m_Txt_HealthyState = objs[15] as TextMeshProUGUI;

        m_Obj_Soul = objs[16] as GameObject;

        m_Img_DiaoHun = objs[17] as Image;

        m_Txt_DiaoHun = objs[18] as TextMeshProUGUI;

        m_Tog_All = objs[19] as CustomToggle;

        m_Tog_Equip = objs[20] as CustomToggle;

        m_Tog_Materials = objs[21] as CustomToggle;

        m_Tog_Class4 = objs[22] as CustomToggle;

        m_Com_Back = new Com_Back();
        m_Com_Back.InitGeneralObjects(objs[23] as ExportUI);

        m_Btn_sort = objs[24] as CustomButton;

        m_Btn_More = objs[25] as CustomButton;

        m_Obj_More = objs[26] as GameObject;

        m_Btn_MoreBg = objs[27] as Button;

        m_Btn_OneKeyRepare = objs[28] as CustomButton;

        m_Btn_OnKeyAraisal = objs[29] as CustomButton;

        m_Btn_SellStone = objs[30] as CustomButton;

        m_Btn_PresonBank = objs[31] as CustomButton;


        // Runs last because OnInit uses nearly every field bound above.
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        // OnClear goes first, while mCharacterEntity, the lists and the child components it
        // touches are still set.
        OnClear();
        collector = null;
        m_Com_Character.ClearGeneralObjects();
        m_Com_Character = null;
        m_Com_head.ClearGeneralObjects();
        m_Com_head = null;
        m_Com_ring.ClearGeneralObjects();
        m_Com_ring = null;
        m_Com_trinket.ClearGeneralObjects();
        m_Com_trinket = null;
        m_Com_weapon2.ClearGeneralObjects();
        m_Com_weapon2 = null;
        m_Com_weapon1.ClearGeneralObjects();
        m_Com_weapon1 = null;
        m_Com_cloth.ClearGeneralObjects();
        m_Com_cloth = null;
        m_Com_crystal.ClearGeneralObjects();
        m_Com_crystal = null;
        m_Com_boots.ClearGeneralObjects();
        m_Com_boots = null;
        m_Com_other.ClearGeneralObjects();
        m_Com_other = null;
        m_Txt_Tribe = null;
        m_URollv_attributeScrollView = null;
        m_Com_attrs.ClearGeneralObjects();
        m_Com_attrs = null;
        m_Btn_Healthy = null;
        m_Img_HealthyState = null;
        m_Txt_HealthyState = null;
        m_Obj_Soul = null;
        m_Img_DiaoHun = null;
        m_Txt_DiaoHun = null;
        m_Tog_All = null;
        m_Tog_Equip = null;
        m_Tog_Materials = null;
        m_Tog_Class4 = null;
        m_Com_Back.ClearGeneralObjects();
        m_Com_Back = null;
        m_Btn_sort = null;
        m_Btn_More = null;
        m_Obj_More = null;
        m_Btn_MoreBg = null;
        m_Btn_OneKeyRepare = null;
        m_Btn_OnKeyAraisal = null;
        m_Btn_SellStone = null;
        m_Btn_PresonBank = null;
    }

    /// <summary>
    /// 打开背包,更换需要显示的角色
    /// </summary>
    /// <param name="uid"></param>
    public void OnChangeUid(string uid)
    {
        // m_Uid is set first because every refresh reads it. RefreshItemList must come before
        // RefreshItem, because the sorted pages display the lists it rebuilds.
        m_Uid = uid;
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        m_Txt_Tribe.text = Manager<PetManager>.Instance.GetTribe(player.Tribe);
        RefreshItemList();
        RefreshEquip();
        RefreshItem();
        RefreshPlayerAttr();
        // Asks the server for this uid's data with index 0, after the local refreshes.
        Manager<ItemManager>.Instance.SendOtherEquip("获取数据", m_Uid, 0);
    }

    /// <summary>
    /// Runs once, five frames after the first item change in a burst. Resetting m_TimeId lets the
    /// next change schedule again. Attributes are not redrawn here; OnPlayerDataChanged handles
    /// them.
    /// </summary>
    private void OnFrameCallback()
    {
        RefreshItemList();
        RefreshEquip();
        RefreshItem();
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
    }

    #region 回调
    /// <summary>
    /// 人物信息变化了，只改属性
    /// </summary>
    /// <param name="uid"></param>
    public void OnPlayerDataChanged(string uid)
    {
        // The events fire for every character, so changes for other uids are ignored.
        if (uid != m_Uid) return;
        //比如上调下减体力、体力上限等
        RefreshPlayerAttr();
        RefreshItem();
    }

    /// <summary>
    /// 自己的道具数据发生变化，如使用、获取
    /// </summary>
    /// <param name="uid"></param>
    public void OnItemDataChanged(string uid)
    {
        if (uid != m_Uid) return;
        // Batches bursts. For example, a bag sort that changes ten slots within five frames
        // schedules one refresh, because later calls find m_TimeId non-zero.
        if (m_TimeId == 0)
        {
            m_TimeId = Timer.AddFrameInvoke(5, OnFrameCallback);
        }
    }
    #endregion
    #region UI
    private void RefreshEquip()
    {
        // Item slots 0..7 are the equipped slots. An empty slot or one with useFlag 0 shows a
        // placeholder icon loaded from the file named by the matching equipType entry.
        List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        var time1 = Time.realtimeSinceStartup;
        for (int i = 0; i < equipType.Length; i++)
        {
            Com_Item item = equipLBtnList[i];
            ItemData itemData = itemDatas[i];
            if (itemData == null || itemData.useFlag == 0)//道具为空时
            {
                item.SetEmpty(true);
                item.m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/BagResource/" + equipType[i] + ".png").SetNativeSize();
            }
            else
            {
                item.SetData(itemDatas[i], true);
                // The m_Obj_Use marker is shown when the item lacks PROTO_ITEM_FLAG_IS_EQUIP and
                // hidden when it has that flag.
                item.m_Obj_Use.gameObject.SetActive(!itemDatas[i].data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_EQUIP));
                item.RefreshDurability();
            }
        }
        var time2= Time.realtimeSinceStartup;
        // Updates the character model with the current player data after the slots are drawn.
        mCharacterEntity.SetPlayerData(PlayerDataHolder.GetPlayerFromUid(m_Uid));
        var time3 = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Page 0 lets Com_Back read the whole bag by uid, so its callbacks receive real slot indexes.
    /// Pages 1 and 2 pass filtered lists, so their callbacks receive list positions and are routed
    /// to the WithSort and SortBag handlers. If none of the three toggles is on, nothing is
    /// redrawn.
    /// </summary>
    private void RefreshItem()
    {
        if (page[0].isOn)
        {
            m_Com_Back.SetData(m_Uid, OnClickBagBtn, null, -1, OnDoubleClickBag);
        }
        else if (page[1].isOn)
        {
            m_Com_Back.SetData(equipItemList, OnClickBagWithSort, m_Uid, OnDoubleClickSortBag);
        }
        else if (page[2].isOn)
        {
            m_Com_Back.SetData(typeItemList, OnClickBagWithSort, m_Uid, OnDoubleClickSortBag);
        }
    }

    private void RefreshItemList()
    {
        // New lists replace the old ones, and Com_Back receives the new references only on the
        // next RefreshItem, which is why every caller runs RefreshItem afterwards.
        equipItemList = new List<ItemData>();
        typeItemList = new List<ItemData>();

        List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        //第9位之后为背包位置
        for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < itemDatas.Count; i++)
        {
            //______原结构中type小于23认为是装备
            if (itemDatas[i] != null && itemDatas[i].useFlag == 1 && itemDatas[i].data.Type < 23)
            {
                equipItemList.Add(itemDatas[i]);
            }
            if (itemDatas[i] != null && itemDatas[i].useFlag == 1 && itemDatas[i].data.Type >= 23)
            {
                typeItemList.Add(itemDatas[i]);
            }
        }
    }

    private void RefreshPlayerAttr()
    {
        // Cell i gets attribute name attrs[i] plus the uid, and reads its own value.
        for (int i = 0; i < attrObjList.Count; i++)
        {
            attrObjList[i].SetData(attrs[i], m_Uid);
        }

        PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        // Injury picks both the status sprite and its text through PetManager.
        m_Img_HealthyState.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(player.Injury));
        m_Img_HealthyState.SetNativeSize();
        m_Txt_HealthyState.text = Manager<PetManager>.Instance.GetHealthyWord(player.Injury);
        // A positive Penalty shows the soul section with the count; for example, Penalty 2
        // displays 掉魂×2. Zero or less hides it.
        if (player.Penalty > 0)
        {
            m_Obj_Soul.SetActive(true);
            m_Txt_DiaoHun.text = $"掉魂×{player.Penalty}";
        }
        else
            m_Obj_Soul.gameObject.SetActive(false);
    }
    #endregion
    #region 道具交互
    /// <summary>
    /// Equipment slot click: moves the highlight, clears the bag selection and shows the slot's tip
    /// without comparison. An empty slot shows nothing, because ShowTips ignores null and useFlag
    /// 0.
    /// </summary>
    private void OnClickEuqipBtn(int index)
    {
        if (selectedEquipItem != -1)
        {
            GameObject selectObj = equipLBtnList[selectedEquipItem].m_Obj_Select;
            if (selectObj.activeSelf && selectedEquipItem != index)
            {
                selectObj.SetActive(false);
            }
        }
        selectedEquipItem = index;
        equipLBtnList[index].m_Obj_Select.SetActive(true);
        m_Com_other.m_Obj_Select.SetActive(false);
        m_Com_Back.ClearSelect();
        ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
        isEquipBtnList = true;
        ShowTips(itemData, false);
    }

    /// <summary>
    /// Bag click on the All page: index is a real slot. Any equipment highlight is cleared and
    /// selectedEquipItem reset to -1.
    /// </summary>
    private void OnClickBagBtn(int index)
    {
        if (selectedEquipItem != -1)
        {
            GameObject selectObj = equipLBtnList[selectedEquipItem].m_Obj_Select;
            if (selectObj.activeSelf && selectedEquipItem != index)
            {
                selectObj.SetActive(false);
            }
            selectedEquipItem = -1;
        }
        m_Com_other.m_Obj_Select.SetActive(false);
        // Cells at or beyond itemGridNum are locked; clicking one requests an extra cell instead
        // of showing a tip.
        if (index >= (PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum))
        {
            AddItemCell();
            return;
        }

        ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
        isEquipBtnList = false;
        ShowTips(itemData);
    }

    /// <summary>
    /// Bag click on a filtered page: index is a position in equipItemList or typeItemList, not a
    /// slot.
    /// </summary>
    private void OnClickBagWithSort(int index)
    {
        if (selectedEquipItem != -1)
        {
            GameObject selectObj = equipLBtnList[selectedEquipItem].m_Obj_Select;
            if (selectObj.activeSelf && selectedEquipItem != index)
            {
                selectObj.SetActive(false);
            }
            selectedEquipItem = -1;
        }
        m_Com_other.m_Obj_Select.SetActive(false);
        // Adds 8 before comparing with itemGridNum. For example, with itemGridNum 28, position 20
        // gives 28 and requests a new cell instead of a tip.
        if ((index + 8) >= (PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum))
        {
            AddItemCell();
            return;
        }
        // A position past the end of the active list leaves itemData null, so ShowTips shows
        // nothing.
        ItemData itemData = null;
        if (page[1].isOn)
        {
            if (index < equipItemList.Count)
            {
                itemData = equipItemList[index];
            }
        }
        else if (page[2].isOn)
        {
            if (index < typeItemList.Count)
            {
                itemData = typeItemList[index];
            }
        }
        isEquipBtnList = false;
        ShowTips(itemData);
    }

    /// <summary>
    /// Double-click on the All page. It acts only on items with PROTO_ITEM_FLAG_APPRAISAL in
    /// unlocked cells. Types 64, 66, 61, 38 and 65 each have their own action; otherwise Type below
    /// 23, or TypeUseFlag set, means plain use. Any other item does nothing.
    /// </summary>
    private void OnDoubleClickBag(int index)
    {
        if (index >= (PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum))
        {
            return;
        }
        ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
        if (itemData == null || itemData.useFlag == 0)
        {
            return;
        }

        if (!itemData.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))
        {
            return;
        }

        if (itemData.data.Type == 64)
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.SELF_CHOICE_GIFT, index);//选择性礼包
        else if (itemData.data.Type == 66)
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.OTHER_EQUIP_USE, index);
        else if (itemData.data.Type == 61)
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.GEM_BAG_USE, index);
        else if (itemData.data.Type == 38)
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.GEM_MIX, index);
        else if (itemData.data.Type == 65)
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.CHOSE_PET_USE, index);
        else if (itemData.data.Type < 23 || (itemData.data.Type >= 23 && itemData.data.TypeUseFlag))
        {
            // Only plain use closes the tip here; the other branches open their own panels or send
            // their own requests.
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.USE, index);//分类页面
            Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
        }
    }
    /// <summary>
    /// Same checks and type dispatch as OnDoubleClickBag. Since index is a list position, each
    /// action receives itemData.data.Index, the item's own slot.
    /// </summary>
    private void OnDoubleClickSortBag(int index)
    {
        // Compared with itemGridNum without the +8 offset used in OnClickBagWithSort.
        if (index >= (PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum))
        {
            return;
        }
        ItemData itemData = null;
        if (page[1].isOn)
        {
            if (index < equipItemList.Count)
            {
                itemData = equipItemList[index];
            }
        }
        else if (page[2].isOn)
        {
            if (index < typeItemList.Count)
            {
                itemData = typeItemList[index];
            }
        }
        if (itemData == null || itemData.useFlag == 0)
        {
            return;
        }
        if (!itemData.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))
        {
            return;
        }

        if (itemData.data.Type == 64)
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.SELF_CHOICE_GIFT, itemData.data.Index);//选择性礼包
        else if (itemData.data.Type == 66)
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.OTHER_EQUIP_USE, itemData.data.Index);
        else if (itemData.data.Type == 61)
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.GEM_BAG_USE, itemData.data.Index);
        else if (itemData.data.Type == 38)
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.GEM_MIX, itemData.data.Index);
        else if (itemData.data.Type == 65)
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.CHOSE_PET_USE, itemData.data.Index);
        else if (itemData.data.Type < 23 || (itemData.data.Type >= 23 && itemData.data.TypeUseFlag))
        {
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.USE, itemData.data.Index);//分类页面
            Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
        }
    }

    //点击道具时选择显示Tips,是否对比装备取决于showCompare变量（为false时单独显示）
    private void ShowTips(ItemData iteminfo, bool showCompare = true)
    {
        // Shows nothing for null or unused entries, so callers may pass empty slots directly.
        if (iteminfo != null && iteminfo.useFlag == 1)
        {
            Vector2 position = Vector2.zero;
            //----------------左边
            if (iteminfo.data.Index < CharacterDefine.EQUIPMENT_COUNT)
            {
                position = new Vector2(268, 0);
            }
            //----------------右边
            else
            {
                position = new Vector2(-252.4f, 0);
            }

            //在道具可以使用时且道具可以使用在身上、 参数为True时会进行装备检测： 若检测到是装备并且自身该位置已装备道具则进行比较显示，反之（为空）或 false时进行单独显示
            if (showCompare && iteminfo.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL) && Manager<ItemManager>.Instance.IsEquip(iteminfo.data))
            {
                ItemData equipedItem = Manager<ItemManager>.Instance.GetEuqipedItem(iteminfo.data.Type, m_Uid);
                if (equipedItem == null)
                {
                    Manager<ItemManager>.Instance.ShowItem(iteminfo.data, position, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.BACKPACK, OnClickItemCallback);
                }
                else
                {
                    // The compare view takes no position argument.
                    Manager<ItemManager>.Instance.ShowEuqipCompare(iteminfo.data, equipedItem.data, ITEM_INFO_PANEL_TYPE.BACKPACK, OnClickItemCallback);
                }
            }

            else
            {
                Manager<ItemManager>.Instance.ShowItem(iteminfo.data, position, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.BACKPACK, OnClickItemCallback);
            }
        }
    }

    #endregion
    #region 回调
    /// <summary>
    /// Handles actions chosen in item tips and from double-clicks. index is read as a slot in
    /// m_Uid's item list. Actions that open a second panel save the slot in m_ItemIndex first,
    /// because that panel's callback receives no slot.
    /// </summary>
    private void OnClickItemCallback(ITEM_INFO_CLICK_TYPE type, int index)
    {
        switch (type)
        {
            case ITEM_INFO_CLICK_TYPE.BLANK: //空白不需要操作
                break;
            case ITEM_INFO_CLICK_TYPE.USE:
                // Uses the item once at the player's current location, with no pet target, no
                // choice (-1) and a count of 1.
                Manager<ItemManager>.Instance.SendUseItem(PlayerDataHolder.location.x, PlayerDataHolder.location.y, index, m_Uid, 0, -1, 1);
                break;
            case ITEM_INFO_CLICK_TYPE.DISCARD:
                ItemData itemData1 = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                // Discarding needs an occupied slot with at least one item in the stack.
                if ((itemData1 == null) || (itemData1.useFlag == 0) || (itemData1.data.Pile < 1))
                {
                    return;
                }
                m_ItemIndex = index;
                UIManager.GetUIPanel<ItemOperatePanel>().Open(itemData1.data, DropItem, "丢弃");
                break;
            case ITEM_INFO_CLICK_TYPE.SPLIT:
                ItemData itemData2 = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                if ((itemData2 == null) || (itemData2.useFlag == 0) || (itemData2.data.Pile < 1))
                {
                    return;
                }
                // Splitting needs a stack of at least 2; a single item only shows a tip.
                if (itemData2.data.Pile < 2)
                {
                    Manager<NotifyManager>.Instance.Tip("只有1个道具，无法拆分");
                    return;
                }
                m_ItemIndex = index;
                UIManager.GetUIPanel<ItemOperatePanel>().Open(itemData2.data, ApartItem, "拆分");
                break;
            case ITEM_INFO_CLICK_TYPE.REMOVE:
                // A return value of 0 from GetFirtEmptyCell is taken as a full bag. Otherwise the
                // equipped item moves from index to that cell.
                int itemEmptyIndex = Manager<ItemManager>.Instance.GetFirtEmptyCell(m_Uid);
                if (itemEmptyIndex == 0)
                {
                    Manager<NotifyManager>.Instance.Tip("背包已满，无法卸下装备");
                    return;
                }
                Manager<ItemManager>.Instance.SendItemMove(index, itemEmptyIndex, m_Uid);
                break;
            case ITEM_INFO_CLICK_TYPE.APPRAISAL:
                // Sends the appraisal request for the slot and closes the tip.
                Manager<MakeManager>.Instance.SendProduction("鉴定道具", m_Uid, index);
                Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
                break;
            case ITEM_INFO_CLICK_TYPE.REPAIR:
                ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                // Type 14 or below uses the regular repair request; IsNoticeThisTime chooses
                // whether the price is asked for first. Other types are looked up in the jewelry
                // config: a found entry shows its Cost in a confirmation box whose callback
                // repairs m_ItemIndex, and a missing entry shows a cannot-repair tip.
                if (itemData.data.Type <= 14)
                {
                    if (Manager<MakeManager>.Instance.IsNoticeThisTime)
                        Manager<MakeManager>.Instance.SendRepair("单个修理价格", m_Uid, index);
                    else
                        Manager<MakeManager>.Instance.SendRepair("单个修理", m_Uid, index);
                }
                else
                {
                    var jCfg = Manager<ConfigManager>.Instance.GetTbJewelryItemHashConfig().GetOrDefault(itemData.data.Id);
                    if (jCfg != null)
                    {
                        m_ItemIndex = index;
                        var clientData = new MessageClientData();
                        clientData.message = "本次修理需要消耗：";
                        clientData.showItem = jCfg.Cost;
                        clientData.callback = OnClickRepairJewelry;
                        Manager<NotifyManager>.Instance.ShowMessageClientBox(clientData);
                    }
                    else Manager<NotifyManager>.Instance.Tip("这件首饰无法修理");
                }
                break;
            case ITEM_INFO_CLICK_TYPE.COMPOUND:
                Manager<ItemManager>.Instance.SendPetUpStarMessage("升星卡合成", index, m_Uid);
                break;
            case ITEM_INFO_CLICK_TYPE.OTHER_EQUIP_USE:
                Manager<ItemManager>.Instance.SendOtherEquip("穿戴装备", m_Uid, index);
                break;
            case ITEM_INFO_CLICK_TYPE.OTHER_EQUIP_REMOVE:
                // Sends the fixed value 1 instead of index.
                Manager<ItemManager>.Instance.SendOtherEquip("卸下装备", m_Uid, 1);
                break;
            case ITEM_INFO_CLICK_TYPE.GEM_BAG_USE:
                // Builds one choice per gem config row: Id is the row's first Lvids entry, Index
                // is the row id and Target is the bag slot. OnSelectGemCallback reads Target back
                // to find the bag.
                var gemList = new List<Proto_ItemData>();
                var list = Manager<ConfigManager>.Instance.GetTbGemLvIdsConfig().DataList;
                for (int i = 0; i < list.Count; ++i)
                {
                    Proto_ItemData gemItem = new Proto_ItemData();
                    gemItem.Name = list[i].Name;
                    gemItem.Id = list[i].Lvids[0];
                    gemItem.Index = list[i].Id;
                    gemItem.Target = index;
                    gemList.Add(gemItem);
                }
                ChoseItemPanelData panelData = new ChoseItemPanelData();
                panelData.itemListData = gemList;
                panelData.listType = 5;
                panelData.action = OnSelectGemCallback;
                panelData.position = Vector2.zero;
                panelData.title = "选择宝石";
                var panel = UIManager.GetUIPanel<ChoseItemPanel>();
                // The choice panel opens only if it is not in the middle of closing.
                if (panel.eUIState != EUIState.Closing)
                {
                    panel.Open(panelData);
                }
                break;
            case ITEM_INFO_CLICK_TYPE.GEM_MIX:
                ItemData gemBagData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                // Only an occupied gem slot with a non-empty stack opens the source view, which is
                // keyed by the item's Id.
                if ((gemBagData == null) || (gemBagData.useFlag == 0) || (gemBagData.data.Pile < 1))
                {
                    return;
                }
                Manager<ItemManager>.Instance.GoToSource(192, gemBagData.data.Id);
                break;
            case ITEM_INFO_CLICK_TYPE.SELF_CHOICE_GIFT:
                var choiceList = new List<Proto_ItemData>();
                ItemData giftBagData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                // Each MapNum entry becomes one choice: the key is parsed as the item id, used for
                // both Id and Index, and the value becomes Pile. Target holds the gift's slot.
                // With no effect config for the gift, no panel opens.
                var itemEffect = Manager<ConfigManager>.Instance.GetTbItemEffectConfig().GetOrDefault(giftBagData.data.Id);
                if (itemEffect != null)
                {
                    foreach (var pair in itemEffect.MapNum)
                    {
                        Proto_ItemData giftItem = new Proto_ItemData();
                        int id = pair.Key.ToInt();
                        var config = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(id);
                        giftItem.Name = config.Secretname;
                        giftItem.Id = id;
                        giftItem.Index = id;
                        giftItem.Target = index;
                        giftItem.Pile = (int)pair.Value;
                        choiceList.Add(giftItem);
                    }
                    ChoseItemPanelData panelData1 = new ChoseItemPanelData();
                    panelData1.itemListData = choiceList;
                    panelData1.listType = 6;
                    panelData1.action = OnSelectGiftBagCallback;
                    panelData1.position = Vector2.zero;
                    panelData1.title = "选择奖励";
                    var panel1 = UIManager.GetUIPanel<ChoseItemPanel>();
                    if (panel1.eUIState != EUIState.Closing)
                    {
                        panel1.Open(panelData1);
                    }
                }
                break;
            case ITEM_INFO_CLICK_TYPE.CHOSE_PET_USE:
                {
                    // The slot is saved because OnSelectPetCallback receives only the chosen pet.
                    m_ItemIndex = index;
                    PetSelectStruct selectStruct = new PetSelectStruct();
                    selectStruct.uid = m_Uid;
                    selectStruct.callback = OnSelectPetCallback;
                    selectStruct.type = EPetSelectType.NORMAL;
                    UIManager.GetUIPanel<PetSelectPanel>().Open(selectStruct);
                }
                break;
            case ITEM_INFO_CLICK_TYPE.WAY_FINDING:  //导航
                m_ItemIndex = index;
                //传送
                if (PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index].data.Id == 883228)
                {
                    var point = Manager<ConfigManager>.Instance.GetTbItemResourceConfig().GetOrDefault(203).WarpPoint;
                    MapPoint mapPoint = new MapPoint((ushort)point[0], (ushort)point[1], (ushort)point[2]);
                    Manager<PlayerManager>.Instance.playerEntity.GeneralPointMoveTo(mapPoint, null);
                    break;
                }
                break;
            case ITEM_INFO_CLICK_TYPE.BATCH_USE:
                ItemData itemData3 = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                // The quantity prompt is capped at the stack size, and BatchUseCallback sends the
                // chosen count.
                UIManager.GetUIPanel<ItemOperatePanel>().Open(itemData3.data, BatchUseCallback, "使 用", itemData3.data.Pile);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 丢弃道具
    /// </summary>
    /// <param name="num"></param>
    /// <param name="info"></param>
    private void DropItem(int num, Proto_ItemData info)
    {
        // num comes from ItemOperatePanel; the slot comes from m_ItemIndex, set when the discard
        // panel opened.
        Manager<ItemManager>.Instance.SendBackPackMessage("丢弃道具", m_ItemIndex, num, m_Uid);
    }

    /// <summary>
    /// 拆分道具
    /// </summary>
    /// <param name="num"></param>
    /// <param name="info"></param>
    private void ApartItem(int num, Proto_ItemData info)
    {
        // A split needs an empty cell for the new stack, so a full bag (0) stops it before the
        // request.
        if (Manager<ItemManager>.Instance.GetFirtEmptyCell(m_Uid) == 0)
        {
            Manager<NotifyManager>.Instance.Tip("背包已满，无法拆分");
            return;
        }
        Manager<ItemManager>.Instance.SendBackPackMessage("拆分道具", m_ItemIndex, num, m_Uid);
    }

    #region 按钮回调
    //整理背包回调
    private void OnSortBtnClick()
    {
        // Clears the fast-equip entries for this uid before asking the server to sort the bag.
        Manager<ItemManager>.Instance.CleanFastEquipByUid(m_Uid);
        Manager<ItemManager>.Instance.SendBackPackMessage("整理背包", m_Uid);
    }

    //一键修理按钮回调
    private void OnOneKeyRepareBtnClick()
    {
        // The month card has expired when MonthCardTime minus server time is zero or less. An
        // offer box then opens, its callback closes the backpack, and the More area is toggled
        // shut.
        if ((PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime()) <= 0)
        {
            string message = "您尚未开通月卡功能，无法进行一键修理，是否开通月卡权限?";
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(3, message, () =>
            {
                UIManager.GetUIPanel<BackPackPanel>().Close();
            });
            OnClickBtnMore();
            return;
        }
        // IsNoticeThisTime chooses between asking for the total price first and repairing
        // directly; -1 means all items rather than one slot.
        if (Manager<MakeManager>.Instance.IsNoticeThisTime)
            Manager<MakeManager>.Instance.SendRepair("一键修理价格", m_Uid, -1);
        else
            Manager<MakeManager>.Instance.SendRepair("一键修理", m_Uid, -1);
        OnClickBtnMore();
    }

    //一键鉴定按钮回调
    private void OnOneKeyAraisalBtnClick()
    {
        if ((PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime()) <= 0)
        {
            string message = "您尚未开通月卡功能，无法进行一键鉴定，是否开通月卡权限?";
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(3, message, () =>
            {
                UIManager.GetUIPanel<BackPackPanel>().Close();
            });
            OnClickBtnMore();
            return;
        }
        Manager<ItemManager>.Instance.SendBackPackMessage("一键鉴定", m_Uid);
        OnClickBtnMore();
    }

    private void AddItemCell()
    {
        Manager<ItemManager>.Instance.SendBackPackMessage("增加道具栏", m_Uid);
    }

    //打开关闭更多按钮区域
    private void OnClickBtnMore()
    {
        // Flips the area and both arrows together, so they stay in step only if they start in
        // matching states.
        m_Obj_More.SetActive(!m_Obj_More.activeSelf);
        upArrow.SetActive(!upArrow.activeSelf);
        downArrow.SetActive(!downArrow.activeSelf);
        if (m_Obj_More.activeSelf)
        {
            // When the area opens, the sell-stone button is shown only while month-card time
            // remains.
            int endTime = PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime();
            m_Btn_SellStone.gameObject.SetActive(endTime > 0);
        }
    }

    //远程出售魔石按钮回调
    private void OnClickSellStoneCallback()
    {
        if ((PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime()) <= 0)
        {
            string message = "您尚未开通月卡功能，无法使用远程出售魔石";
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(2, message, () =>
            {
                UIManager.GetUIPanel<BackPackPanel>().Close();
            });
            OnClickBtnMore();
            return;
        }
        Manager<ActivityManager>.Instance.SendActivity("远程出售魔石", m_Uid, 0, 19, "", 0);
        // Toggles the More area directly, like OnClickBtnMore but without the sell-stone
        // visibility update, which matters only when opening.
        m_Obj_More.SetActive(!m_Obj_More.activeSelf);
        upArrow.SetActive(!upArrow.activeSelf);
        downArrow.SetActive(!downArrow.activeSelf);
    }

    //随身银行仓库按钮回调
    private void OnClickPresonBackCallback()
    {
        if ((PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime()) <= 0)
        {
            string message = "您尚未开通月卡功能，无法使用随身银行仓库";
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(1, message, () =>
            {
                UIManager.GetUIPanel<BackPackPanel>().Close();
            });
            OnClickBtnMore();
            return;
        }
        Manager<ActivityManager>.Instance.SendActivity("远程个人仓库", m_Uid, 0, 19, "", 0);
        m_Obj_More.SetActive(!m_Obj_More.activeSelf);
        upArrow.SetActive(!upArrow.activeSelf);
        downArrow.SetActive(!downArrow.activeSelf);
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="gemData"></param>
    private void OnSelectGemCallback(Proto_ItemData gemData)
    {
        // gemData.Target is the gem bag's slot. The quantity prompt is capped at that stack, and
        // the chosen gem's Index (its config row id) goes out as choseId.
        var gemItemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[gemData.Target];
        UIManager.GetUIPanel<ItemOperatePanel>().Open(gemItemData.data, (int num, Proto_ItemData gemBag) =>
        {
            SendBatchUseItem(num, gemBag.Index, gemData.Index);
        }, "使 用", gemItemData.data.Pile);
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="giftBag"></param>
    private void OnSelectGiftBagCallback(Proto_ItemData giftBag)
    {
        // Uses one gift bag (slot in Target) with the chosen reward item id (Index) as the choice.
        SendBatchUseItem(1, giftBag.Target, giftBag.Index);
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="num"></param>
    /// <param name="itemData"></param>
    private void BatchUseCallback(int num, Proto_ItemData itemData)
    {
        // Uses num items from the slot in itemData.Index, with choice 0.
        SendBatchUseItem(num, itemData.Index, 0);
    }

    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="num"></param>
    /// <param name="useIndex"></param>
    /// <param name="choseId"></param>
    private void SendBatchUseItem(int num, int useIndex, int choseId)
    {
        // Shared use request: player location, slot, uid, no pet (0), choice id and count.
        Manager<ItemManager>.Instance.SendUseItem(PlayerDataHolder.location.x, PlayerDataHolder.location.y, useIndex, m_Uid, 0, choseId, num);
    }


    /// <summary>
    /// 人物治疗按钮回调
    /// </summary>
    private void OnClickHealthy()
    {
        // The month card is checked before injury, so an expired card shows its tip even when no
        // treatment is needed.
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        if ((player.MonthCardTime - TimeManager.GetServerTime()) <= 0)
        {
            string message = "需要先开通月卡才能治疗哦！";
            Manager<NotifyManager>.Instance.Tip(message);
            return;
        }
        if (player.Injury <= 0)
        {
            Manager<NotifyManager>.Instance.Tip("不需要治疗");
            return;
        }
        Proto_CS_SelectObj obj = new Proto_CS_SelectObj();
        obj.Type = "月卡治疗";
        obj.KUid = m_Uid;
        // Sends the treatment request for this uid as a select-object message.
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, obj);
    }

    /// <summary>
    /// 首饰修理
    /// </summary>
    private void OnClickRepairJewelry(int index, bool isEnough)
    {
        // Both arguments are ignored; the slot comes from m_ItemIndex, set when the repair box
        // opened.
        Manager<MakeManager>.Instance.SendJewelryMergeMsg("首饰维修", m_Uid, m_ItemIndex);
    }

    /// <summary>
    /// 回调-选择宠物
    /// </summary>
    /// <param name="petindex"></param>
    private void OnSelectPetCallback(int petindex)
    {
        // Adds 1 to the chosen pet index before sending, and uses the item slot saved in
        // m_ItemIndex with a count of 1.
        Manager<ItemManager>.Instance.SendUseItem(PlayerDataHolder.location.x, PlayerDataHolder.location.y, m_ItemIndex, m_Uid, petindex + 1, -1, 1);
    }
    #endregion
    #endregion
    /// <summary>
    /// Public and set from outside this class. A click on the extra slot shows its tip only when it
    /// is non-null.
    /// </summary>
    public Proto_ItemData m_petExpPotion;//记录经验药水的信息
}
