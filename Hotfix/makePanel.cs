/*
 * Runs a five-tab crafting window for one character. Tabs 1 and 2 list recipes from MakeManager's
 * equip and medicine configs and send make requests; tab 3 upgrades gems, tab 4 inlays a chosen
 * gem into equipment, and tab 5 merges jewelry. InitGeneralObjects binds prefab references by
 * fixed index, then OnShow runs Init to wire the listeners, and Com_Mulit reports a uid whose
 * arrival selects the tab passed to Open. Each tab toggle calls RefreshLeftItemArrList, which
 * shows that tab's panels and fills a LoopGridScroll; its cell callbacks reuse wrappers cached per
 * GameObject and re-select the remembered index. Requests go through MakeManager, whose OnEvent
 * replies refresh the make view, show the success window or redraw the gem, inset and merge tabs,
 * and OnDestroy unsubscribes and empties every cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Core;
using cfg;
using cfg.Item;
using cfg.Other;
using gprotobuf;

/// <summary>
/// UI panel for making items, with view fields bound from a ReferenceCollector and per-tab
/// selection state kept in private fields below.
/// </summary>
public class makePanel : UIPanel, IUIGeneral
{
    #region UIGENERAL
    /// <summary>
    /// Prefab path that GetResPath hands to the UI loader for this panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/makepanel.prefab";
    /// <summary>
    /// Root collector whose ReferenceMap supplies every view field below; set in InitGeneralObjects
    /// and cleared in ClearGeneralObjects.
    /// </summary>
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public GameObject m_Obj_View;
    public GameObject m_Obj_LeftNormal;
    public LoopGridScroll m_GRoll_LeftScrollView;
    public Com_Item m_Com_Item;
    public TMPro.TMP_Dropdown m_Drd_LeftItem;
    public GameObject m_Obj_LeftEmpty;
    public GameObject m_Obj_LeftGemStone;
    public LoopGridScroll m_GRoll_LeftGemStone;
    public Com_ChoseItem m_Com_ChoseItem;
    public TMPro.TMP_Dropdown m_Drd_LeftGemStone;
    public UnityEngine.UI.Toggle m_UTog_OnlyBackpack;
    public GameObject m_Obj_GemEmpty;
    public GameObject m_Obj_LeftGemInset;
    public LoopGridScroll m_GRoll_GemInset;
    public GameObject m_Obj_GemInsetEmpty;
    public GameObject m_Obj_LeftMerge;
    public LoopGridScroll m_GRoll_LeftMerge;
    public TMPro.TMP_Dropdown m_Drd_LeftMerge;
    public GameObject m_Obj_Top;
    public TMPro.TextMeshProUGUI m_Txt_level;
    public Com_GreenBatEpx m_Com_GreenBatEpx;
    public UnityEngine.UI.Image m_Img_Type;
    public GameObject m_Obj_Make;
    public UnityEngine.UI.Image m_Img_MakeBack;
    public Com_Item m_Com_MakeItem;
    public CustomButton m_Btn_MakeItemMuBan;
    public Com_Item m_Com_Item1;
    public Com_Item m_Com_Item2;
    public Com_Item m_Com_Item3;
    public Com_Item m_Com_Item4;
    public Com_Item m_Com_Item5;
    public Com_Item m_Com_itemGem;
    public Com_Item m_Com_itemQuality;
    public Com_Item m_Com_itemPerfect;
    public CustomButton m_Btn_IsUseBagBtn;
    public GameObject m_Obj_UseBagSelected;
    public CustomButton m_Btn_IsPutInBagBtn;
    public GameObject m_Obj_PutInBagSelected;
    public TMPro.TextMeshProUGUI m_Txt_ItemCountText;
    public CustomButton m_Btn_MinusButton;
    public CustomButton m_Btn_AddButton;
    public CustomButton m_Btn_MaxButton;
    public Com_Money m_Com_Money;
    public CustomButton m_Btn_MakeSubmit;
    public UnityEngine.UI.Button m_Btn_GemChange;
    public Com_TipBtn m_Com_TipBtn;
    public GameObject m_Obj_GemStone;
    public GameObject m_Obj_GemRightNotEmpty;
    public Com_TipBtn m_Com_GemTipBtn;
    public TMPro.TextMeshProUGUI m_Txt_GemUpgradeNotice;
    public Com_Item m_Com_NewGem;
    public Com_Item m_Com_GemUpItem1;
    public Com_Money m_Com_GemUpgradelMoney;
    public CustomButton m_Btn_Upgrade;
    public GameObject m_Obj_GemRightEmpty;
    public GameObject m_Obj_GemInset;
    public GameObject m_Obj_GemInsetNotEmpty;
    public Com_TipBtn m_Com_GemInsetTipBtn;
    public Com_Item m_Com_InsetGem;
    public Com_Item m_Com_GemInsetEquip;
    public CustomButton m_Btn_Inset;
    public GameObject m_Obj_InsetRightEmpty;
    public GameObject m_Obj_Merge;
    public Com_TipBtn m_Com_MergeTipBtn;
    public Com_Item m_Com_Merge;
    public Com_Item m_Com_MergeCost;
    public CustomButton m_Btn_Merge;
    public Com_Money m_Com_MergeMoney;
    public Com_Currency m_Currency;
    public GameObject m_Obj_SuccessWin;
    public Com_Item m_Com_SuccessItem;
    public UnityEngine.UI.ScrollRect m_Rollv_SuccessItemScrollView;
    public CustomButton m_Btn_SuccessSubmit;
    public CustomButton m_Btn_CloseEx;
	
	public string GetResPath()
	{
		return RESPATH;
	}
	
    /// <summary>
    /// Looks up the ReferenceCollector on the given object and binds from it; nothing is bound if
    /// the component is absent.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var uiGeneral = collectorObj.GetComponent<ReferenceCollector>();
        if (uiGeneral != null)
            InitGeneralObjects(uiGeneral);

    }

    /// <summary>
    /// Binds fields by position in ReferenceMap, so the indexes here must match the collector's
    /// order in the prefab. The `as` casts yield null on a type mismatch rather than throwing. Each
    /// Com_* wrapper is created here and initialised from its ExportUI sub-reference.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var references = collector.ReferenceMap;
        m_Btn_Close = references[0] as CustomButton;
        m_Txt_Title = references[1] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = references[2] as GameObject;
        m_Tog_Tab_1 = references[3] as CustomToggle;
        m_Tog_Tab_2 = references[4] as CustomToggle;
        m_Tog_Tab_3 = references[5] as CustomToggle;
        m_Tog_Tab_4 = references[6] as CustomToggle;
        m_Tog_Tab_5 = references[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(references[8] as ExportUI);
        m_Obj_Default = references[9] as GameObject;
        m_Obj_View = references[10] as GameObject;
        m_Obj_LeftNormal = references[11] as GameObject;
        m_GRoll_LeftScrollView = references[12] as LoopGridScroll;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(references[13] as ExportUI);
        m_Drd_LeftItem = references[14] as TMPro.TMP_Dropdown;
        m_Obj_LeftEmpty = references[15] as GameObject;
        m_Obj_LeftGemStone = references[16] as GameObject;
        m_GRoll_LeftGemStone = references[17] as LoopGridScroll;
        m_Com_ChoseItem = new Com_ChoseItem();
        m_Com_ChoseItem.InitGeneralObjects(references[18] as ExportUI);
        m_Drd_LeftGemStone = references[19] as TMPro.TMP_Dropdown;
        m_UTog_OnlyBackpack = references[20] as UnityEngine.UI.Toggle;
        m_Obj_GemEmpty = references[21] as GameObject;
        m_Obj_LeftGemInset = references[22] as GameObject;
        m_GRoll_GemInset = references[23] as LoopGridScroll;
        m_Obj_GemInsetEmpty = references[24] as GameObject;
        m_Obj_LeftMerge = references[25] as GameObject;
        m_GRoll_LeftMerge = references[26] as LoopGridScroll;
        m_Drd_LeftMerge = references[27] as TMPro.TMP_Dropdown;
        m_Obj_Top = references[28] as GameObject;
        m_Txt_level = references[29] as TMPro.TextMeshProUGUI;
        m_Com_GreenBatEpx = new Com_GreenBatEpx();
        m_Com_GreenBatEpx.InitGeneralObjects(references[30] as ExportUI);
        m_Img_Type = references[31] as UnityEngine.UI.Image;
        m_Obj_Make = references[32] as GameObject;
        m_Img_MakeBack = references[33] as UnityEngine.UI.Image;
        m_Com_MakeItem = new Com_Item();
        m_Com_MakeItem.InitGeneralObjects(references[34] as ExportUI);
        m_Btn_MakeItemMuBan = references[35] as CustomButton;
        m_Com_Item1 = new Com_Item();
        m_Com_Item1.InitGeneralObjects(references[36] as ExportUI);
        m_Com_Item2 = new Com_Item();
        m_Com_Item2.InitGeneralObjects(references[37] as ExportUI);
        m_Com_Item3 = new Com_Item();
        m_Com_Item3.InitGeneralObjects(references[38] as ExportUI);
        m_Com_Item4 = new Com_Item();
        m_Com_Item4.InitGeneralObjects(references[39] as ExportUI);
        m_Com_Item5 = new Com_Item();
        m_Com_Item5.InitGeneralObjects(references[40] as ExportUI);
        m_Com_itemGem = new Com_Item();
        m_Com_itemGem.InitGeneralObjects(references[41] as ExportUI);
        m_Com_itemQuality = new Com_Item();
        m_Com_itemQuality.InitGeneralObjects(references[42] as ExportUI);
        m_Com_itemPerfect = new Com_Item();
        m_Com_itemPerfect.InitGeneralObjects(references[43] as ExportUI);
        m_Btn_IsUseBagBtn = references[44] as CustomButton;
        m_Obj_UseBagSelected = references[45] as GameObject;
        m_Btn_IsPutInBagBtn = references[46] as CustomButton;
        m_Obj_PutInBagSelected = references[47] as GameObject;
        m_Txt_ItemCountText = references[48] as TMPro.TextMeshProUGUI;
        m_Btn_MinusButton = references[49] as CustomButton;
        m_Btn_AddButton = references[50] as CustomButton;
        m_Btn_MaxButton = references[51] as CustomButton;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(references[52] as ExportUI);
        m_Btn_MakeSubmit = references[53] as CustomButton;
        m_Btn_GemChange = references[54] as UnityEngine.UI.Button;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(references[55] as ExportUI);
        m_Obj_GemStone = references[56] as GameObject;
        m_Obj_GemRightNotEmpty = references[57] as GameObject;
        m_Com_GemTipBtn = new Com_TipBtn();
        m_Com_GemTipBtn.InitGeneralObjects(references[58] as ExportUI);
        m_Txt_GemUpgradeNotice = references[59] as TMPro.TextMeshProUGUI;
        m_Com_NewGem = new Com_Item();
        m_Com_NewGem.InitGeneralObjects(references[60] as ExportUI);
        m_Com_GemUpItem1 = new Com_Item();
        m_Com_GemUpItem1.InitGeneralObjects(references[61] as ExportUI);
        m_Com_GemUpgradelMoney = new Com_Money();
        m_Com_GemUpgradelMoney.InitGeneralObjects(references[62] as ExportUI);
        m_Btn_Upgrade = references[63] as CustomButton;
        m_Obj_GemRightEmpty = references[64] as GameObject;
        m_Obj_GemInset = references[65] as GameObject;
        m_Obj_GemInsetNotEmpty = references[66] as GameObject;
        m_Com_GemInsetTipBtn = new Com_TipBtn();
        m_Com_GemInsetTipBtn.InitGeneralObjects(references[67] as ExportUI);
        m_Com_InsetGem = new Com_Item();
        m_Com_InsetGem.InitGeneralObjects(references[68] as ExportUI);
        m_Com_GemInsetEquip = new Com_Item();
        m_Com_GemInsetEquip.InitGeneralObjects(references[69] as ExportUI);
        m_Btn_Inset = references[70] as CustomButton;
        m_Obj_InsetRightEmpty = references[71] as GameObject;
        m_Obj_Merge = references[72] as GameObject;
        m_Com_MergeTipBtn = new Com_TipBtn();
        m_Com_MergeTipBtn.InitGeneralObjects(references[73] as ExportUI);
        m_Com_Merge = new Com_Item();
        m_Com_Merge.InitGeneralObjects(references[74] as ExportUI);
        m_Com_MergeCost = new Com_Item();
        m_Com_MergeCost.InitGeneralObjects(references[75] as ExportUI);
        m_Btn_Merge = references[76] as CustomButton;
        m_Com_MergeMoney = new Com_Money();
        m_Com_MergeMoney.InitGeneralObjects(references[77] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(references[78] as ExportUI);
        m_Obj_SuccessWin = references[79] as GameObject;
        m_Com_SuccessItem = new Com_Item();
        m_Com_SuccessItem.InitGeneralObjects(references[80] as ExportUI);
        m_Rollv_SuccessItemScrollView = references[81] as UnityEngine.UI.ScrollRect;
        m_Btn_SuccessSubmit = references[82] as CustomButton;
        m_Btn_CloseEx = references[83] as CustomButton;
    }

    /// <summary>
    /// Releases every binding; nested wrappers get ClearGeneralObjects before being dropped. The
    /// wrappers only exist after InitGeneralObjects, so calling this first would throw on
    /// m_Com_Mulit.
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
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Obj_View = null;
        m_Obj_LeftNormal = null;
        m_GRoll_LeftScrollView = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Drd_LeftItem = null;
        m_Obj_LeftEmpty = null;
        m_Obj_LeftGemStone = null;
        m_GRoll_LeftGemStone = null;
        m_Com_ChoseItem.ClearGeneralObjects();
        m_Com_ChoseItem = null;
        m_Drd_LeftGemStone = null;
        m_UTog_OnlyBackpack = null;
        m_Obj_GemEmpty = null;
        m_Obj_LeftGemInset = null;
        m_GRoll_GemInset = null;
        m_Obj_GemInsetEmpty = null;
        m_Obj_LeftMerge = null;
        m_GRoll_LeftMerge = null;
        m_Drd_LeftMerge = null;
        m_Obj_Top = null;
        m_Txt_level = null;
        m_Com_GreenBatEpx.ClearGeneralObjects();
        m_Com_GreenBatEpx = null;
        m_Img_Type = null;
        m_Obj_Make = null;
        m_Img_MakeBack = null;
        m_Com_MakeItem.ClearGeneralObjects();
        m_Com_MakeItem = null;
        m_Btn_MakeItemMuBan = null;
        m_Com_Item1.ClearGeneralObjects();
        m_Com_Item1 = null;
        m_Com_Item2.ClearGeneralObjects();
        m_Com_Item2 = null;
        m_Com_Item3.ClearGeneralObjects();
        m_Com_Item3 = null;
        m_Com_Item4.ClearGeneralObjects();
        m_Com_Item4 = null;
        m_Com_Item5.ClearGeneralObjects();
        m_Com_Item5 = null;
        m_Com_itemGem.ClearGeneralObjects();
        m_Com_itemGem = null;
        m_Com_itemQuality.ClearGeneralObjects();
        m_Com_itemQuality = null;
        m_Com_itemPerfect.ClearGeneralObjects();
        m_Com_itemPerfect = null;
        m_Btn_IsUseBagBtn = null;
        m_Obj_UseBagSelected = null;
        m_Btn_IsPutInBagBtn = null;
        m_Obj_PutInBagSelected = null;
        m_Txt_ItemCountText = null;
        m_Btn_MinusButton = null;
        m_Btn_AddButton = null;
        m_Btn_MaxButton = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_MakeSubmit = null;
        m_Btn_GemChange = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Obj_GemStone = null;
        m_Obj_GemRightNotEmpty = null;
        m_Com_GemTipBtn.ClearGeneralObjects();
        m_Com_GemTipBtn = null;
        m_Txt_GemUpgradeNotice = null;
        m_Com_NewGem.ClearGeneralObjects();
        m_Com_NewGem = null;
        m_Com_GemUpItem1.ClearGeneralObjects();
        m_Com_GemUpItem1 = null;
        m_Com_GemUpgradelMoney.ClearGeneralObjects();
        m_Com_GemUpgradelMoney = null;
        m_Btn_Upgrade = null;
        m_Obj_GemRightEmpty = null;
        m_Obj_GemInset = null;
        m_Obj_GemInsetNotEmpty = null;
        m_Com_GemInsetTipBtn.ClearGeneralObjects();
        m_Com_GemInsetTipBtn = null;
        m_Com_InsetGem.ClearGeneralObjects();
        m_Com_InsetGem = null;
        m_Com_GemInsetEquip.ClearGeneralObjects();
        m_Com_GemInsetEquip = null;
        m_Btn_Inset = null;
        m_Obj_InsetRightEmpty = null;
        m_Obj_Merge = null;
        m_Com_MergeTipBtn.ClearGeneralObjects();
        m_Com_MergeTipBtn = null;
        m_Com_Merge.ClearGeneralObjects();
        m_Com_Merge = null;
        m_Com_MergeCost.ClearGeneralObjects();
        m_Com_MergeCost = null;
        m_Btn_Merge = null;
        m_Com_MergeMoney.ClearGeneralObjects();
        m_Com_MergeMoney = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
        m_Obj_SuccessWin = null;
        m_Com_SuccessItem.ClearGeneralObjects();
        m_Com_SuccessItem = null;
        m_Rollv_SuccessItemScrollView = null;
        m_Btn_SuccessSubmit = null;
        m_Btn_CloseEx = null;
    }
    #endregion

    /// <summary>
    /// Number of lower-level gems one upgrade consumes, read once from the gem base config field
    /// Bssj when the panel is constructed. OnClickGem shows it as the required count, backpack-only
    /// filtering compares owned stacks against it, and OnClickUpgradeGemStone refuses when fewer
    /// are owned.
    /// </summary>
    private readonly int m_UpgradeCostGem = Manager<ConfigManager>.Instance.GetTbGemBaseConfig().Bssj;
    /// <summary>
    /// Index into m_ShowGemIdList of the highlighted gem; -1 means none, which makes
    /// OnGemStoneValid auto-select cell 0.
    /// </summary>
    private int selectGemIndex = -1;
    /// <summary>
    /// Index into m_InsetDataList of the chosen equipment; -1 lets OnGemInsetValid auto-select cell
    /// 0.
    /// </summary>
    private int selectInsetIndex = -1;
    /// <summary>
    /// Index into showMergeConfig of the chosen merge entry; -1 lets OnMergeValid auto-select cell
    /// 0.
    /// </summary>
    private int selectMergeIndex = -1;
    /// <summary>
    /// While true, RefreshItemList auto-clicks cell 0 once; LeftItemCallback sets it on every level
    /// change.
    /// </summary>
    private bool isFirst = true;

    /// <summary>
    /// Character uid chosen in Com_Mulit; every request and bag lookup in this panel uses it.
    /// </summary>
    private string m_Uid;
    private MEventHandle m_EventHandle;
    private Com_Item[] m_needItem;
    /// <summary>
    /// Recipe info from the last RefreshMakeInfo; the count buttons, Max and submit read its
    /// Maxnum, Gold and Id.
    /// </summary>
    private Proto_RecipeOne m_oneInfoData;
    /// <summary>
    /// Bag slot index of the gem picked for the make slot, or -1; sent with the make request and
    /// used by Max to cap the count.
    /// </summary>
    private int m_selectGemIndex;

    public makePanel() : base(EUILayer.top, EUIRepelType.ALL, EUIRepelType.ALL)
    {
        // Repel group id handed to the UIPanel base along with the repel types above.
        this.customRepelGroupId = 511;
    }

    /// <summary>
    /// Called from OnShow; wires every button, toggle and dropdown listener and creates the per-tab
    /// caches and position tables.
    /// </summary>
    private void Init()
    {
        m_Txt_Title.text = "制造";
        m_Btn_Close.onClick.AddListener(Close);
        // Handle kept so OnDestroy can unsubscribe OnEvent from MakeManager.
        m_EventHandle = Manager<MakeManager>.Instance.OnEvent.Add(OnEvent);

        m_ItemList = new Dictionary<int, Com_Item>();
        m_Obj_TabList.SetActive(true);

        // Recipe level dropdown starts at its first entry; RefreshLeftItemArrList restores this
        // index.
        m_LeftItemIndex = 0;

        // Each tab listener refreshes only when its toggle turns on, so the toggle being switched
        // off does not reload anything.
        m_Tog_Tab_1.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                RefreshLeftItemArrList(1);
            }
        });
        m_Tog_Tab_2.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                RefreshLeftItemArrList(2);
            }
        });
        m_Tog_Tab_3.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                RefreshLeftItemArrList(3);
            }
        });
        m_Tog_Tab_4.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                RefreshLeftItemArrList(4);
            }
        });
        m_Tog_Tab_5.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                RefreshLeftItemArrList(5);
            }
        });
        m_Btn_MaxButton.onClick.AddListener(OnClcikMaxCallback);
        m_Btn_MinusButton.onClick.AddListener(CutCall);
        m_Btn_AddButton.onClick.AddListener(AddCall);
        m_Btn_MakeSubmit.onClick.AddListener(OnClickMakeSubmitCallback);

        m_Btn_IsPutInBagBtn.onClick.AddListener(OnClickIsPutInBag);
        // The selected marker is shown when the MakeManager flag is false, the same inverted
        // mapping OnClickIsPutInBag keeps.
        m_Obj_PutInBagSelected.SetActive(!Manager<MakeManager>.Instance.IsPutInBag);
        
        m_Obj_UseBagSelected.SetActive(!Manager<MakeManager>.Instance.IsUseBag);
        m_Btn_IsUseBagBtn.onClick.AddListener(OnClickIsUseBagCallback);
        m_Btn_MakeItemMuBan.onClick.AddListener(OnClickMakeItemMuBanCallback);

        m_Btn_SuccessSubmit.onClick.AddListener(OnClickSuccessSubmitCallback);

        // Five fixed ingredient slots; RefreshMakeInfo fills them by position in the recipe's
        // Needitem list, so this array bounds how many ingredients can show.
        m_needItem = new Com_Item[5];
        m_needItem[0] = m_Com_Item1;
        m_needItem[1] = m_Com_Item2;
        m_needItem[2] = m_Com_Item3;
        m_needItem[3] = m_Com_Item4;
        m_needItem[4] = m_Com_Item5;

        for (var i = 0; i < m_needItem.Length; i++)
        {
            // Copies the loop variable because a C# for loop shares one i across iterations;
            // capturing i directly would make every click read index 5.
            var index = i;
            m_needItem[i].m_Button.onClick.AddListener(() =>
            {
                // Only slots holding an item with UseFlag set open the template view, so empty
                // slots ignore clicks.
                if (m_needItem[index].ItemInfo != null && m_needItem[index].ItemInfo.UseFlag)
                {
                    Manager<ItemManager>.Instance.ShowItemTemplate(m_needItem[index].ItemInfo.Id, new Vector2(-180f, 0f));
                }
            });
        }

        //道具个数对应的位置
        m_ItemPos = new Dictionary<int, List<Vector2>>();
        // Slot positions keyed by ingredient count (2 to 5), applied to slots in order; counts
        // without a key leave positions unchanged. This table is used for equipment (m_Type 1).
        m_ItemPos.Add(2, new List<Vector2> { new Vector2(-236, 60), new Vector2(134, 60) });
        m_ItemPos.Add(3, new List<Vector2> { new Vector2(-236, 60), new Vector2(134, 60), new Vector2(-123, -96) });
        m_ItemPos.Add(4, new List<Vector2> { new Vector2(-236, 60), new Vector2(134, 60), new Vector2(-336, 146), new Vector2(235, 146) });
        m_ItemPos.Add(5, new List<Vector2> { new Vector2(-236, 60), new Vector2(134, 60), new Vector2(-336, 146), new Vector2(235, 146), new Vector2(-123, -96) });

        // Medicine layout; it differs from m_ItemPos only in the x of the slot at y -96, because
        // the gem slot stays hidden for m_Type 2.
        m_ItemPos2 = new Dictionary<int, List<Vector2>>();
        m_ItemPos2.Add(2, new List<Vector2> { new Vector2(-236, 60), new Vector2(134, 60) });
        m_ItemPos2.Add(3, new List<Vector2> { new Vector2(-236, 60), new Vector2(134, 60), new Vector2(-50, -96) });
        m_ItemPos2.Add(4, new List<Vector2> { new Vector2(-236, 60), new Vector2(134, 60), new Vector2(-336, 146), new Vector2(235, 146) });
        m_ItemPos2.Add(5, new List<Vector2> { new Vector2(-236, 60), new Vector2(134, 60), new Vector2(-336, 146), new Vector2(235, 146), new Vector2(-50, -96) });

        // Each recipe cell the grid shows is bound through RefreshItemList.
        m_GRoll_LeftScrollView.OnCellValid = RefreshItemList;

        // The gem slot opens the chooser; OnSelectGemCallback later sets this onClick to null,
        // after which m_Btn_GemChange is the way to pick again.
        m_Com_itemGem.Button.onClick = (go) =>
        {
            OnClickItemGemCallback(OnSelectGemCallback);

        };
        m_Btn_GemChange.onClick.AddListener(() =>
        {
            OnClickItemGemCallback(OnSelectGemCallback);

        });
        m_GemStoneHaveNum = new Dictionary<int, int>();
        m_GemStoneList = new Dictionary<int, Com_ChoseItem>();
        m_ShowGemIdList = new List<int>();
        // Changing gem category clears the selection so the new list selects its first cell.
        m_Drd_LeftGemStone.onValueChanged.AddListener((value) =>
        {
            selectGemIndex = -1;
            RefreshLeftGemStoneList(value);
        });
        m_Btn_Upgrade.onClick.AddListener(OnClickUpgradeGemStone);
        m_GRoll_LeftGemStone.OnCellValid = OnGemStoneValid;
        // Toggling backpack-only also resets the selection, because the list contents change with
        // it.
        m_UTog_OnlyBackpack.onValueChanged.AddListener((ison) =>
        {
            selectGemIndex = -1;
            RefreshLeftGemStoneList(m_Drd_LeftGemStone.value);
        });


        m_InsetItemDict = new Dictionary<int, Com_ChoseItem>();
        m_GRoll_GemInset.OnCellValid = OnGemInsetValid;
        m_Btn_Inset.onClick.AddListener(OnClickInset);
        m_Com_InsetGem.m_Button.onClick.AddListener(() =>
        {
            OnClickItemGemCallback(OnInsetSelectGemCallback);

        });

        m_MergeItemDict = new Dictionary<int, Com_ChoseItem>();
        m_GRoll_LeftMerge.OnCellValid = OnMergeValid;
        m_Btn_Merge.onClick.AddListener(OnClickMerge);

        // Changing the merge category resets the selection so cell 0 is auto-selected.
        m_Drd_LeftMerge.onValueChanged.AddListener((value) =>
        {
            selectMergeIndex = -1;
            RefreshLeftMergeList(value);
        });
    }

    /// <summary>
    /// Zero-based tab index (0..4) that OnChangeUid turns into a toggle; RefreshLeftItemArrList
    /// keeps it in step with the tab shown.
    /// </summary>
    private int m_JumpPage;

    /// <summary>
    /// Gem id to preselect when tab 3 opens, or -1; cleared after RefreshLeftGemStoneList uses it.
    /// </summary>
    private int m_JunpItem;
    /// <summary>
    /// Stores the jump target and optional recipe data before the base Open. For every page except
    /// 2, m_isOpenPanel is set, so the next LeftItemCallback with a matching config shows
    /// m_makeData.Data2 instead of auto-clicking the first recipe; data must be supplied in that
    /// case.
    /// </summary>
    public void Open(int targetPage, int targetItem, Proto_SC_Recipe data = null)
    {
        m_JumpPage = targetPage;
        m_JunpItem = targetItem;
        m_makeData = data;
        if (targetPage == 2)
        {
            m_isOpenPanel = false;
        }
        else
        {
            m_isOpenPanel = true;
        }
        base.Open();
    }
    /// <summary>
    /// Init must run before Com_Mulit.Init, since the uid callback selects a tab whose listeners
    /// Init adds.
    /// </summary>
    protected override void OnShow()
    {
        Init();
        m_Com_Mulit.Init(OnChangeUid, "");
    }

    /// <summary>
    /// Stores the uid for currency and requests, then maps m_JumpPage 0..4 to tabs 1..5; any other
    /// value selects no tab. RefreshLeftItemArrList updates m_JumpPage, so a later uid change
    /// returns to the tab currently shown.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
        if (m_JumpPage == 0)
        {
            m_Tog_Tab_1.IsOn = true;
        }
        else if (m_JumpPage == 1)
        {
            m_Tog_Tab_2.IsOn = true;
        }
        else if (m_JumpPage == 2)
        {
            m_Tog_Tab_3.IsOn = true;
        }
        else if (m_JumpPage == 3)
        {
            m_Tog_Tab_4.IsOn = true;
        }
        else if (m_JumpPage == 4)
        {
            m_Tog_Tab_5.IsOn = true;
        }
    }
    /// <summary>
    /// Unsubscribes from MakeManager, clears every cached cell wrapper, then drops the selection
    /// and config state. The fields under ?. are only created when their tab is first shown, so
    /// they may still be null here.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<MakeManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        foreach(var item in m_ItemList)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemList.Clear();
        m_ItemList = null;
        foreach(var gem in m_GemStoneList.Values)
        {
            gem.ClearGeneralObjects();
        }
        m_GemStoneList.Clear();
        m_GemStoneList = null;
        foreach(var equip in m_InsetItemDict.Values)
        {
            equip.ClearGeneralObjects();
        }
        m_InsetItemDict.Clear();
        m_InsetItemDict = null;
        foreach(var equip in m_MergeItemDict.Values)
        {
            equip.ClearGeneralObjects();
        }
        m_MergeItemDict.Clear();
        m_MergeItemDict = null;

        m_ShowGemIdList.Clear();
        m_ShowGemIdList = null;
        m_GemStoneHaveNum.Clear();
        m_GemStoneHaveNum = null;

        selectGem = null;
        selectGemIndex = -1;
        gemLvConfig = null;
        // Resets the gem jump target so a later open without one does not reuse it.
        m_JunpItem = -1;


        m_InsetDataList?.Clear();
        m_InsetDataList = null;
        selectInsetEquip = null;
        selectInsetIndex = -1;
        insetGem = null;


        m_MergeAllConfig?.Clear();
        m_MergeAllConfig = null;
        mergeOptions?.Clear();
        mergeOptions = null;
        showMergeConfig = null;

        selectMergeItem = null;

        mergeCostItemNum?.Clear();
        mergeCostItemNum = null;
        selectMergeIndex = -1;

        mergeCostItemId?.Clear();
        mergeCostItemId = null;
    }
    /// <summary>
    /// Sets the count to the server's Maxnum (at least 1). When a make gem is chosen, it is further
    /// capped by the total Pile of that gem id across slots PACK_ITEM_START_INDEX..MAX_ITEM_COUNT.
    /// Example: Maxnum 10, stacks of 3 and 4 give tempMax 7, so the count is 7. If the item list is
    /// null, tempMax stays 0 and the count becomes 0.
    /// </summary>
    private void OnClcikMaxCallback()
    {
        m_makeItemCount = m_oneInfoData.Maxnum >= 1 ? m_oneInfoData.Maxnum : 1;
        if (m_selectGemIndex > -1)
        {
            //获取最大制造数量
            int tempMax = 0;
            var items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
            if (items != null)
            {
                for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < CharacterDefine.MAX_ITEM_COUNT; i++)
                {
                    var tempItem = items[i];
                    if (tempItem != null && tempItem.useFlag == 1)
                    {
                        if (tempItem.data.Id == items[m_selectGemIndex].data.Id)
                        {
                            tempMax += tempItem.data.Pile;
                        }
                    }
                }
            }
            m_makeItemCount = m_makeItemCount > tempMax ? tempMax : m_makeItemCount;
        }
        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
        // Shown coin cost is count times the recipe's Gold, e.g. 7 × 50 = 350.
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_makeItemCount * m_oneInfoData.Gold);
    }

    /// <summary>
    /// Shows the template view of the item being made, offset to the left.
    /// </summary>
    private void OnClcikMakeItemCallback(GameObject go)
    {
        //弹出物品提示板
        Manager<ItemManager>.Instance.ShowItemTemplate(m_Com_MakeItem.ItemInfo.Id, new Vector2(-180f, 0f));
    }
    /// <summary>
    /// Handles MakeManager replies: RECIPE by its Type string, GEMSTONE by redrawing the gem page,
    /// and JEWELRY_MERGE by refreshing tab 5.
    /// </summary>
    private void OnEvent(MAKE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case MAKE_TYPE_EVENT.RECIPE:
                {
                    var data = (Proto_SC_Recipe)_obj;

                    if (data.Type == "发送类型")
                    {
                    }
                    else if (data.Type == "发送制造数据")
                    {
                        // canMake is stored before the redraw because OnClickMakeSubmitCallback
                        // checks it.
                        canMake = data.Data2.Canmake;
                        RefreshMakeInfo(data.Data2);
                    }
                    else if (data.Type == "制造道具")
                    {
                        // A completed make lists its results in the success window.
                        SetSuccessItemInfo(data);
                    }
                    else if (data.Type == "镶嵌宝石")
                    {
                        // Reacts to an inlay reply only while the inset tab is the one showing.
                        if (m_Tog_Tab_4.IsOn)
                        {
                            m_Tog_Tab_4.IsOn = true;
                        }
                    }
                    break;
                }
            case MAKE_TYPE_EVENT.GEMSTONE:
                {
                    RefreshGemPage();
                    break;
                }
            case MAKE_TYPE_EVENT.JEWELRY_MERGE:
                // Only merge replies of type "合并首饰" for the current uid are acted on, and only
                // while tab 5 is on.
                Proto_SC_JewelryMerge response = _obj as Proto_SC_JewelryMerge;
                if (response.Type == "合并首饰" && response.KUid == m_Uid)
                {
                    if (m_Tog_Tab_5.IsOn)
                    {
                        m_Tog_Tab_5.IsOn = true;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Id of the recipe last clicked; RefreshItemList highlights the matching cell, and the bag
    /// toggles re-request it.
    /// </summary>
    private int m_ItemID;
    /// <summary>
    /// Recipe level dropdown index, kept across tab switches.
    /// </summary>
    private int m_LeftItemIndex;
    /// <summary>
    /// Takes tab number 1..5. It first shows only that tab's panels: 1 and 2 share the normal make
    /// view, 3 is gem upgrade, 4 is inset and 5 is merge. Then it fills that tab's list.
    /// </summary>
    private void RefreshLeftItemArrList(int type)
    {
        m_JumpPage = type - 1;

        m_Obj_GemStone.SetActive(type == 3);
        m_Obj_LeftGemStone.SetActive(type == 3);
        m_UTog_OnlyBackpack.gameObject.SetActive(type == 3);

        m_Obj_LeftNormal.SetActive(type < 3);
        m_Obj_Top.SetActive(type < 3);
        m_Obj_Make.SetActive(type < 3);

        m_Obj_LeftGemInset.SetActive(type == 4);
        m_Obj_GemInset.SetActive(type == 4);

        m_Obj_LeftMerge.SetActive(type == 5);
        m_Obj_Merge.SetActive(type == 5);


        if (type < 3)
        {
            m_Type = type;
            // Configs are keyed by level starting at 1 (LeftItemCallback looks up index + 1); one
            // dropdown option is created per entry, labelled with its level.
            var configs = type == 1 ? Manager<MakeManager>.Instance.EquipConfig : Manager<MakeManager>.Instance.MedicineConfig;
            var options = new List<TMPro.TMP_Dropdown.OptionData>();
            for (var i = 0; i < configs.Count; i++)
            {
                var s = string.Format("{0}级物品", i + 1);
                options.Add(new TMPro.TMP_Dropdown.OptionData(s));
            }
            m_Drd_LeftItem.options = options;
            m_Drd_LeftItem.onValueChanged.AddListener(LeftItemCallback);
            // Restores the previous level choice.
            m_Drd_LeftItem.value = m_LeftItemIndex;

            // TMP_Dropdown only raises onValueChanged when the value changes, so the callback is
            // invoked directly to make sure the list loads.
            LeftItemCallback(m_LeftItemIndex);

            if (type == 1)
            {
                m_Img_Type.LoadSpriteFromProject("assets/res/art/ui/atlastex/MakeResource/makeicon.png");
                m_Img_MakeBack.LoadSpriteFromProject("assets/res/art/ui/SpriteBG/UIBigImage/GemStone_dw.png");
            }
            else if (type == 2)
            {
                m_Img_Type.LoadSpriteFromProject("assets/res/art/ui/atlastex/MakeResource/pharmacy_icon.png");
                m_Img_MakeBack.LoadSpriteFromProject("assets/res/art/ui/SpriteBG/UIBigImage/pharmacy_dw.png");
            }

        }
        else if (type == 3)
        {
            // Builds one option per gem group. When m_JunpItem is set, index becomes the group
            // whose Lvids contain it; the outer loop keeps running, so the last matching group
            // wins.
            var gemDatas = Manager<ConfigManager>.Instance.GetTbGemLvIdsConfig().DataList;
            var strs = new List<TMPro.TMP_Dropdown.OptionData>();
            int index = 0;
            for (int i = 0; i < gemDatas.Count; i++)
            {
                var str = gemDatas[i].Name;
                strs.Add(new TMPro.TMP_Dropdown.OptionData(str));
                if (m_JunpItem != -1 && index != -1)
                {
                    var gems = gemDatas[i].Lvids;
                    for (int j = 0; j < gems.Count; j++)
                    {
                        if (gems[j] == m_JunpItem)
                        {
                            index = i;
                            break;
                        }
                    }
                }
            }
            m_Drd_LeftGemStone.options = strs;
            m_Drd_LeftGemStone.value = index;
            // Index 0 is loaded directly; any other index relies on the dropdown listener from
            // Init, which fires only if the value actually changed.
            if (index == 0)
            {
                RefreshLeftGemStoneList(index);
            }
        }
        else if (type == 4)
        {
            // Rebuilds the equipment list, then toggles the empty view by its count before loading
            // the grid.
            InitCanInsetItem();
            m_Obj_GemInsetNotEmpty.SetActive(m_InsetDataList.Count != 0);
            m_Obj_InsetRightEmpty.SetActive(m_InsetDataList.Count == 0);
            m_GRoll_GemInset.Load(m_InsetDataList.Count);
        }
        else if (type == 5)//首饰合并
        {
            // Option list is built once from the merge config groups and reused on later visits.
            InitMergeConfig();
            if (mergeOptions == null)
            {
                mergeOptions = new List<TMPro.TMP_Dropdown.OptionData>();
                foreach (var item in m_MergeAllConfig)
                {
                    mergeOptions.Add(new TMPro.TMP_Dropdown.OptionData(item.Key));
                }
                m_Drd_LeftMerge.AddOptions(mergeOptions);
            }
            m_Drd_LeftMerge.options = mergeOptions;
            // Owned material counts are refreshed first, because the cells' red dots and the right
            // panel read them.
            CountItemNum();
            RefreshLeftMergeList(m_Drd_LeftMerge.value);
        }
    }
    /// <summary>
    /// 1 for the equipment tab, 2 for medicine; chooses config, layout table and whether the gem
    /// slot shows.
    /// </summary>
    private int m_Type;
    /// <summary>
    /// Recipes for the selected level, indexed by grid cell.
    /// </summary>
    private List<RecipeInfoDescConfig> itemData;
    private Proto_SC_Recipe m_makeData;
    /// <summary>
    /// True when Open supplied recipe data to show in place of the first recipe.
    /// </summary>
    private bool m_isOpenPanel;
    /// <summary>
    /// Loads the recipes for level index + 1. When m_isOpenPanel is set, the data from Open is
    /// shown and isFirst is cleared, so the grid does not auto-click cell 0 over it. A missing
    /// level key leaves the grid unchanged.
    /// </summary>
    private void LeftItemCallback(int index)
    { 
        m_LeftItemIndex = index;
        isFirst = true;
        if ((m_Type == 1 ? Manager<MakeManager>.Instance.EquipConfig : Manager<MakeManager>.Instance.MedicineConfig).TryGetValue(index + 1, out itemData))
        {
            if (m_isOpenPanel)
            {
                canMake = m_makeData.Data2.Canmake;
                RefreshMakeInfo(m_makeData.Data2);
                isFirst = false;
                m_isOpenPanel = false;
            }
            m_GRoll_LeftScrollView.Load(itemData.Count);
        }
        
    }
    /// <summary>
    /// Layout tables built in Init, chosen by m_Type in RefreshMakeInfo.
    /// </summary>
    private Dictionary<int, List<Vector2>> m_ItemPos;
    private Dictionary<int, List<Vector2>> m_ItemPos2;
    /// <summary>
    /// Recipe cell wrappers keyed by cell object hash, so recycled grid cells reuse one Com_Item.
    /// </summary>
    private Dictionary<int, Com_Item> m_ItemList;
    /// <summary>
    /// Binds grid cell rIndex to itemData[rIndex], creating its wrapper on first sight.
    /// </summary>
    private void RefreshItemList(int rIndex, GameObject rObj)
    {
        var index = rIndex;
        var rObjID = rObj.GetHashCode();
        Com_Item rItem;
        if (m_ItemList.ContainsKey(rObjID))
        {
            rItem = m_ItemList[rObjID];
        }
        else
        {
            rItem = new Com_Item();
            rItem.InitGeneralObjects(rObj);
            m_ItemList.Add(rObjID, rItem);
        }
        rItem.SetDataById(itemData[index].MakeId, 1, false, false, true);
        rItem.IsNameFlag = true;
        rItem.m_Txt_Name.text = Manager<ItemManager>.Instance.ItemDic[itemData[index].MakeId].Secretname;
        // Old listeners are removed because a recycled cell may have been bound to a different
        // recipe.
        rItem.m_Button.onClick.RemoveAllListeners();
        rItem.m_Button.onClick.AddListener(() =>
        {
            // Clicking moves the single highlight, asks the server for this recipe's data (reply
            // arrives in OnEvent as "发送制造数据") and records m_ItemID.
            if (m_currObj != null)
            {
                m_currObj.SetActive(false);
            }
            m_currObj = rItem.m_Obj_Select;
            m_currObj.SetActive(true);
            Manager<MakeManager>.Instance.SendRecipe("获取数据", m_Uid, itemData[index].Id);
            m_ItemID = itemData[index].Id;
        });
        // Restores the highlight when the selected recipe scrolls back into a recycled cell.
        if (m_ItemID == itemData[index].Id)
        {
            m_currObj = rItem.m_Obj_Select;
            m_currObj.SetActive(true);
        }
        else
        {
            rItem.m_Obj_Select.SetActive(false);
        }
        // The first rendered cell is clicked once per level load, so a recipe is always requested
        // when no Open data was shown.
        if(rIndex == 0&&isFirst)
        {
            rItem.m_Button.onClick?.Invoke();
            isFirst = false;
        }
    }
    /// <summary>
    /// Highlight object of the selected recipe cell, turned off when another is clicked.
    /// </summary>
    private GameObject m_currObj;
    /// <summary>
    /// Finds the recipe in itemData whose MakeId is id and maps its Skillid (200..216) to a title,
    /// defaulting to "制器". Find returns null when no recipe matches, so id must belong to the
    /// current level's list.
    /// </summary>
    private string GetMakeName(int id)
    {
        int skillId = itemData.Find((data => data.MakeId == id)).Skillid;
        var name = "制器";
        switch (skillId)
        {
            case 200://剑
                name = "造剑";
                break;
            case 201://斧
                name = "造斧";
                break;
            case 202://枪
                name = "造枪";
                break;
            case 203://弓
                name = "造弓";
                break;
            case 204://杖
                name = "造杖";
                break;
            case 205://回
                name = "造回力";
                break;
            case 206://刀
                name = "造小刀";
                break;
            case 207://盔
                name = "制盔";
                break;
            case 208://帽
                name = "制帽";
                break;
            case 209://铠
                name = "制铠";
                break;
            case 210://衣
                name = "制衣";
                break;
            case 211://袍
                name = "制袍";
                break;
            case 212://靴
                name = "制靴";
                break;
            case 213://鞋
                name = "制鞋";
                break;
            case 214://盾
                name = "造盾";
                break;
            case 215://厨
                name = "烹饪";
                break;
            case 216://药
                name = "制药";
                break;
            default:
                break;
        }
        return name;
    }
    /// <summary>
    /// Redraws the make view from server data: title with level, exp bar, product (name red when
    /// Canmake is false), the gem slot, ingredient slots, layout and a count reset to 1. Because
    /// m_selectGemIndex is reset here, any previously chosen gem is dropped on each refresh.
    /// </summary>
    private void RefreshMakeInfo(Proto_RecipeOne rData)
    {
        var name = GetMakeName(rData.Item.Id);

        m_Txt_level.text = $"{name} Lv.{rData.Level}";

        m_Com_GreenBatEpx.SetData(rData.Exp, rData.Nextexp);

        m_Com_MakeItem.SetMakeItemData(rData.Item);
        m_Com_MakeItem.m_Txt_Name.text = rData.Item.Name ?? "";

        m_Com_MakeItem.m_Txt_Name.color = rData.Canmake ? new Color32(251, 244, 225, 255) : new Color32(255, 0, 0, 255);

        m_Com_MakeItem.collector.gameObject.SetActive(true);

        m_Com_itemGem.SetEmpty(false);
        m_Com_itemGem.m_Obj_Add.SetActive(true);
        m_Com_itemGem.collector.gameObject.SetActive(m_Type == 1);
        // Rebinds the gem slot click, since OnSelectGemCallback sets it to null.
        m_Com_itemGem.Button.onClick = (go) =>
        {
            OnClickItemGemCallback(OnSelectGemCallback);

        };

        m_Btn_GemChange.gameObject.SetActive(false);


        m_selectGemIndex = -1;

        // Every slot is hidden first, so slots beyond Needitem.Count stay hidden.
        for (int i = 0; i < m_needItem.Length; i++)
        {
            m_needItem[i].SetEmpty(false);
            m_needItem[i].IsNameFlag = false;
            m_needItem[i].collector.gameObject.SetActive(false);

        }
        m_oneInfoData = rData;

        for (int i = 0, imax = rData.Needitem.Count; i < imax; i++)
        {
            m_needItem[i].collector.gameObject.SetActive(true);
            m_needItem[i].SetData(rData.Needitem[i].Data, true);
            // Shows owned/required, e.g. "2/5"; when owned falls short it is rewritten as red rich
            // text.
            m_needItem[i].m_Txt_Num.text = rData.Needitem[i].Allnum.ToString() + "/" + rData.Needitem[i].Num.ToString();
            m_needItem[i].m_Obj_Num.SetActive(true);
            if (rData.Needitem[i].Allnum >= rData.Needitem[i].Num)
            {
                m_needItem[i].m_Txt_Num.color = new Color32(74, 23, 5, 255);
            }
            else
            {
                m_needItem[i].m_Txt_Num.text = $"<color=#f7534b>{rData.Needitem[i].Allnum}/{rData.Needitem[i].Num}</color>";
            }
        }

        // Positions come from the table for the ingredient count; the gem slot sits at x 23 for 3
        // or 5 ingredients (beside the slot at y -96) and at x -51 otherwise.
        var posDict = m_Type == 1 ? m_ItemPos : m_ItemPos2;
        if (posDict.TryGetValue(rData.Needitem.Count, out var pos) == true)
        {
            for (int i = 0; i < pos.Count; i++)
            {
                m_needItem[i].collector.transform.localPosition = pos[i];
            }

            if (rData.Needitem.Count == 3 || rData.Needitem.Count == 5)
            {
                m_Com_itemGem.collector.transform.localPosition = new Vector3(23, -96, 0);
            }
            else
            {
                m_Com_itemGem.collector.transform.localPosition = new Vector3(-51, -96, 0);
            }
        }

        // Each new recipe starts at a count of 1 with the cost recalculated for it.
        m_makeItemCount = 1;

        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, rData.Gold * m_makeItemCount);

    }

    /// <summary>
    /// Clears the result list, shows the window and clones the m_Com_SuccessItem template once per
    /// returned item. Each clone's click shows that item's details; index is copied so each closure
    /// keeps its own item. The clone wrappers are not cached.
    /// </summary>
    private void SetSuccessItemInfo(Proto_SC_Recipe rInfo)
    {
        m_Rollv_SuccessItemScrollView.content.RemoveChildren();
        m_Obj_SuccessWin.SetActive(true);

        for (int i = 0, imax = rInfo.Item.Count; i < imax; i++)
        {
            int index = i;
            Com_Item item = new Com_Item();
            var rObj = UnityEngine.Object.Instantiate(m_Com_SuccessItem.collector.gameObject, m_Rollv_SuccessItemScrollView.content) as GameObject;
            item.InitGeneralObjects(rObj);
            item.collector.gameObject.SetActive(true);
            item.SetData(rInfo.Item[index], true, false, true);
            item.IsNameFlag = true;
            item.m_Button.onClick.AddListener(() =>
            {
                Manager<ItemManager>.Instance.ShowItem(rInfo.Item[index]);
            });
        }


    }
    private int m_makeItemCount;
    /// <summary>
    /// Decrements the count with a floor of 1 and updates the cost.
    /// </summary>
    private void CutCall()
    {
        m_makeItemCount--;
        if (m_makeItemCount < 1)
        {
            m_makeItemCount = 1;
        }
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_oneInfoData.Gold * m_makeItemCount);
        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
    }

    /// <summary>
    /// Increments the count, capped at Maxnum; if Maxnum is below 1 the cap is 1 (e.g. Maxnum 0: 2
    /// becomes 1).
    /// </summary>
    private void AddCall()
    {

        m_makeItemCount++;

        if (m_makeItemCount > m_oneInfoData.Maxnum)
        {
            m_makeItemCount = m_oneInfoData.Maxnum >= 1 ? m_oneInfoData.Maxnum : 1;
        }
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_oneInfoData.Gold * m_makeItemCount);

        m_Txt_ItemCountText.text = m_makeItemCount.ToString();

    }
    /// <summary>
    /// Canmake from the latest recipe data, set in OnEvent and LeftItemCallback.
    /// </summary>
    private bool canMake;
    /// <summary>
    /// Blocks with a tip when the server said the recipe can't be made; otherwise it sends the
    /// recipe id, the chosen gem slot (-1 if none) and the count.
    /// </summary>
    private void OnClickMakeSubmitCallback()
    {
        if (!canMake)
        {
            Manager<NotifyManager>.Instance.Tip("你还不能制造这个道具！");
            return;
        }
        Manager<MakeManager>.Instance.SendRecipe("制造道具", m_Uid, m_oneInfoData.Id, m_selectGemIndex, m_makeItemCount);
    }

    /// <summary>
    /// Flips MakeManager's IsPutInBag, shows the marker when it is false, then asks again for
    /// m_ItemID's data, whose reply re-runs RefreshMakeInfo through OnEvent.
    /// </summary>
    private void OnClickIsPutInBag()
    {
        Manager<MakeManager>.Instance.IsPutInBag = !(Manager<MakeManager>.Instance.IsPutInBag);
        m_Obj_PutInBagSelected.SetActive(!Manager<MakeManager>.Instance.IsPutInBag);
        Manager<MakeManager>.Instance.SendRecipe("获取数据", m_Uid, m_ItemID);

    }

    /// <summary>
    /// Same pattern for IsUseBag: flip, show the marker when false, re-request the current recipe.
    /// </summary>
    private void OnClickIsUseBagCallback()
    {
        Manager<MakeManager>.Instance.IsUseBag = !(Manager<MakeManager>.Instance.IsUseBag);
        m_Obj_UseBagSelected.SetActive(!Manager<MakeManager>.Instance.IsUseBag);

        Manager<MakeManager>.Instance.SendRecipe("获取数据", m_Uid, m_ItemID);
    }

    private void OnClickMakeItemMuBanCallback()
    {
        Manager<ItemManager>.Instance.ShowItemTemplate(m_Com_MakeItem.ItemInfo.Id, new Vector2(-180f, 0f));
    }

    /// <summary>
    /// Collects used items that carry the appraisal flag and have Type 38 or 39, then opens
    /// ChoseItemPanel (listType 4) with callback receiving the chosen item. Opening is skipped
    /// while that panel is in PreOpen.
    /// </summary>
    private void OnClickItemGemCallback(Action<Proto_ItemData> callback)
    {
        var panel = UIManager.GetUIPanel<ChoseItemPanel>();
        var items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        List<Proto_ItemData> itemList = new List<Proto_ItemData>();
        foreach (var item in items)
        {
            if (item.data != null && item.useFlag == 1)
            {
                var flg = (PROTO_ITEM_FLAG)item.data.Flg;
                if (flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))
                {
                    if (item.data.Type == 38 ||
                        item.data.Type == 39)
                    {
                        itemList.Add(item.data);
                    }
                }

            }
        }

        var data = new ChoseItemPanelData();
        data.listType = 4;
        data.itemListData = itemList;
        data.action = callback;
        data.position = new Vector2(376, 27);
        data.title = "选择宝石";

        if (panel.eUIState != EUIState.PreOpen)
        {
            panel.Open(data);
        }
    }

    /// <summary>
    /// Puts the chosen gem in the make slot and remembers its bag slot index. It resets the count
    /// text to 1, shows the change button and clears the slot's own click.
    /// </summary>
    private void OnSelectGemCallback(Proto_ItemData data)
    {
        m_Com_itemGem.m_Obj_Add.SetActive(false);
        m_Com_itemGem.SetData(data, true);
        m_Com_itemGem.IsNameFlag = true;
        m_selectGemIndex = data.Index;
        m_makeItemCount = 1;
        m_Txt_ItemCountText.text = "1";
        m_Btn_GemChange.gameObject.SetActive(true);
        m_Com_itemGem.Button.onClick = null;
    }

    private void OnClickSuccessSubmitCallback()
    {
        m_Obj_SuccessWin.SetActive(false);
    }

    /// <summary>
    /// Recounts owned gems for the category, then builds the id list. Backpack-only adds, for each
    /// owned gem with at least m_UpgradeCostGem pieces, the id one level up unless it is the top
    /// level (e.g. Lvids [a,b,c], 5 of a, cost 3 adds b). Otherwise the list is a new range of
    /// every level except the first.
    /// </summary>
    private void RefreshLeftGemStoneList(int index)
    {
        ReshreshGemNum(index);
        m_ShowGemIdList.Clear();
        // Config key is dropdown value + 1, matching ReshreshGemNum's index + 1.
        gemLvConfig = Manager<ConfigManager>.Instance.GetTbGemLvIdsConfig().GetOrDefault(m_Drd_LeftGemStone.value + 1);
        if (m_UTog_OnlyBackpack.isOn)
        {
            foreach (var item in m_GemStoneHaveNum)
            {
                if (item.Value >= m_UpgradeCostGem)
                {
                    var curGemIndex = gemLvConfig.Lvids.IndexOf(item.Key);
                    if (curGemIndex != gemLvConfig.Lvids.Count - 1)
                    {
                        var nextGemId = gemLvConfig.Lvids[curGemIndex + 1];
                        m_ShowGemIdList.Add(nextGemId);
                        //以itemID排序
                        m_ShowGemIdList.Sort((x, y) => { return x.CompareTo(y); });
                    }
                }
            }
        }
        else
        {
            //宝石列表,去掉第一个
            m_ShowGemIdList = gemLvConfig.Lvids.GetRange(1, gemLvConfig.Lvids.Count - 1);
        }
        //判断是否为空
        if (m_ShowGemIdList.Count <= 0)
        {
            // An empty list loads zero cells, shows the empty hint and clears the right panel via
            // OnClickGem(-1).
            m_GRoll_LeftGemStone.Load(m_ShowGemIdList.Count);
            m_Obj_GemEmpty.SetActive(true);
            OnClickGem(-1);
            return;
        }
        m_Obj_GemEmpty.SetActive(false);
        // Outside backpack-only, an existing selection is kept and the visible cells are just
        // redrawn.
        if (selectGemIndex != -1 && m_UTog_OnlyBackpack.isOn == false)
        {
            m_GRoll_LeftGemStone.Refresh();
            return;
        }
        // Jump target: select the entry one after the target, i.e. the gem that consumes it.
        // Example: [b,c,d] with target b at 0 selects 1 (c). If the target is last it stays last;
        // if not found, -1 becomes 0.
        if (m_JunpItem != -1)
        {
            selectGemIndex = m_ShowGemIdList.FindIndex(0, m_ShowGemIdList.Count, (p) => { return p == m_JunpItem; });
            if (selectGemIndex != m_ShowGemIdList.Count - 1)
            {
                selectGemIndex++;
            }
            m_GRoll_LeftGemStone.Load(m_ShowGemIdList.Count, selectGemIndex);
            m_JunpItem = -1;
            return;
        }
        // Without a jump, the grid loads from cell 0, which OnGemStoneValid then auto-selects.
        selectGemIndex = -1;
        m_GRoll_LeftGemStone.Load(m_ShowGemIdList.Count, 0);
    }

    /// <summary>
    /// Sums Pile per gem id over appraised backpack items whose id is in MakeManager's dictionary
    /// for category index + 1.
    /// </summary>
    private void ReshreshGemNum(int index)
    {
        var items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        var gemStoneDict = Manager<MakeManager>.Instance.GetGemStoneDataById(index + 1);
        m_GemStoneHaveNum.Clear();
        for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < items.Count; i++)
        {
            var item = items[i];
            if (item != null && item.useFlag == 1)
            {
                if (gemStoneDict.ContainsKey(item.data.Id))
                {
                    var flg = (PROTO_ITEM_FLAG)item.data.Flg;
                    if (flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))
                    {
                        var id = item.data.Id;
                        if (m_GemStoneHaveNum.ContainsKey(id))
                        {
                            m_GemStoneHaveNum[id] += item.data.Pile;
                        }
                        else
                        {
                            m_GemStoneHaveNum.Add(id, item.data.Pile);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks in order: a selection exists, the coin cost is affordable, and at least
    /// m_UpgradeCostGem of the lower gem are owned. A missing count counts as zero. The request
    /// names the lower gem m_needGemId, not the target gem.
    /// </summary>
    private void OnClickUpgradeGemStone()
    {
        if (selectGemIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要操作的宝石");
            return;
        }
        if (!m_Com_GemUpgradelMoney.IsFlag)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_Com_GemUpgradelMoney.m_Num, m_Uid);
            return;
        }
        if (m_GemStoneHaveNum.TryGetValue(m_needGemId, out var num))
        {
            if (num < m_UpgradeCostGem)
            {
                Manager<NotifyManager>.Instance.Tip($"需要{m_UpgradeCostGem}颗宝石才能升级");
                return;
            }
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip($"需要{m_UpgradeCostGem}颗宝石才能升级");
            return;
        }
        Manager<MakeManager>.Instance.SendGemMessage("宝石升阶", m_needGemId, m_Uid);
    }

    private void OnClickGemItem(int itemid)
    {
        Manager<ItemManager>.Instance.ShowItemTemplate(itemid, Vector2.zero);
    }

    /// <summary>
    /// Binds a gem cell, caching wrappers by instance id. Clicking moves the single highlight and
    /// fills the right panel. The cell auto-clicks when it is the remembered selection, or cell 0
    /// when none is selected, so the highlight returns after scrolling.
    /// </summary>
    private void OnGemStoneValid(int index, GameObject obj)
    {
        Com_ChoseItem item;
        var objId = obj.GetInstanceID();
        if (m_GemStoneList.ContainsKey(objId))
        {
            item = m_GemStoneList[objId];
        }
        else
        {
            item = new Com_ChoseItem();
            item.InitGeneralObjects(obj);
            m_GemStoneList.Add(objId, item);
        }
        var itemId = m_ShowGemIdList[index];
        var config = Manager<ItemManager>.Instance.ItemDic[itemId];
        item.SetData(itemId, 1, config.Secretname, $"LV.{config.Level}");
        item.button.onClick.RemoveAllListeners();
        item.button.onClick.AddListener(() =>
        {
            if (selectGem != null)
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
    /// Highlight object of the selected gem cell.
    /// </summary>
    private GameObject selectGem;
    private GemLvIdsConfig gemLvConfig;
    /// <summary>
    /// Id of the gem one level below the selected one, i.e. the material an upgrade consumes.
    /// </summary>
    private int m_needGemId;
    /// <summary>
    /// index -1 shows the empty right panel. Otherwise the selected id's position in Lvids gives
    /// the material one level below and the cost config (keyed by that position). The upgrade rate
    /// is Sjrate / 100, so 5000 shows "50%". If no cost config exists, the rate text and coin cost
    /// keep their previous values.
    /// </summary>
    private void OnClickGem(int index)
    {
        selectGemIndex = index;
        if (index != -1)
        {
            m_Obj_GemRightNotEmpty.SetActive(true);
            m_Obj_GemRightEmpty.SetActive(false);
            var gemId = m_ShowGemIdList[index];
            var nowIndex = gemLvConfig.Lvids.IndexOf(gemId);
            m_needGemId = gemLvConfig.Lvids[nowIndex - 1];
            var num = m_GemStoneHaveNum.TryGetValue(m_needGemId, out var tempNum) ? tempNum : 0;
            // Shows owned versus m_UpgradeCostGem, with the two colours chosen by whether enough
            // are owned.
            m_Com_GemUpItem1.SetDataWithColor(m_needGemId, num, m_UpgradeCostGem, "#E14E27", "#4A1705");
            m_Com_GemUpItem1.m_Button.onClick.RemoveAllListeners();
            m_Com_GemUpItem1.m_Button.onClick.AddListener(() => Manager<ItemManager>.Instance.ShowItemTemplate(m_needGemId, Vector2.zero));
            m_Com_NewGem.SetDataById(gemId, 1, true, true);
            m_Com_NewGem.m_Button.onClick.RemoveAllListeners();
            m_Com_NewGem.m_Button.onClick.AddListener(() => OnClickGemItem(gemId));
            var consumeConfig = Manager<ConfigManager>.Instance.GetTbGemCostConfig().GetOrDefault(nowIndex);
            if (consumeConfig != null)
            {
                m_Txt_GemUpgradeNotice.text = $"{consumeConfig.Sjrate / 100}%";
                m_Com_GemUpgradelMoney.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, consumeConfig.Sjmb);
            }
        }
        else
        {
            m_Obj_GemRightNotEmpty.SetActive(false);
            m_Obj_GemRightEmpty.SetActive(true);
        }
    }
    /// <summary>
    /// Owned count per gem id in the current category, filled by ReshreshGemNum.
    /// </summary>
    private Dictionary<int, int> m_GemStoneHaveNum;
    /// <summary>
    /// Gem cell wrappers keyed by cell instance id.
    /// </summary>
    private Dictionary<int, Com_ChoseItem> m_GemStoneList;
    /// <summary>
    /// Gem ids shown in the grid, indexed by cell.
    /// </summary>
    private List<int> m_ShowGemIdList;

    /// <summary>
    /// After a gem reply, backpack-only rebuilds the whole list, since entries depend on what is
    /// owned. Otherwise it recounts and redraws the right panel for the same selection.
    /// </summary>
    private void RefreshGemPage()
    {
        if (m_UTog_OnlyBackpack.isOn)
        {
            selectGemIndex = -1;
            RefreshLeftGemStoneList(m_Drd_LeftGemStone.value);
            return;
        }
        ReshreshGemNum(m_Drd_LeftGemStone.value);
        OnClickGem(selectGemIndex);
    }

    /// <summary>
    /// Equipment eligible for inlay, in grid order.
    /// </summary>
    private List<ItemData> m_InsetDataList;
    /// <summary>
    /// Lists items from the first eight slots, then backpack equipment from PACK_ITEM_START_INDEX.
    /// Each must have the can-inlay flag and lack the inlay flag. The first group keeps slot order;
    /// the backpack group is sorted by level descending, then type ascending. The selection resets
    /// to -1.
    /// </summary>
    private void InitCanInsetItem()
    {
        if (m_InsetDataList == null)
        {
            m_InsetDataList = new List<ItemData>();
        }
        m_InsetDataList.Clear();
        selectInsetIndex = -1;
        var items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        for (int i = 0; i < 8; i++)
        {
            var item = items[i];
            if (item != null && item.useFlag == 1)
            {
                var flg = (PROTO_ITEM_FLAG)item.data.Flg;
                if (flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_CAN_INLAY) && !flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_INLAY))
                {
                    m_InsetDataList.Add(item);
                }
            }
        }
        var tempDatas = new List<ItemData>();
        for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < items.Count; i++)
        {
            var item = items[i];
            if (item != null && item.useFlag == 1 && item.isEquip)
            {
                var flg = (PROTO_ITEM_FLAG)item.data.Flg;
                if (flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_CAN_INLAY) && !flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_INLAY))
                {
                    tempDatas.Add(item);
                }
            }
        }
        tempDatas.Sort((x, y) =>
        {
            var cmp1 = y.data.Level.CompareTo(x.data.Level);
            if (cmp1 != 0) return cmp1;
            return x.data.Type.CompareTo(y.data.Type);
        });
        m_InsetDataList.AddRange(tempDatas);

    }

    /// <summary>
    /// Binds an inset cell, caching wrappers by instance id. It marks items whose slot index is
    /// below EQUIPMENT_COUNT as equipped and auto-clicks the remembered or first cell.
    /// </summary>
    private void OnGemInsetValid(int index, GameObject obj)
    {
        Com_ChoseItem item;
        var objId = obj.GetInstanceID();
        if (m_InsetItemDict.ContainsKey(objId))
        {
            item = m_InsetItemDict[objId];
        }
        else
        {
            item = new Com_ChoseItem();
            item.InitGeneralObjects(obj);
            m_InsetItemDict.Add(objId, item);
        }
        var data = m_InsetDataList[index];
        item.SetData(data.data.Id, 1, data.data.Name, $"LV.{data.data.Level}");
        item.button.onClick.RemoveAllListeners();
        item.button.onClick.AddListener(() =>
        {
            if (selectInsetEquip != null)
            {
                selectInsetEquip.SetActive(false);
            }
            selectInsetEquip = item.m_Img_Selected.gameObject;
            selectInsetEquip.SetActive(true);
            ShowInsetRight(index);
        });
        item.m_Obj_Equiped.SetActive(data.data.Index < CharacterDefine.EQUIPMENT_COUNT);
        if ((selectInsetIndex == -1 && index == 0) || selectInsetIndex == index)
        {
            item.button.onClick.Invoke();
        }
        else
        {
            item.m_Img_Selected.gameObject.SetActive(false);
        }
    }

    private GameObject selectInsetEquip;
    private Dictionary<int, Com_ChoseItem> m_InsetItemDict;

    /// <summary>
    /// Shows the chosen equipment and empties the gem slot. insetGem is cleared so a gem picked for
    /// other equipment is not carried over.
    /// </summary>
    private void ShowInsetRight(int index)
    {
        selectInsetIndex = index;
        var data = m_InsetDataList[index];
        m_Com_GemInsetEquip.SetData(data, false, true, true);
        m_Com_GemInsetEquip.m_Button.onClick.RemoveAllListeners();
        m_Com_GemInsetEquip.m_Button.onClick.AddListener(() =>
        {
            Manager<ItemManager>.Instance.ShowItem(data.data);
        });
        insetGem = null;

        m_Com_InsetGem.SetEmpty(false);
        m_Com_InsetGem.SetAdd(true);
        m_Com_InsetGem.m_Txt_Name.text = "请选择宝石";
    }

    private Proto_ItemData insetGem;
    /// <summary>
    /// Stores the gem picked in the chooser for OnClickInset and shows it in the slot.
    /// </summary>
    private void OnInsetSelectGemCallback(Proto_ItemData itemData)
    {
        insetGem = itemData;
        m_Com_InsetGem.SetData(itemData, true, true, true);
    }

    /// <summary>
    /// Requires both an equipment and a gem. If the equipment already has the inlay flag, the
    /// prompt names the existing gem, taken from its Jewelry text after the first "】". On confirm
    /// it sends the equipment slot index and the gem slot index.
    /// </summary>
    private void OnClickInset()
    {
        if (selectInsetIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请选择要镶嵌宝石的装备");
            return;
        }
        if (insetGem == null)
        {
            Manager<NotifyManager>.Instance.Tip("请选择要镶嵌的宝石");
            return;
        }
        var data = m_InsetDataList[selectInsetIndex];
        string messageStr = "";
        if (((PROTO_ITEM_FLAG)data.data.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_INLAY))
        {
            var str = data.data.Jewelry.Split("】")[1].Trim();
            messageStr = $"是否使用<color=#FFF8C0>{insetGem.Name}</color><color=#FF7E56>覆盖</color>{data.data.Name}上的{str}?";
        }
        else
        {
            messageStr = $"是否镶嵌<color=#FFF8C0>{insetGem.Name}</color>到{data.data.Name}?";
        }
        Manager<NotifyManager>.Instance.ShowMessageBox(messageStr, "", () =>
        {
            Manager<MakeManager>.Instance.SendRecipe("镶嵌宝石", m_Uid, data.data.Index, insetGem.Index);
        }, "", "", MessageBoxType.Confirm);

    }



    private Dictionary<int, Com_ChoseItem> m_MergeItemDict;
    /// <summary>
    /// Merge configs grouped by TypeName; the keys double as dropdown option texts.
    /// </summary>
    private Dictionary<string, List<JewelryMergeListConfig>> m_MergeAllConfig;
    private List<TMPro.TMP_Dropdown.OptionData> mergeOptions;
    /// <summary>
    /// Builds the groups once. Each CostItemId is also recorded as a key in mergeCostItemId; the
    /// value stays 0 and only the keys are read, by CountItemNum.
    /// </summary>
    private void InitMergeConfig()
    {
        if (m_MergeAllConfig == null)
        {
            m_MergeAllConfig = new Dictionary<string, List<JewelryMergeListConfig>>();
            mergeCostItemId = new Dictionary<int, int>();
            var dict = Manager<ConfigManager>.Instance.GetTbJewelryMergeListConfig().DataList;
            for (int i = 0; i < dict.Count; i++)
            {
                var data = dict[i];
                if (!m_MergeAllConfig.ContainsKey(data.TypeName))
                {
                    m_MergeAllConfig.Add(data.TypeName, new List<JewelryMergeListConfig>());
                }
                m_MergeAllConfig[data.TypeName].Add(data);
                mergeCostItemId[data.CostItemId] = 0;
            }
        }
    }
    /// <summary>
    /// Owned count per merge material id.
    /// </summary>
    private Dictionary<int, int> mergeCostItemNum;//材料个数
    private Dictionary<int, int> mergeCostItemId;

    /// <summary>
    /// Sums Pile per material id over backpack items whose id is a merge cost. Only items whose
    /// MinDurable equals MaxDurable count.
    /// </summary>
    private void CountItemNum()
    {
        if (mergeCostItemNum == null)
        {
            mergeCostItemNum = new Dictionary<int, int>();
        }
        mergeCostItemNum.Clear();
        var items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < items.Count; i++)
        {
            var item = items[i];
            if (item != null && item.useFlag == 1)
            {
                if (mergeCostItemId.ContainsKey(item.data.Id) && item.data.MinDurable == item.data.MaxDurable)
                {
                    if (mergeCostItemNum.ContainsKey(item.data.Id))
                    {
                        mergeCostItemNum[item.data.Id] += item.data.Pile;
                    }
                    else
                    {
                        mergeCostItemNum.Add(item.data.Id, item.data.Pile);
                    }
                }
            }
        }
    }
    private List<JewelryMergeListConfig> showMergeConfig;
    /// <summary>
    /// Uses the option text at value as the group key and loads that group into the grid.
    /// </summary>
    private void RefreshLeftMergeList(int value)
    {
        var name = mergeOptions[value].text;
        showMergeConfig = m_MergeAllConfig[name];
        m_GRoll_LeftMerge.Load(showMergeConfig.Count);
    }

    /// <summary>
    /// Binds a merge cell, caching wrappers by instance id. The red dot shows when at least 3 of
    /// its material are owned, and the remembered or first cell is auto-clicked.
    /// </summary>
    private void OnMergeValid(int index, GameObject obj)
    {
        Com_ChoseItem item;
        var objId = obj.GetInstanceID();
        if (m_MergeItemDict.ContainsKey(objId))
        {
            item = m_MergeItemDict[objId];
        }
        else
        {
            item = new Com_ChoseItem();
            item.InitGeneralObjects(obj);
            m_MergeItemDict.Add(objId, item);
        }
        var data = showMergeConfig[index];
        var itemData = Manager<ConfigManager>.Instance.GetTbItemConfig().Get(data.Id);
        item.SetData(itemData.Id, 1, itemData.Secretname, $"LV.{itemData.Level}");
        item.button.onClick.RemoveAllListeners();
        item.button.onClick.AddListener(() =>
        {
            if (selectMergeItem != null)
            {
                selectMergeItem.SetActive(false);
            }
            selectMergeItem = item.m_Img_Selected.gameObject;
            selectMergeItem.SetActive(true);
            ShowMergeRight(index);
        });
        item.m_Obj_Reddot.SetActive(mergeCostItemNum.ContainsKey(data.CostItemId) && mergeCostItemNum[data.CostItemId] >= 3);
        if ((selectMergeIndex == -1 && index == 0) || selectMergeIndex == index)
        {
            item.button.onClick.Invoke();
        }
        else
        {
            item.m_Img_Selected.gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// Fills the right panel for the entry: material shown as owned/3, product, and the bind-coin
    /// cost.
    /// </summary>
    private void ShowMergeRight(int index)
    {
        var data = showMergeConfig[index];
        selectMergeIndex = index;
        var num = mergeCostItemNum.ContainsKey(data.CostItemId) ? mergeCostItemNum[data.CostItemId] : 0;

        m_Com_MergeCost.SetDataWithColor(data.CostItemId, num, 3, "#E14E27", "#4A1705");
        m_Com_MergeCost.m_Button.onClick.RemoveAllListeners();
        m_Com_MergeCost.m_Button.onClick.AddListener(() => Manager<ItemManager>.Instance.ShowItemTemplate(data.CostItemId, Vector2.zero));

        m_Com_Merge.SetDataById(data.Id, 1, false, true, true);
        m_Com_Merge.m_Button.onClick.RemoveAllListeners();
        m_Com_Merge.m_Button.onClick.AddListener(() => Manager<ItemManager>.Instance.ShowItemTemplate(data.Id, Vector2.zero));

        m_Com_MergeMoney.SetBindCoin(m_Uid, data.CostCoin);
    }

    /// <summary>
    /// Requires a selection and affordable coins, then at least 3 of the material. Enough shows a
    /// confirm that sends the merge request; too few shows a tip naming the material.
    /// </summary>
    private void OnClickMerge()
    {
        if (selectMergeIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请选择要合成的首饰");
            return;
        }
        if (!m_Com_MergeMoney.IsFlag)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(PROTO_CURRENCY.PROTO_CURRENCY_GOLD, m_Com_MergeMoney.m_Num, m_Uid);
            return;
        }
        var data = showMergeConfig[selectMergeIndex];
        if (mergeCostItemNum.ContainsKey(data.CostItemId) && mergeCostItemNum[data.CostItemId] >= 3)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("是否开始合成?", "", () =>
            {
                Manager<MakeManager>.Instance.SendJewelryMergeMsg("合并首饰", m_Uid, data.Id);
            }, "", "", MessageBoxType.Confirm);
        }
        else
        {
            var item = Manager<ConfigManager>.Instance.GetTbItemConfig().Get(data.CostItemId);
            Manager<NotifyManager>.Instance.Tip($"<color=#FFF8C0>{item.Secretname}</color>不足3个，无法合成");
        }


    }

    /// <summary>
    /// Highlight object of the selected merge cell.
    /// </summary>
    private GameObject selectMergeItem;
 }
