/*
 * Runs a two-page production window: a recipe page that requests and shows crafting data for the
 * chosen character, and a gem page that lists gem tiers the player can upgrade to. Open stores the
 * target page, item and optional recipe data. OnShow runs Init, which wires listeners and
 * subscribes to MakeManager events, and then hands OnChangeUid to Com_Mulit, where the starting
 * tab is chosen. Recipe requests and gem upgrades go out through MakeManager, and the replies come
 * back through OnEvent, which redraws the matching page. OnDestroy unsubscribes and clears the
 * cell wrapper caches that the two scroll lists fill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using Hotfix.Core;
using cfg;
using cfg.Item;
using cfg.Other;

public partial class ProductionPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath; that prefab's ReferenceCollector must list its
    /// references in the exact order InitGeneralObjects reads them.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/productionpanel.prefab";
    public ReferenceCollector collector = null;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public GameObject m_Obj_LeftMedicine;
    public LoopGridScroll m_GRoll_LeftScrollView;
    public Com_Item m_Com_Item;
    public TMP_Dropdown m_Drd_LeftItem;
    public GameObject m_Obj_LeftEmpty;
    public GameObject m_Obj_LeftGemStone;
    public LoopGridScroll m_GRoll_LeftGemStone;
    public Com_ChoseItem m_Com_ChoseItem;
    public TMP_Dropdown m_Drd_LeftGemStone;
    public Toggle m_UTog_OnlyBackpack;
    public GameObject m_Obj_GemEmpty;
    public GameObject m_Obj_Make;
    public GameObject m_Obj_Top;
    public TextMeshProUGUI m_Txt_level;
    public Com_GreenBatEpx m_Com_GreenBatEpx;
    public Image m_Img_Type;
    public Image m_Img_MakeBack;
    public Com_Item m_Com_MakeItem;
    public CustomButton m_Btn_MakeItemMuBan;
    public Com_Item m_Com_Item1;
    public Com_Item m_Com_Item2;
    public Com_Item m_Com_Item3;
    public Com_Item m_Com_Item4;
    public Com_Item m_Com_Item5;
    public CustomButton m_Btn_IsUseBagBtn;
    public GameObject m_Obj_UseBagSelected;
    public CustomButton m_Btn_IsPutInBagBtn;
    public GameObject m_Obj_PutInBagSelected;
    public TextMeshProUGUI m_Txt_ItemCountText;
    public CustomButton m_Btn_MinusButton;
    public CustomButton m_Btn_AddButton;
    public CustomButton m_Btn_MaxButton;
    public Com_Money m_Com_Money;
    public CustomButton m_Btn_MakeSubmit;
    public Com_TipBtn m_Com_TipBtn;
    public GameObject m_Obj_GemStone;
    public GameObject m_Obj_GemRightNotEmpty;
    public Com_TipBtn m_Com_GemTipBtn;
    public TextMeshProUGUI m_Txt_GemUpgradeNotice;
    public Com_Item m_Com_NewGem;
    public Com_Item m_Com_GemUpItem1;
    public Com_Money m_Com_GemUpgradelMoney;
    public CustomButton m_Btn_Upgrade;
    public GameObject m_Obj_GemRightEmpty;
    public Com_Currency m_Currency;
    public GameObject m_Obj_SuccessWin;
    public Com_Item m_Com_SuccessItem;
    public ScrollRect m_Rollv_SuccessItemScrollView;
    public CustomButton m_Btn_SuccessSubmit;
    public CustomButton m_Btn_CloseEx;

    public string GetResPath() => RESPATH;

    /// <summary>
    /// Looks up the ReferenceCollector on the given object; if there is none the call does nothing
    /// and every field keeps its previous value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();

        if(collector != null)
            InitGeneralObjects(collector);
    }

    /// <summary>
    /// Binds fields by position: each assignment takes the next slot of ReferenceMap, so this order
    /// must match the prefab's reference list exactly, and adding, removing or reordering one field
    /// shifts every field after it. A slot of the wrong type becomes null through the as cast
    /// rather than throwing.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap; 

        var index = 0;


        m_Btn_Close = objs[index] as CustomButton;
        index++;

        m_Txt_Title = objs[index] as TextMeshProUGUI;
        index++;

        m_Obj_TabList = objs[index] as GameObject;
        index++;

        m_Tog_Tab_1 = objs[index] as CustomToggle;
        index++;

        m_Tog_Tab_2 = objs[index] as CustomToggle;
        index++;

        m_Tog_Tab_3 = objs[index] as CustomToggle;
        index++;

        m_Tog_Tab_4 = objs[index] as CustomToggle;
        index++;

        m_Tog_Tab_5 = objs[index] as CustomToggle;
        index++;

        // Composite widgets get a new wrapper object that binds its own references from the
        // ExportUI stored in this slot.
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Obj_Default = objs[index] as GameObject;
        index++;

        m_Obj_LeftMedicine = objs[index] as GameObject;
        index++;

        m_GRoll_LeftScrollView = objs[index] as LoopGridScroll;
        index++;

        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Drd_LeftItem = objs[index] as TMP_Dropdown;
        index++;

        m_Obj_LeftEmpty = objs[index] as GameObject;
        index++;

        m_Obj_LeftGemStone = objs[index] as GameObject;
        index++;

        m_GRoll_LeftGemStone = objs[index] as LoopGridScroll;
        index++;

        m_Com_ChoseItem = new Com_ChoseItem();
        m_Com_ChoseItem.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Drd_LeftGemStone = objs[index] as TMP_Dropdown;
        index++;

        m_UTog_OnlyBackpack = objs[index] as Toggle;
        index++;

        m_Obj_GemEmpty = objs[index] as GameObject;
        index++;

        m_Obj_Make = objs[index] as GameObject;
        index++;

        m_Obj_Top = objs[index] as GameObject;
        index++;

        m_Txt_level = objs[index] as TextMeshProUGUI;
        index++;

        m_Com_GreenBatEpx = new Com_GreenBatEpx();
        m_Com_GreenBatEpx.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Img_Type = objs[index] as Image;
        index++;

        m_Img_MakeBack = objs[index] as Image;
        index++;

        m_Com_MakeItem = new Com_Item();
        m_Com_MakeItem.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Btn_MakeItemMuBan = objs[index] as CustomButton;
        index++;

        m_Com_Item1 = new Com_Item();
        m_Com_Item1.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_Item2 = new Com_Item();
        m_Com_Item2.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_Item3 = new Com_Item();
        m_Com_Item3.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_Item4 = new Com_Item();
        m_Com_Item4.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_Item5 = new Com_Item();
        m_Com_Item5.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Btn_IsUseBagBtn = objs[index] as CustomButton;
        index++;

        m_Obj_UseBagSelected = objs[index] as GameObject;
        index++;

        m_Btn_IsPutInBagBtn = objs[index] as CustomButton;
        index++;

        m_Obj_PutInBagSelected = objs[index] as GameObject;
        index++;

        m_Txt_ItemCountText = objs[index] as TextMeshProUGUI;
        index++;

        m_Btn_MinusButton = objs[index] as CustomButton;
        index++;

        m_Btn_AddButton = objs[index] as CustomButton;
        index++;

        m_Btn_MaxButton = objs[index] as CustomButton;
        index++;

        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Btn_MakeSubmit = objs[index] as CustomButton;
        index++;

        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Obj_GemStone = objs[index] as GameObject;
        index++;

        m_Obj_GemRightNotEmpty = objs[index] as GameObject;
        index++;

        m_Com_GemTipBtn = new Com_TipBtn();
        m_Com_GemTipBtn.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Txt_GemUpgradeNotice = objs[index] as TextMeshProUGUI;
        index++;

        m_Com_NewGem = new Com_Item();
        m_Com_NewGem.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_GemUpItem1 = new Com_Item();
        m_Com_GemUpItem1.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_GemUpgradelMoney = new Com_Money();
        m_Com_GemUpgradelMoney.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Btn_Upgrade = objs[index] as CustomButton;
        index++;

        m_Obj_GemRightEmpty = objs[index] as GameObject;
        index++;

        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Obj_SuccessWin = objs[index] as GameObject;
        index++;

        m_Com_SuccessItem = new Com_Item();
        m_Com_SuccessItem.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Rollv_SuccessItemScrollView = objs[index] as ScrollRect;
        index++;

        m_Btn_SuccessSubmit = objs[index] as CustomButton;
        index++;

        m_Btn_CloseEx = objs[index] as CustomButton;
        index++;

    }

    /// <summary>
    /// Drops every reference; each wrapper is cleared before being nulled, and the wrappers are
    /// called directly, so InitGeneralObjects must have run first.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Obj_LeftMedicine = null;
        m_GRoll_LeftScrollView = null;
        this.m_Com_Item.ClearGeneralObjects();
        this.m_Com_Item = null;
        m_Drd_LeftItem = null;
        m_Obj_LeftEmpty = null;
        m_Obj_LeftGemStone = null;
        m_GRoll_LeftGemStone = null;
        this.m_Com_ChoseItem.ClearGeneralObjects();
        this.m_Com_ChoseItem = null;
        m_Drd_LeftGemStone = null;
        m_UTog_OnlyBackpack = null;
        m_Obj_GemEmpty = null;
        m_Obj_Make = null;
        m_Obj_Top = null;
        m_Txt_level = null;
        this.m_Com_GreenBatEpx.ClearGeneralObjects();
        this.m_Com_GreenBatEpx = null;
        m_Img_Type = null;
        m_Img_MakeBack = null;
        this.m_Com_MakeItem.ClearGeneralObjects();
        this.m_Com_MakeItem = null;
        m_Btn_MakeItemMuBan = null;
        this.m_Com_Item1.ClearGeneralObjects();
        this.m_Com_Item1 = null;
        this.m_Com_Item2.ClearGeneralObjects();
        this.m_Com_Item2 = null;
        this.m_Com_Item3.ClearGeneralObjects();
        this.m_Com_Item3 = null;
        this.m_Com_Item4.ClearGeneralObjects();
        this.m_Com_Item4 = null;
        this.m_Com_Item5.ClearGeneralObjects();
        this.m_Com_Item5 = null;
        m_Btn_IsUseBagBtn = null;
        m_Obj_UseBagSelected = null;
        m_Btn_IsPutInBagBtn = null;
        m_Obj_PutInBagSelected = null;
        m_Txt_ItemCountText = null;
        m_Btn_MinusButton = null;
        m_Btn_AddButton = null;
        m_Btn_MaxButton = null;
        this.m_Com_Money.ClearGeneralObjects();
        this.m_Com_Money = null;
        m_Btn_MakeSubmit = null;
        this.m_Com_TipBtn.ClearGeneralObjects();
        this.m_Com_TipBtn = null;
        m_Obj_GemStone = null;
        m_Obj_GemRightNotEmpty = null;
        this.m_Com_GemTipBtn.ClearGeneralObjects();
        this.m_Com_GemTipBtn = null;
        m_Txt_GemUpgradeNotice = null;
        this.m_Com_NewGem.ClearGeneralObjects();
        this.m_Com_NewGem = null;
        this.m_Com_GemUpItem1.ClearGeneralObjects();
        this.m_Com_GemUpItem1 = null;
        this.m_Com_GemUpgradelMoney.ClearGeneralObjects();
        this.m_Com_GemUpgradelMoney = null;
        m_Btn_Upgrade = null;
        m_Obj_GemRightEmpty = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
        m_Obj_SuccessWin = null;
        this.m_Com_SuccessItem.ClearGeneralObjects();
        this.m_Com_SuccessItem = null;
        m_Rollv_SuccessItemScrollView = null;
        m_Btn_SuccessSubmit = null;
        m_Btn_CloseEx = null;
    }
}
#region 代码逻辑
public partial class ProductionPanel : UIPanel
{
    /// <summary>
    /// Uid of the character chosen in Com_Mulit; every recipe and gem request and every currency
    /// display uses it.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Puts the panel on the System layer with the given repel flags and in the EndingLine custom
    /// repel group.
    /// </summary>
    public ProductionPanel() : base(EUILayer.System, EUIRepelType.不触发玩家无敌 | EUIRepelType.不触发屏蔽播放的时装动作效果, EUIRepelType.不设置角色摇杆ID, 0)
    {
        this.customRepelGroupId = (int)CustomRepelGroupType.EndingLine;
    }
    /// <summary>
    /// Called from OnShow, so it runs on every show and needs the fields already bound. Only the
    /// first two tabs get listeners: tab 1 builds the recipe page and tab 2 the gem page.
    /// </summary>
    void Init()
    {
        //标题
        this.m_Txt_Title.text = "生产";
        //关闭按钮
        this.m_Btn_Close.onClick.AddListener(Close);
        //监听
        this.m_EventHandle = Manager<MakeManager>.Instance.OnEvent.Add(OnEvent);

        // Caches one Com_Item wrapper per recipe cell object, so recycled scroll cells reuse their
        // wrapper instead of binding again.
        m_ItemList = new Dictionary<int, Com_Item>();

        this.m_Obj_TabList.SetActive(true);

        // Every show starts the recipe page at the first level of the dropdown.
        this.m_LeftItemIndex = 0;




        //第一组
        this.m_Tog_Tab_1.onValueChanged.AddListener(delegate (bool ison)
        {
            // Reacts only when the toggle turns on, so the tab being switched off does not rebuild
            // the page.
            if (ison)
                this.RefreshLeftItemArrList(1);
        });
        //第二组
        this.m_Tog_Tab_2.onValueChanged.AddListener(delegate (bool ison)
        {
            if (ison)
                this.RefreshLeftItemArrList(2);
        });

        //数量最大
        this.m_Btn_MaxButton.onClick.AddListener(OnClcikMaxCallback);
        //数量减
        this.m_Btn_MinusButton.onClick.AddListener(CutCall);
        //数量加
        this.m_Btn_AddButton.onClick.AddListener(AddCall);
        //生产
        this.m_Btn_MakeSubmit.onClick.AddListener(OnClickMakeSubmitCallback);
        //回储
        this.m_Btn_IsPutInBagBtn.onClick.AddListener(OnClickIsPutInBag);
        // The markers show when the manager flags are false, and the click handlers below keep the
        // same inverted meaning.
        m_Obj_PutInBagSelected.SetActive(!Manager<MakeManager>.Instance.IsPutInBag);
        m_Obj_UseBagSelected.SetActive(!Manager<MakeManager>.Instance.IsUseBag);
        //使用背包道具
        this.m_Btn_IsUseBagBtn.onClick.AddListener(OnClickIsUseBagCallback);
        //样板制造
        this.m_Btn_MakeItemMuBan.onClick.AddListener(OnClickMakeItemMuBanCallback);
        //成功模版
        this.m_Btn_SuccessSubmit.onClick.AddListener(OnClickSuccessSubmitCallback);

        //material item
        m_needItem = new Com_Item[5];
        // Slot i shows Needitem[i] of the current recipe in RefreshMakeInfo, so a recipe may need
        // at most five materials.
        m_needItem[0] = this.m_Com_Item1;
        m_needItem[1] = this.m_Com_Item2;
        m_needItem[2] = this.m_Com_Item3;
        m_needItem[3] = this.m_Com_Item4;
        m_needItem[4] = this.m_Com_Item5;

        for (var i = 0; i < m_needItem.Length; i++)
        {
            // Copies the loop variable, because all handlers would otherwise share i, which ends
            // at 5 and would index past the array when clicked.
            var currIndex = i;
            m_needItem[i].m_Button.onClick.AddListener(() =>
            {
                if (m_needItem[currIndex].ItemInfo != null)
                {
                    // Only materials whose ItemInfo has UseFlag set open the item template, shown
                    // at offset (-180, 0).
                    if (m_needItem[currIndex].ItemInfo.UseFlag)
                    {
                        Manager<ItemManager>.Instance.ShowItemTemplate(m_needItem[currIndex].ItemInfo.Id, new Vector2(-180, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null);
                    }
                }
            });
        }

        // Slot layouts keyed by the number of required materials, listed in slot order. With 3
        // materials, slots 0 and 1 sit at (-236,60) and (134,60) and slot 2 at (-50,-96); counts
        // missing from this table leave the slots where they were.
        m_ItemPos2 = new Dictionary<int, List<Vector2>>() {
        { 2, new List<Vector2>() {new Vector2(-236,60),new Vector2(134,60)} },
        { 3, new List<Vector2>() {new Vector2(-236,60),new Vector2(134,60),new Vector2(-50,-96) } },
        { 4, new List<Vector2>() {new Vector2(-236,60),new Vector2(134,60),new Vector2(-336,146),new Vector2(235,146) } },
        { 5, new List<Vector2>() {new Vector2(-236,60),new Vector2(134,60),new Vector2(-336,146),new Vector2(235,146) ,new Vector2(-50,-96)} },
        };

        // The grid calls RefreshItemList with the data index and cell object for each cell it
        // fills.
        this.m_GRoll_LeftScrollView.OnCellValid = RefreshItemList;

        //GemStone初始化
        m_GemStoneHaveNum = new Dictionary<int, int>();
        m_GemStoneList = new Dictionary<int, Com_ChoseItem>();
        m_ShowGemIdList = new List<int>();

        m_Btn_Upgrade.onClick.AddListener(OnClickUpgradeGemStone);

        m_GRoll_LeftGemStone.OnCellValid = OnGemStoneValid;

        // Changing the backpack filter drops the selection and rebuilds the list for the current
        // dropdown group.
        m_UTog_OnlyBackpack.onValueChanged.AddListener((ison) =>
        {
            selectGemIndex = -1;
            RefreshLeftGemStoneList(m_Drd_LeftGemStone.value);
        });
    }

    /// <summary>
    /// Read from config when the panel is constructed: how many gems of the lower tier one upgrade
    /// uses, and the minimum stack the backpack filter accepts.
    /// </summary>
    int m_UpgradeCostGem = Manager<ConfigManager>.Instance.GetTbGemBaseConfig().Bssj;
    /// <summary>
    /// Page 0 is the recipe page and page 1 the gem page (see OnChangeUid). Page 0 also sets
    /// m_isOpenPanel, so the first LeftItemCallback shows the supplied recipe data; that data must
    /// then be non-null, because LeftItemCallback reads m_makeData.Data2.
    /// </summary>
    public void Open(int targetPage, int targetItem, Proto_SC_Recipe data = null)
    {
        m_JumpPage = targetPage;
        m_JunpItem = targetItem;
        m_makeData = data;
        if (targetPage == 0)
        {
            m_isOpenPanel = true;
        }
        else
        {
            m_isOpenPanel = false;
        }
        this.Open();
    }

    /// <summary>
    /// Init must run before Com_Mulit.Init, because the uid callback selects a tab, and tab
    /// selection relies on the listeners that Init adds.
    /// </summary>
    protected override void OnShow()
    {
        Init();
        m_Com_Mulit.Init(OnChangeUid, "", true);
    }
    /// <summary>
    /// Values of m_JumpPage other than 0 and 1 leave the tabs as they are. RefreshLeftItemArrList
    /// keeps m_JumpPage set to the tab last shown, so a later uid change returns to that tab.
    /// </summary>
    void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
        if (this.m_JumpPage == 0)
        {
            m_Tog_Tab_1.IsOn = true;
        }
        else if (this.m_JumpPage == 1)
        {
            m_Tog_Tab_2.IsOn = true;
        }
    }
    /// <summary>
    /// Undoes Init: removes the MakeManager listener and clears every cached cell wrapper.
    /// m_JunpItem is set back to -1 so a later show does not jump to an old gem.
    /// </summary>
    protected override void OnDestroy()
    {
        //remove监听
        Manager<MakeManager>.Instance.OnEvent.Remove(this.m_EventHandle);
        this.m_EventHandle = null;
        foreach (var item in m_ItemList)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemList.Clear();
        m_ItemList = null;
        foreach (var item in m_GemStoneList.Values)
        {
            item.ClearGeneralObjects();
        }
        m_GemStoneList.Clear();
        m_GemStoneList = null;
        m_ShowGemIdList.Clear();
        m_ShowGemIdList = null;
        m_GemStoneHaveNum.Clear();
        m_GemStoneHaveNum = null;
        selectGem = null;
        selectGemIndex = -1;
        gemLvConfig = null;
        m_JunpItem = -1;
    }

    /// <summary>
    /// Sets the count to Maxnum, with a floor of 1, and the cost to count times Gold; for example
    /// Maxnum 0 with Gold 50 gives count 1 and cost 50. It needs recipe data to have arrived first.
    /// </summary>
    void OnClcikMaxCallback()
    {
        m_makeItemCount = m_oneInfoData.Maxnum >= 1 ? m_oneInfoData.Maxnum : 1;
        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_makeItemCount * m_oneInfoData.Gold, true, "#77C200", "#E16427");
    }
    /// <summary>
    /// For a RECIPE event, the payload's Type string selects the action: the first case is ignored,
    /// the second stores Canmake and redraws the recipe page, and the third opens the success
    /// window. A GEMSTONE event redraws the gem page whatever its payload.
    /// </summary>
    void OnEvent(MAKE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case MAKE_TYPE_EVENT.RECIPE:
                var data = (Proto_SC_Recipe)_obj;
                switch (data.Type)
                {
                    case "发送类型":
                        break;
                    case "发送制造数据":
                        canMake = data.Data2.Canmake;
                        RefreshMakeInfo(data.Data2);
                        break;
                    case "制造道具":
                        SetSuccessItemInfo(data);//打开成功窗口
                        break;
                }
                break;
            case MAKE_TYPE_EVENT.GEMSTONE:
                RefreshGemPage();
                break;
        }
    }

    /// <summary>
    /// m_JumpPage is set to type - 1 so it stays in the 0/1 form that Open and OnChangeUid use.
    /// </summary>
    void RefreshLeftItemArrList(int type)
    {
        m_JumpPage = type - 1;
        if (type == 1)
        {
            this.m_Obj_LeftGemStone.SetActive(false);
            this.m_Obj_GemStone.SetActive(false);

            this.m_Obj_Top.SetActive(true);
            this.m_Obj_Make.SetActive(true);
            this.m_Obj_LeftMedicine.SetActive(true);
            var d = Manager<MakeManager>.Instance.MedicineConfig;
            List<TMP_Dropdown.OptionData> options = new List<TMP_Dropdown.OptionData>();
            // One option per MedicineConfig entry, labelled by position; LeftItemCallback looks up
            // key index + 1, so option i stands for config key i + 1.
            for (int i = 0; i < d.Count; i++)
            {
                string name = $"{(i + 1)}级物品";
                options.Add(new TMP_Dropdown.OptionData(name));
            }
            m_Drd_LeftItem.options = options;
            // Listeners are cleared before adding, because this runs every time tab 1 turns on and
            // the callbacks would otherwise stack.
            m_Drd_LeftItem.onValueChanged.RemoveAllListeners();
            m_Drd_LeftItem.onValueChanged.AddListener(LeftItemCallback);
            // The dropdown raises no event when the value is unchanged, so LeftItemCallback is
            // also called directly to load the list in that case.
            m_Drd_LeftItem.value = m_LeftItemIndex;
            LeftItemCallback(m_LeftItemIndex);

        }
        else if (type == 2)
        {
            this.m_Obj_LeftGemStone.SetActive(true);
            this.m_Obj_GemStone.SetActive(true);

            this.m_Obj_Top.SetActive(false);
            this.m_Obj_Make.SetActive(false);
            this.m_Obj_LeftMedicine.SetActive(false);
            // Builds one option per gem group. When a jump target is set, value becomes the index
            // of the last group whose Lvids contain it, and stays 0 if none does.
            var d = Manager<ConfigManager>.Instance.GetTbGemLvIdsConfig().DataList;
            List<TMP_Dropdown.OptionData> options = new List<TMP_Dropdown.OptionData>();
            var value = 0;
            for (int i = 0; i < d.Count; i++)
            {
                string name = d[i].Name;
                options.Add(new TMP_Dropdown.OptionData(name));
                if (m_JunpItem != -1 && value != -1)
                {
                    var ids = d[i].Lvids;
                    for (int j = 0; j < ids.Count; j++)
                    {
                        if (ids[j] == m_JunpItem)
                        {
                            value = i;
                            break;
                        }
                    }
                }
            }
            m_Drd_LeftGemStone.options = options;
            m_Drd_LeftGemStone.onValueChanged.RemoveAllListeners();
            m_Drd_LeftGemStone.onValueChanged.AddListener((i) =>
            {
                selectGemIndex = -1;
                RefreshLeftGemStoneList(i);
            });
            // A non-zero value reaches RefreshLeftGemStoneList through the listener. For 0 the
            // call is made directly, since the dropdown raises no event when it already holds 0.
            m_Drd_LeftGemStone.value = value;
            if (value == 0)
            {
                RefreshLeftGemStoneList(value);
            }
        }
    }
    /// <summary>
    /// Loads itemData for level key index + 1 and sets isFirst so the first filled cell clicks
    /// itself. When the panel was opened with recipe data, that data is shown once instead and
    /// isFirst is cleared so the automatic click does not replace it.
    /// </summary>
    void LeftItemCallback(int index)
    {
        m_LeftItemIndex = index;
        isFirst = true;
        if (Manager<MakeManager>.Instance.MedicineConfig.TryGetValue(index + 1, out itemData))
        {
            //打开panel时，判断能否制造，刷新页面
            if (m_isOpenPanel)
            {
                canMake = m_makeData.Data2.Canmake;
                RefreshMakeInfo(m_makeData.Data2);
                isFirst = false;
                m_isOpenPanel = false;
            }
            m_GRoll_LeftScrollView.Load(itemData.Count, 0);
        }

    }
    /// <summary>
    /// The wrapper cache is keyed by the cell object's hash code. Handlers are replaced on every
    /// fill because the grid reuses cell objects for other indices.
    /// </summary>
    void RefreshItemList(int rIndex, GameObject rObj)
    {
        var index = rIndex;
        Com_Item item;
        int hashObj = rObj.GetHashCode();
        if (m_ItemList.ContainsKey(hashObj))
        {
            item = m_ItemList[hashObj];
        }
        else
        {
            item = new Com_Item();
            item.InitGeneralObjects(rObj);
            m_ItemList.Add(hashObj, item);
        }
        item.SetDataById(itemData[index].MakeId, 1, false, false, true);
        item.IsNameFlag = true;
        item.m_Txt_Name.text = Manager<ItemManager>.Instance.ItemDic[(itemData[index].MakeId)].Secretname;
        item.m_Button.onClick.RemoveAllListeners();
        item.m_Button.onClick.AddListener(() =>
        {
            //展示左侧道具
            if (m_currObj != null)
            {
                m_currObj.SetActive(false);
            }
            // Only one selection marker is shown at a time: the previous cell's marker is hidden
            // and this one is kept in m_currObj. The recipe id goes into m_ItemID so recycled
            // cells, and the bag toggles, know the current selection.
            m_currObj = item.m_Obj_Select;
            m_currObj.SetActive(true);
            Manager<MakeManager>.Instance.SendRecipe("获取数据", m_Uid, itemData[index].Id);
            m_ItemID = itemData[index].Id;
        });
        // A reused cell shows its marker only if it holds the selected recipe; this keeps a stale
        // marker off after scrolling.
        if (m_ItemID == itemData[index].Id)
        {
            m_currObj = item.m_Obj_Select;
            m_currObj.SetActive(true);
        }
        else
        {
            item.m_Obj_Select.SetActive(false);
        }
        // Only cell 0 on the first fill after a level change is clicked automatically, which sends
        // the data request for that recipe; isFirst then clears so scrolling back does not request
        // it again.
        if (rIndex == 0 && isFirst)
        {
            item.m_Button.onClick?.Invoke();
            isFirst = false;
        }
    }
    //根据不同生产类型，获得不同的生产名
    string GetMakeName(int id)
    {
        // Finds the itemData entry whose MakeId equals the product id and turns its Skillid into a
        // label; ids not listed below keep the default label.
        var skillId = itemData.Find(data => data.MakeId == id).Skillid;
        string makeName = "制器";
        switch (skillId)
        {
            case 200:
                makeName = "造剑";
                break;
            case 201:
                makeName = "造斧";
                break;
            case 202:
                makeName = "造枪";
                break;
            case 203:
                makeName = "造弓";
                break;
            case 204:
                makeName = "造杖";
                break;
            case 205:
                makeName = "造回力";
                break;
            case 206:
                makeName = "造小刀";
                break;
            case 207:
                makeName = "制盔";
                break;
            case 208:
                makeName = "制帽";
                break;
            case 209:
                makeName = "制铠";
                break;
            case 210:
                makeName = "制衣";
                break;
            case 211:
                makeName = "制袍";
                break;
            case 212:
                makeName = "制靴";
                break;
            case 213:
                makeName = "制鞋";
                break;
            case 214:
                makeName = "造盾";
                break;
            case 215:
                makeName = "烹饪";
                break;
            case 216:
                makeName = "制药";
                break;
        }
        return makeName;
    }

    //刷新左侧信息
    void RefreshMakeInfo(Proto_RecipeOne rData)
    {
        var makeName = GetMakeName(rData.Item.Id);
        // The header joins the skill label with the level, for example a level 3 entry shows as
        // "<label> Lv.3".
        m_Txt_level.text = $"{makeName} Lv.{rData.Level}";
        m_Com_GreenBatEpx.SetData(rData.Exp, rData.Nextexp);
        m_Com_MakeItem.SetMakeItemData(rData.Item);
        m_Com_MakeItem.m_Txt_Name.text = rData.Item.Name ?? "";
        // The product name is drawn in the light colour when Canmake is true and in red when it is
        // false.
        m_Com_MakeItem.m_Txt_Name.color = rData.Canmake ? new Color32(251, 244, 225, 255) : new Color32(255, 0, 0, 255);
        m_Com_MakeItem.collector.gameObject.SetActive(true);


        // All five slots are hidden and reset first, so slots left over from a recipe with more
        // materials do not stay visible.
        for (int i = 0; i < m_needItem.Length; i++)
        {
            m_needItem[i].SetEmpty(false);
            m_needItem[i].IsNameFlag = false;
            m_needItem[i].collector.gameObject.SetActive(false);
        }
        // Kept as the source of Gold, Maxnum and Id for the count buttons and the make request.
        m_oneInfoData = rData;
        for (int i = 0; i < rData.Needitem.Count; i++)
        {
            m_needItem[i].collector.gameObject.SetActive(true);
            m_needItem[i].SetData(rData.Needitem[i].Data, true, false, false);
            m_needItem[i].m_Txt_Num.text = rData.Needitem[i].Allnum.ToString() + "/" + rData.Needitem[i].Num.ToString();
            m_needItem[i].m_Obj_Num.SetActive(true);
            // The text reads owned/needed from Allnum and Num; 5/5 or more uses the dark colour,
            // while 3/5 is wrapped in red rich-text tags.
            if (rData.Needitem[i].Allnum >= rData.Needitem[i].Num)
            {
                m_needItem[i].m_Txt_Num.color = new Color32(74, 23, 5, 255);
            }
            else
            {
                m_needItem[i].m_Txt_Num.text = $"<color=#f7534b>{rData.Needitem[i].Allnum}/{rData.Needitem[i].Num}</color>";
            }
        }

        // Layouts exist only for 2 to 5 materials; with 1 material the slot keeps its last
        // position.
        if (m_ItemPos2.TryGetValue(rData.Needitem.Count, out var posList))
        {
            for (int i = 0; i < posList.Count; i++)
            {
                this.m_needItem[i].collector.transform.localPosition = posList[i];
            }
        }
        // Each new recipe reply resets the count to 1, so the cost shown is one Gold amount.
        m_makeItemCount = 1;
        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, rData.Gold * m_makeItemCount, true, "#77C200", "#E16427");
    }


    //打开成功界面
    void SetSuccessItemInfo(Proto_SC_Recipe rInfo)
    {
        //移除成功道具界面的child
        m_Rollv_SuccessItemScrollView.content.RemoveChildren();

        // Clones the inactive template m_Com_SuccessItem into the scroll content, which was just
        // emptied, once per produced item. Each clone shows its item's details when clicked.
        m_Obj_SuccessWin.SetActive(true);
        for (int i = 0; i < rInfo.Item.Count; i++)
        {
            // Copied so each click handler keeps its own index.
            var index = i;

            var item = new Com_Item();
            var obj = GameObject.Instantiate(m_Com_SuccessItem.collector.gameObject, m_Rollv_SuccessItemScrollView.content);
            item.InitGeneralObjects(obj);
            item.collector.gameObject.SetActive(true);
            item.SetData(rInfo.Item[index], true, false, true);
            item.IsNameFlag = true;
            item.m_Button.onClick.AddListener(() =>
            {
                Manager<ItemManager>.Instance.ShowItem(rInfo.Item[index], Vector2.zero);
            });
        }
    }

    //data
    void CutCall()
    {
        // The count never drops below 1; pressing minus at 1 keeps it at 1, with a cost of Gold.
        m_makeItemCount--;
        if (m_makeItemCount < 1)
            m_makeItemCount = 1;
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_oneInfoData.Gold * m_makeItemCount, true, "#77C200", "#E16427");
        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
    }
    void AddCall()
    {
        // Counts above Maxnum are clamped to Maxnum, or to 1 when Maxnum is below 1; for example
        // with Maxnum 3, 3 becomes 4 and is set back to 3.
        m_makeItemCount++;
        if (m_makeItemCount > m_oneInfoData.Maxnum)//最大应该是制造剩余的能力次数
        {
            m_makeItemCount = m_oneInfoData.Maxnum >= 1 ? m_oneInfoData.Maxnum : 1;
        }
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_oneInfoData.Gold * m_makeItemCount, true, "#77C200", "#E16427");
        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
    }
    void OnClickMakeSubmitCallback()
    {
        // canMake comes from the latest server recipe reply; the chosen count is sent with the
        // request, and the result returns as a RECIPE event.
        if (canMake)
            Manager<MakeManager>.Instance.SendRecipe("制造道具", m_Uid, m_oneInfoData.Id, 0, m_makeItemCount);
        else
            Manager<NotifyManager>.Instance.Tip("你还不能制造这个道具！");
    }
    void OnClickIsPutInBag()
    {
        // Flips the manager flag, updates the inverted marker, and requests the selected recipe
        // again after the flag has changed.
        Manager<MakeManager>.Instance.IsPutInBag = !Manager<MakeManager>.Instance.IsPutInBag;
        m_Obj_PutInBagSelected.SetActive(!Manager<MakeManager>.Instance.IsPutInBag);
        Manager<MakeManager>.Instance.SendRecipe("获取数据", m_Uid, m_ItemID);
    }
    void OnClickIsUseBagCallback()
    {
        // Same pattern as OnClickIsPutInBag, for the IsUseBag flag.
        Manager<MakeManager>.Instance.IsUseBag = !Manager<MakeManager>.Instance.IsUseBag;
        m_Obj_UseBagSelected.SetActive(!Manager<MakeManager>.Instance.IsUseBag);
        Manager<MakeManager>.Instance.SendRecipe("获取数据", m_Uid, m_ItemID);
    }
    void OnClickMakeItemMuBanCallback()
    {
        // Needs a product to be shown already, because it reads m_Com_MakeItem.ItemInfo.Id.
        Manager<ItemManager>.Instance.ShowItemTemplate(m_Com_MakeItem.ItemInfo.Id, new Vector2(-180, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null);
    }
    void OnClickSuccessSubmitCallback()
    {
        m_Obj_SuccessWin.SetActive(false);

    }

    #region 宝石炼成
    /// <summary>
    /// First recounts backpack gems of this group. With the filter on, each owned gem with at least
    /// m_UpgradeCostGem pieces adds the next tier in Lvids: for Lvids [a,b,c], a cost of 3, 4 of a
    /// and 1 of b, the list is [b]. With the filter off, every tier except the first is listed,
    /// e.g. [b,c], since the first tier has no lower tier to upgrade from.
    /// </summary>
    void RefreshLeftGemStoneList(int index)
    {
        this.ReshreshGemNum(index);
        m_ShowGemIdList.Clear();
        gemLvConfig = Manager<ConfigManager>.Instance.GetTbGemLvIdsConfig().GetOrDefault(m_Drd_LeftGemStone.value + 1);
        if (m_UTog_OnlyBackpack.isOn)
        {
            foreach (var item in m_GemStoneHaveNum)
            {
                if (item.Value >= this.m_UpgradeCostGem)
                {
                    var lIdIndex = gemLvConfig.Lvids.IndexOf(item.Key);
                    var isEndInIds = lIdIndex != gemLvConfig.Lvids.Count - 1;
                    if (isEndInIds)
                    {
                        var gemId = gemLvConfig.Lvids[lIdIndex + 1];
                        m_ShowGemIdList.Add(gemId);
                        m_ShowGemIdList.Sort((x, y) => x.CompareTo(y));
                    }
                }
            }
        }
        else
        {
            m_ShowGemIdList = gemLvConfig.Lvids.GetRange(1, gemLvConfig.Lvids.Count - 1);
        }
        // An empty list loads zero cells, shows the empty marker and clears the right pane through
        // OnClickGem(-1).
        if (m_ShowGemIdList.Count <= 0)
        {
            this.m_GRoll_LeftGemStone.Load(m_ShowGemIdList.Count);
            m_Obj_GemEmpty.SetActive(true);
            OnClickGem(-1);
            return;
        }
        else
        {
            m_Obj_GemEmpty.SetActive(false);
        }

        // If a gem is already selected and the filter is off, the list is only refreshed, keeping
        // its position and selection. Otherwise a pending jump picks the entry after the target,
        // unless the target is last. For example, target b in [b,c,d] gives 1, target d stays at
        // 2, and a missing target gives -1 + 1 = 0. The jump is then consumed.
        if (selectGemIndex != -1 && !m_UTog_OnlyBackpack.isOn)
        {
            this.m_GRoll_LeftGemStone.Refresh();
        }
        else if (m_JunpItem != -1)
        {
            selectGemIndex = m_ShowGemIdList.FindIndex(0, m_ShowGemIdList.Count, p => p == m_JunpItem);
            if (selectGemIndex != m_ShowGemIdList.Count - 1)
            {
                selectGemIndex++;
            }
            this.m_GRoll_LeftGemStone.Load(m_ShowGemIdList.Count, selectGemIndex);
            m_JunpItem = -1;
        }
        else
        {
            selectGemIndex = -1;
            this.m_GRoll_LeftGemStone.Load(m_ShowGemIdList.Count, 0);
        }
        
       
    }
    /// <summary>
    /// Counts items from PACK_ITEM_START_INDEX onward that have useFlag 1, belong to group index +
    /// 1 and carry the APPRAISAL flag, summing Pile per id; for example, two stacks of the same id
    /// with piles 2 and 3 count as 5.
    /// </summary>
    void ReshreshGemNum(int index)
    {
        var pid = this.m_Uid;
        var d = PlayerDataHolder.GetItemDatasFromUid(pid);
        var gemData = Manager<MakeManager>.Instance.GetGemStoneDataById(index + 1);
        m_GemStoneHaveNum.Clear();
        //8开始角色背包
        for (var i = CharacterDefine.PACK_ITEM_START_INDEX; i < d.Count; i++)
        {
            var currItem = d[i];
            if (currItem != null && currItem.useFlag == 1 && gemData.ContainsKey(currItem.data.Id) && currItem.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))
            {
                var id = currItem.data.Id;
                if (m_GemStoneHaveNum.ContainsKey(id))
                    m_GemStoneHaveNum[id] += currItem.data.Pile;
                else
                    m_GemStoneHaveNum.Add(id, currItem.data.Pile);
            }
        }
    }
    /// <summary>
    /// Checks, in this order, for a selection, for enough coins as reported by IsFlag, and for
    /// m_UpgradeCostGem pieces of the lower-tier gem; it then sends the upgrade, whose reply
    /// returns as a GEMSTONE event and redraws the page.
    /// </summary>
    void OnClickUpgradeGemStone()
    {
        if (this.selectGemIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要操作的宝石");
            return;
        }
        if (!this.m_Com_GemUpgradelMoney.IsFlag)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(PROTO_CURRENCY.PROTO_CURRENCY_COINS, this.m_Com_GemUpgradelMoney.m_Num, m_Uid);
            return;
        }
        var haveNum = this.m_GemStoneHaveNum.ContainsKey(m_needGemId) ? this.m_GemStoneHaveNum[m_needGemId] : 0;
        if (haveNum < this.m_UpgradeCostGem)
        {
            Manager<NotifyManager>.Instance.Tip($"需要{m_UpgradeCostGem}颗宝石才能升级");
            return;
        }
        Manager<MakeManager>.Instance.SendGemMessage("宝石升阶", this.m_needGemId, m_Uid);
    }
    void OnClickGemItem(int itemid)
    {
        Manager<ItemManager>.Instance.ShowItemTemplate(itemid, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null);
    }


    /// <summary>
    /// The wrapper cache is keyed by the cell's instance id, and handlers are replaced because
    /// cells are reused. A cell clicks itself when nothing is selected and it is index 0, or when
    /// it holds the selected index; any other cell hides its highlight, which it may still carry
    /// from an earlier use.
    /// </summary>
    void OnGemStoneValid(int index, GameObject obj)
    {
        Com_ChoseItem item;
        var hashObj = obj.GetInstanceID();
        if (m_GemStoneList.ContainsKey(hashObj))
        {
            item = m_GemStoneList[hashObj];
        }
        else
        {
            item = new Com_ChoseItem();
            item.InitGeneralObjects(obj);
            m_GemStoneList.Add(hashObj, item);
        }

        var itemConf = m_ShowGemIdList[index];
        var tbItem = Manager<ItemManager>.Instance.ItemDic[itemConf];
        item.SetData(itemConf, 1, tbItem.Secretname, $"LV.{tbItem.Level}");
        item.button.onClick.RemoveAllListeners();
        item.button.onClick.AddListener(() =>
        {
            //展示左侧道具
            if (this.selectGem != null)
            {
                selectGem.SetActive(false);
            }
            selectGem = item.m_Img_Selected.gameObject;
            selectGem.SetActive(true);
            OnClickGem(index);
        });

        if ((selectGemIndex == -1 && index == 0) || selectGemIndex == index)
        {
            item.button.onClick.Invoke();
        }
        else
        {
            item.m_Img_Selected.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Index -1 shows the empty pane. Otherwise the required gem is the tier just before the target
    /// in Lvids: for [a,b,c] with target c at position 2, the need is b, and cost config key 2
    /// gives the rate and the coin price.
    /// </summary>
    void OnClickGem(int index)
    {
        selectGemIndex = index;
        if (index != -1)
        {
            this.m_Obj_GemRightNotEmpty.SetActive(true);
            this.m_Obj_GemRightEmpty.SetActive(false);
            var gemId = m_ShowGemIdList[index];
            var lIdIndex = this.gemLvConfig.Lvids.IndexOf(gemId);
            m_needGemId = gemLvConfig.Lvids[lIdIndex - 1];
            var haveNum = this.m_GemStoneHaveNum.ContainsKey(m_needGemId) ? this.m_GemStoneHaveNum[m_needGemId] : 0;
            m_Com_GemUpItem1.SetDataWithColor(m_needGemId, haveNum, this.m_UpgradeCostGem, "#E14E27", "#4A1705", true);
            m_Com_GemUpItem1.m_Button.onClick.RemoveAllListeners();
            m_Com_GemUpItem1.m_Button.onClick.AddListener(() => Manager<ItemManager>.Instance.ShowItemTemplate(m_needGemId, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null));
            m_Com_NewGem.SetDataById(gemId, 1, true, true, true);
            m_Com_NewGem.m_Button.onClick.RemoveAllListeners();
            m_Com_NewGem.m_Button.onClick.AddListener(() => OnClickGemItem(gemId));
            var gemCostConfig = Manager<ConfigManager>.Instance.GetTbGemCostConfig().GetOrDefault(lIdIndex);
            if (gemCostConfig!= null)
            {
                // Sjrate is divided by 100 for the percentage text, so a stored 5000 shows as 50%.
                this.m_Txt_GemUpgradeNotice.text = $"{gemCostConfig.Sjrate / 100}%";//成功率
                this.m_Com_GemUpgradelMoney.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, gemCostConfig.Sjmb, true, "#77C200", "#E16427");//消耗铜钱
            }
        }
        else
        {
            this.m_Obj_GemRightNotEmpty.SetActive(false);
            this.m_Obj_GemRightEmpty.SetActive(true);
        }
    }
    /// <summary>
    /// 右侧宝石界面刷新
    /// </summary>
    void RefreshGemPage()
    {
        // With the filter on, an upgrade can change which gems qualify, so the list is rebuilt and
        // the selection dropped. With the filter off, the list is fixed; only the counts and the
        // right pane are redrawn for the current selection.
        if (m_UTog_OnlyBackpack.isOn)
        {
            selectGemIndex = -1;
            this.RefreshLeftGemStoneList(m_Drd_LeftGemStone.value);
        }
        else
        {
            this.ReshreshGemNum(m_Drd_LeftGemStone.value);
            OnClickGem(selectGemIndex);

        }
    }

    #endregion
}

//数据变量
public partial class ProductionPanel
{
    /// <summary>
    /// 0 for the recipe page and 1 for the gem page; set by Open and by each tab switch.
    /// </summary>
    int m_JumpPage;
    /// <summary>
    /// Gem id to preselect on the gem page; -1 means none, and it is consumed once used.
    /// </summary>
    int m_JunpItem;
    MEventHandle m_EventHandle;
    //Item manager
    Com_Item[] m_needItem;
    /// <summary>
    /// Latest recipe reply, from RefreshMakeInfo; the count buttons and make submit read it, so
    /// they need a reply to have arrived.
    /// </summary>
    Proto_RecipeOne m_oneInfoData;
    /// <summary>
    /// Number of items to make, kept at 1 or more by the count buttons.
    /// </summary>
    int m_makeItemCount;
    /// <summary>
    /// Last Canmake value from the server; submit only sends a request when it is true.
    /// </summary>
    bool canMake = false;
    Dictionary<int, List<Vector2>> m_ItemPos2;
    Dictionary<int, Com_Item> m_ItemList;
    //MakeList
    int m_ItemID;
    /// <summary>
    /// Dropdown level index, restored when tab 1 is shown again.
    /// </summary>
    int m_LeftItemIndex;
    /// <summary>
    /// Recipe data passed to Open, shown once when the panel opens on page 0.
    /// </summary>
    Proto_SC_Recipe m_makeData;
    /// <summary>
    /// True only between Open with page 0 and the first LeftItemCallback.
    /// </summary>
    bool m_isOpenPanel;

    //GemStone专属
    Dictionary<int, int> m_GemStoneHaveNum;
    /// <summary>
    /// Gem cell wrappers keyed by cell instance id; cleared in OnDestroy.
    /// </summary>
    Dictionary<int, Com_ChoseItem> m_GemStoneList;
    /// <summary>
    /// Position in m_ShowGemIdList of the selected gem, or -1 when nothing is selected.
    /// </summary>
    int selectGemIndex = -1;
    /// <summary>
    /// Gem ids of the current list, one per grid cell; these are target tiers, not the gems that
    /// get used up.
    /// </summary>
    List<int> m_ShowGemIdList;
    /// <summary>
    /// Highlight object of the selected gem cell, hidden when another cell is clicked.
    /// </summary>
    GameObject selectGem;
    /// <summary>
    /// Tier list of the current dropdown group, loaded with key value + 1.
    /// </summary>
    GemLvIdsConfig gemLvConfig;
    /// <summary>
    /// Lower-tier gem id that the selected upgrade uses up, set by OnClickGem and sent by
    /// OnClickUpgradeGemStone.
    /// </summary>
    int m_needGemId;


    /// <summary>
    /// Recipe entries of the current level, filled by LeftItemCallback through TryGetValue.
    /// </summary>
    List<RecipeInfoDescConfig> itemData;
    /// <summary>
    /// While true, filling cell 0 clicks it automatically.
    /// </summary>
    bool isFirst = true;
    /// <summary>
    /// Selection marker of the current recipe cell, hidden when another cell is clicked.
    /// </summary>
    GameObject m_currObj;

}
#endregion
