/*
 * Drives a stall panel through which a chosen character opens a market stall, manages its shelf of
 * up to twenty items and pets, changes its look and name, and searches nearby stalls. Server
 * replies reach RefreshUI, either through StallManager events or through the Proto_SC_Street
 * passed to Open, and are switched on their Type string to swap the visible window. Shelf edits
 * are kept locally in checkInfo, with new entries marked as new, until OnClickStartSell or a
 * modify or remove request sends them. Per-character state is kept in dictionaries keyed by uid,
 * and the active character's shelf list and bag tracking are taken from them in OnChangeUid and
 * RefreshUI.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Hotfix.Core;

public class StallPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/stallpanel.prefab";
    
    #region 面板属性
    
    
    /// <summary>
    /// Set by InitGeneralObjects; its ReferenceMap supplies every widget below by position.
    /// </summary>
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
    public GameObject m_Obj_shelf;
    public Com_PetAndItem m_Com_ShelfItemObj;
    public ScrollRect m_URollv_scrollview_ShelfItem;
    public TMP_InputField m_ITxt_nameInput;
    public CustomButton m_Btn_Confirm;
    public CustomButton m_Btn_StartSell;
    public GameObject m_Obj_Back;
    public Com_Back m_Com_Back;
    public GameObject m_Obj_Pet;
    public Com_PetSelect m_Com_PetSelect;
    public CustomToggle m_Tog_Back;
    public CustomToggle m_Tog_Pet;
    public CustomButton m_Btn_PutOnShelf;
    public GameObject m_Obj_management;
    public CustomToggle m_Tog_1;
    public CustomToggle m_Tog_2;
    public CustomToggle m_Tog_3;
    public CustomToggle m_Tog_4;
    public CustomToggle m_Tog_5;
    public CustomToggle m_Tog_6;
    public CustomToggle m_Tog_7;
    public CustomToggle m_Tog_8;
    public CustomToggle m_Tog_9;
    public Com_Empty m_Com_Empty;
    public GameObject m_Obj_skin;
    public ScrollRect m_URollv_scrollview_Skin;
    public Com_skinlist m_Com_skinlist;
    public GameObject m_Obj_SearchStall;
    public GameObject m_Obj_SerchResult;
    public ExportUI m_SerchNotice;
    public LoopGridScroll m_GRoll_SerchResult;
    public Com_Empty m_Com_SearchEmpty;
    public TMP_InputField m_ITxt_StallSearchInput;
    public CustomButton m_Btn_Search;
    public Com_Currency m_Currency;
    public GameObject m_Obj_shelfTip;
    public CustomButton m_Btn_CloseEx;
    public Com_PetAndItem m_Com_PetAndItem;
    public InputField m_UITxt_totalPrice;
    public CustomButton m_Btn_cancel;
    public CustomButton m_Btn_submit;
    public TextMeshProUGUI m_Txt_tax;
    public CustomToggle m_Tog_gold;
    public CustomToggle m_Tog_crystal;
    
    #endregion
    
    
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Accepts a GameObject and does nothing unless it carries a ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if(_collector != null)
        {
            this.InitGeneralObjects(_collector);
        }
    }
    /// <summary>
    /// Binds fields by fixed position in ReferenceMap, so the order of the collector's entries must
    /// match these indices (0 to 53). Entries for sub-components are wrapped in new Com_* objects
    /// that bind their own ExportUI.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        
        var data = collector.ReferenceMap;
		m_Btn_Close = data[0] as CustomButton;
        m_Txt_Title = data[1] as TextMeshProUGUI;
        m_Obj_TabList = data[2] as GameObject;
        m_Tog_Tab_1 = data[3] as CustomToggle;
        m_Tog_Tab_2 = data[4] as CustomToggle;
        m_Tog_Tab_3 = data[5] as CustomToggle;
        m_Tog_Tab_4 = data[6] as CustomToggle;
        m_Tog_Tab_5 = data[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(data[8] as ExportUI);
        m_Obj_Default = data[9] as GameObject;
        m_Obj_shelf = data[10] as GameObject;
        m_Com_ShelfItemObj = new Com_PetAndItem();
        m_Com_ShelfItemObj.InitGeneralObjects(data[11] as ExportUI);
        m_URollv_scrollview_ShelfItem = data[12] as ScrollRect;
        m_ITxt_nameInput = data[13] as TMP_InputField;
        m_Btn_Confirm = data[14] as CustomButton;
        m_Btn_StartSell = data[15] as CustomButton;
        m_Obj_Back = data[16] as GameObject;
        m_Com_Back = new Com_Back();
        m_Com_Back.InitGeneralObjects(data[17] as ExportUI);
        m_Obj_Pet = data[18] as GameObject;
        m_Com_PetSelect = new Com_PetSelect();
        m_Com_PetSelect.InitGeneralObjects(data[19] as ExportUI);
        m_Tog_Back = data[20] as CustomToggle;
        m_Tog_Pet = data[21] as CustomToggle;
        m_Btn_PutOnShelf = data[22] as CustomButton;
        m_Obj_management = data[23] as GameObject;
        m_Tog_1 = data[24] as CustomToggle;
        m_Tog_2 = data[25] as CustomToggle;
        m_Tog_3 = data[26] as CustomToggle;
        m_Tog_4 = data[27] as CustomToggle;
        m_Tog_5 = data[28] as CustomToggle;
        m_Tog_6 = data[29] as CustomToggle;
        m_Tog_7 = data[30] as CustomToggle;
        m_Tog_8 = data[31] as CustomToggle;
        m_Tog_9 = data[32] as CustomToggle;
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(data[33] as ExportUI);
        m_Obj_skin = data[34] as GameObject;
        m_URollv_scrollview_Skin = data[35] as ScrollRect;
        m_Com_skinlist = new Com_skinlist();
        m_Com_skinlist.InitGeneralObjects(data[36] as ExportUI);
        m_Obj_SearchStall = data[37] as GameObject;
        m_Obj_SerchResult = data[38] as GameObject;
        m_SerchNotice = data[39] as ExportUI;
        m_GRoll_SerchResult = data[40] as LoopGridScroll;
        m_Com_SearchEmpty = new Com_Empty();
        m_Com_SearchEmpty.InitGeneralObjects(data[41] as ExportUI);
        m_ITxt_StallSearchInput = data[42] as TMP_InputField;
        m_Btn_Search = data[43] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(data[44] as ExportUI);
        m_Obj_shelfTip = data[45] as GameObject;
        m_Btn_CloseEx = data[46] as CustomButton;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(data[47] as ExportUI);
        m_UITxt_totalPrice = data[48] as InputField;
        m_Btn_cancel = data[49] as CustomButton;
        m_Btn_submit = data[50] as CustomButton;
        m_Txt_tax = data[51] as TextMeshProUGUI;
        m_Tog_gold = data[52] as CustomToggle;
        m_Tog_crystal = data[53] as CustomToggle;
    }
    
    /// <summary>
    /// Nested wrappers are cleared before being nulled, so this must only run after
    /// InitGeneralObjects has created them.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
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
        m_Obj_shelf = null;
        m_Com_ShelfItemObj.ClearGeneralObjects();
        m_Com_ShelfItemObj = null;
        m_URollv_scrollview_ShelfItem = null;
        m_ITxt_nameInput = null;
        m_Btn_Confirm = null;
        m_Btn_StartSell = null;
        m_Obj_Back = null;
        m_Com_Back.ClearGeneralObjects();
        m_Com_Back = null;
        m_Obj_Pet = null;
        m_Com_PetSelect.ClearGeneralObjects();
        m_Com_PetSelect = null;
        m_Tog_Back = null;
        m_Tog_Pet = null;
        m_Btn_PutOnShelf = null;
        m_Obj_management = null;
        m_Tog_1 = null;
        m_Tog_2 = null;
        m_Tog_3 = null;
        m_Tog_4 = null;
        m_Tog_5 = null;
        m_Tog_6 = null;
        m_Tog_7 = null;
        m_Tog_8 = null;
        m_Tog_9 = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
        m_Obj_skin = null;
        m_URollv_scrollview_Skin = null;
        m_Com_skinlist.ClearGeneralObjects();
        m_Com_skinlist = null;
        m_Obj_SearchStall = null;
        m_Obj_SerchResult = null;
        m_SerchNotice = null;
        m_GRoll_SerchResult = null;
        m_Com_SearchEmpty.ClearGeneralObjects();
        m_Com_SearchEmpty = null;
        m_ITxt_StallSearchInput = null;
        m_Btn_Search = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
        m_Obj_shelfTip = null;
        m_Btn_CloseEx = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_UITxt_totalPrice = null;
        m_Btn_cancel = null;
        m_Btn_submit = null;
        m_Txt_tax = null;
        m_Tog_gold = null;
        m_Tog_crystal = null;
    }
    
    #region 面板代码
	/// <summary>
	/// Number of shelf slots created in OnShow. Slot keys 0 to 19 match positions in
	/// checkInfo.List, so the list must stay within this count.
	/// </summary>
	const int shelfCount = 20;
	/// <summary>
	/// Index of the last skin toggled on; -1 when none is selected.
	/// </summary>
	int skinListIndex = -1;
	/// <summary>
	/// Position in checkInfo.List of the shelf slot being edited in the price popup; -1 means the
	/// popup is adding a new entry.
	/// </summary>
	int shelfListIndex = -1;
	/// <summary>
	/// Pet slot currently chosen in the pet view; -1 when none. It is cleared whenever a bag item
	/// or shelf slot is chosen.
	/// </summary>
	int selectPetIndex = -1;
	/// <summary>
	/// Bag index currently chosen in the bag view; -1 when none. PutItemOnShelf compares it against
	/// the clicked index to tell a first click from a repeat.
	/// </summary>
	int selectBackPackIndex = -1;
    /// <summary>
    /// Built in OnShow as shelf, management, price popup, skin and search windows, in that order;
    /// index 2 is the price popup, which opens over the shelf window.
    /// </summary>
    GameObject[] winObjArr;
    Toggle[] manageItemButtonArr;
    CustomToggle[] shelfTipCurrencyToggle, shelfPage;
    /// <summary>
    /// Window currently shown in the main area. Index 1 (management) is the home view that
    /// OnClickClose returns to before closing.
    /// </summary>
    GameObject backObj;
    /// <summary>
    /// Selection highlight of the clicked shelf slot, hidden again whenever the selection changes
    /// or the popup closes.
    /// </summary>
    GameObject m_SelectPetAndItem = null;
    /// <summary>
    /// Shelf list of the active character. It is the same object stored in checkInfoDict for that
    /// uid, so edits here are kept when switching characters.
    /// </summary>
    Proto_commodityInfoArr checkInfo;
    Dictionary<string, Proto_commodityInfoArr> checkInfoDict;
    Dictionary<int,Com_PetAndItem> shelfObjDict;
    Dictionary<int,Com_skinlist> skinObjDict;
    Dictionary<int,Com_StallSearchItem> searchResultDict;
    /// <summary>
    /// Holds info.Pric from the last stall status reply.
    /// </summary>
    int extendTimePric = 0;
    string nowName;
    List<Proto_SkinInfo> skinListInfo;
    /// <summary>
    /// Stall status from the last status reply. OnClickManageItemBtn compares it to
    /// STALL_STATUS_OPENED to choose the request for the first button.
    /// </summary>
    int stallStatus = 0;
    /// <summary>
    /// 0 selects the gold toggle and 1 the crystal toggle in the price popup; it is copied into
    /// PricType.
    /// </summary>
    int shelfTipCurrencyType = 0;
    MEventHandle m_EventHandle = null;
    MEventHandle mRedPointEventHandle = null;
    /// <summary>
    /// Shelved-but-unsent entries of the active character, keyed by their shelf Id. The value is 1
    /// for bag items and the pet slot for pets; presence of a key blocks shelving the same thing
    /// twice.
    /// </summary>
    Dictionary<int, int> backItemStatusDic;
    Dictionary<string, Dictionary<int, int>> backItemStatusDicByUid;
    string m_Uid = null;
    Proto_SC_Street m_Info = null;
    /// <summary>
    /// True only from Open until the end of OnShow, so an OnChangeUid call during that time does
    /// not send OpenStall again while m_Info is already waiting to be shown.
    /// </summary>
    bool isOpen;
    public StallPanel() : base(EUILayer.MainLayer, EUIRepelType.EscClose | EUIRepelType.MiniMapOff)
	{
		this.customRepelGroupId = 511;
	}

    /// <summary>
    /// Keeps the server reply so that OnShow can render it through RefreshUI once the panel is
    /// shown.
    /// </summary>
    public void Open(Proto_SC_Street info)
    {
        m_Info = info;
        isOpen = true;
        m_Uid = info.KUid;
        this.Open();
    }
	/// <summary>
	/// Builds the per-show containers, subscribes to stall and red-dot events, creates the twenty
	/// shelf slots, wires every toggle and button, then renders m_Info. Handles taken here are
	/// removed in OnDestroy.
	/// </summary>
	protected override void OnShow()
	{
        m_Txt_Title.text = "摊位管理";
        skinListInfo = new List<Proto_SkinInfo>();
        shelfObjDict = new Dictionary<int, Com_PetAndItem>();
        skinObjDict = new Dictionary<int, Com_skinlist>();
        searchResultDict = new Dictionary<int, Com_StallSearchItem>();
        winObjArr = new GameObject[]{m_Obj_shelf, m_Obj_management, m_Obj_shelfTip, m_Obj_skin, m_Obj_SearchStall};
        manageItemButtonArr = new Toggle[]{m_Tog_1, m_Tog_2, m_Tog_3,
            m_Tog_4, m_Tog_5, m_Tog_6, m_Tog_7, m_Tog_8, m_Tog_9};
        shelfTipCurrencyToggle = new CustomToggle[]{m_Tog_gold, m_Tog_crystal};
        checkInfoDict = new Dictionary<string, Proto_commodityInfoArr>();
        backItemStatusDicByUid = new Dictionary<string, Dictionary<int, int>>();
        m_EventHandle = Manager<StallManager>.Instance.OnEvent.Add(OnEvent);
        mRedPointEventHandle = Manager<RedDotManager>.Instance.OnRedPointEvent.Add(OnRedPointEvent);

        shelfPage = new CustomToggle[] { m_Tog_Back, m_Tog_Pet };
        // Starts on the management window, which is the view that OnClickClose falls back to.
        backObj = winObjArr[1];
        m_ChangeName = string.Empty;
        
        // All twenty slots are cloned from the m_Com_ShelfItemObj template under the shelf scroll
        // content once per show; refreshShelfConnect then only fills or empties them.
        for (int i = 0; i < shelfCount; i++)
        {
            int tempCatIndex =  i;
            if (!shelfObjDict.ContainsKey(tempCatIndex))
            {
                GameObject prefab = GameObject.Instantiate(m_Com_ShelfItemObj.collector.gameObject,m_URollv_scrollview_ShelfItem.content);
                Com_PetAndItem com_PetAndItem = new Com_PetAndItem();
                com_PetAndItem.InitGeneralObjects(prefab);
                com_PetAndItem.collector.gameObject.SetActive(true);
                shelfObjDict.Add(tempCatIndex,com_PetAndItem);
            }
        }
        // Switching between the bag tab (0) and the pet tab (1) shows the matching view and drops
        // every selection, so a choice made on the other tab can never be submitted.
        for (int i = 0; i < 2; i++)
        {
            int tempindex = i;
            shelfPage[tempindex].onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                { 
                    m_Obj_Pet.SetActive(tempindex == 1);
                    m_Obj_Back.SetActive(tempindex == 0);
                m_SelectPetAndItem?.SetActive(false);
                shelfListIndex = -1;
                selectBackPackIndex = -1;
                m_Com_Back.ClearSelect();
                selectPetIndex = -1;
                m_Com_PetSelect.ClearSelect();}
            });
        }
        // Each management toggle forwards only its turning-on event, with its array position, to
        // OnClickManageItemBtn.
        for (int i = 0; i < manageItemButtonArr.Length; i++)
        {
            int index = i;
            manageItemButtonArr[i].onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    OnClickManageItemBtn(index);
                }
            });
        }
        m_Btn_StartSell.onClick.AddListener(OnClickStartSell);
        m_Btn_submit.onClick.AddListener(PutGoodsOnShelf);//确认
        m_Btn_cancel.onClick.AddListener(() => { shelfTipCancelCall(); });
        m_ITxt_nameInput.onEndEdit.AddListener(OnEndEditCallback);
        // Toggle position becomes shelfTipCurrencyType (0 gold, 1 crystal), and the tax line is
        // rewritten to name the chosen currency.
        for (int i = 0; i < 2; i++)
        {
            int currencyIndex = i;
            shelfTipCurrencyToggle[i].onValueChanged.AddListener(delegate(bool ison)
            {
                if (ison)
                {
                    shelfTipCurrencyType = currencyIndex;
                    string currencyName = currencyIndex == 0 ? "魔币" : "钻石";
                    m_Txt_tax.text = "以" + currencyName + "售卖 税率10%";
                }
            });
        }
        m_Btn_PutOnShelf.onClick.AddListener(ChoseCurrAndSetPrice);
        m_Btn_Close.onClick.AddListener(()=>OnClickClose());
        
        // The search grid calls OnSearchValid for each cell it lays out.
        m_GRoll_SerchResult.OnCellValid = OnSearchValid;
        m_Btn_Search.onClick.AddListener(OnClickSearchStall);

        // OnChangeUid runs whenever a character is chosen in the multi-character selector.
        m_Com_Mulit.Init(OnChangeUid, "", true);

        RefreshUI(m_Info);

        // The search flag is consumed once. Turning on m_Tog_9, the ninth management toggle, runs
        // OnClickManageItemBtn(8) and opens the search view; the flag is then reset.
        if (Manager<StallManager>.Instance.needShowStallSearch)
        {
            m_Tog_9.isOn = true;
            Manager<StallManager>.Instance.needShowStallSearch = false;
        }
        isOpen = false;
    }
    /// <summary>
    /// Switches the panel to another character. It rejects characters outside the required map,
    /// resets to the management window, and swaps in that character's shelf and tracking
    /// dictionaries.
    /// </summary>
    void OnChangeUid(string uid)
    {
        PlayerData data = PlayerDataHolder.GetPlayerFromUid(uid);

        // Only a character with mapId 0 and floor 1000 passes; any other selection is undone in
        // the selector.
        if (data.mapId != 0 || data.floor != 1000)
        {
            Manager<NotifyManager>.Instance.Tip("该角色不在法兰城，不能摆摊");
            m_Com_Mulit.ReturnLastSelect();
            return;
        }
        
        m_Uid = uid;
        
        // backItemStatusDic still belongs to the previous character here, so it is that
        // character's unsent tracking that is cleared when leaving a sub-window.
        if (backObj != winObjArr[1])
        {
            backObj.SetActive(false);
            winObjArr[1].SetActive(true);
            backObj = winObjArr[1];
            m_Txt_Title.text = "摊位管理";
            backItemStatusDic.Clear();
        }
        
        // Creates empty per-uid entries on first visit, so later lookups by uid cannot miss.
        if (!checkInfoDict.ContainsKey(uid))
        {
            checkInfoDict.Add(uid, new Proto_commodityInfoArr());
        }
        if (!backItemStatusDicByUid.ContainsKey(uid))
        {
            backItemStatusDicByUid.Add(uid, new Dictionary<int, int>());
        }
        backItemStatusDic = backItemStatusDicByUid[uid];
        
        if (!isOpen)
        {
            Manager<StallManager>.Instance.OpenStall(uid);
        }
        
        m_Currency.SetUid(uid);
    }
    /// <summary>
    /// Called from bag clicks and from the put-on-shelf button. A click on a new index only selects
    /// it and shows its details. A repeat call with the same index runs the checks and opens the
    /// price popup. For example, clicking bag slot 12 sets selectBackPackIndex to 12, and pressing
    /// the button then calls PutItemOnShelf(12), which passes the equality test.
    /// </summary>
    void PutItemOnShelf(int index)
    {
        ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];

        if (index != selectBackPackIndex)
        {
            m_SelectPetAndItem?.SetActive(false);
            shelfListIndex = -1;
            selectBackPackIndex = index;
            selectPetIndex = -1;
            
            // Item details open only for a slot with useFlag 1, offset to the left of centre.
            if (itemData != null && itemData.useFlag == 1)
            {
                Vector2 offsetPos = new Vector2(-252.4f, 0f);
                Manager<ItemManager>.Instance.ShowItem(itemData.data, offsetPos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE, null, null, false);
            }
            return;
        }
        if (itemData == null || itemData.useFlag == 0 || selectBackPackIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请选择要上架的物品");
            return;
        }
        if (backItemStatusDic.ContainsKey(index))
        {
            Manager<NotifyManager>.Instance.Tip("该道具已上架");
            return;
        }
        // Bag indices map onto m_Com_Items by subtracting 8, so bag index 8 is element 0. An
        // active use mark on that element blocks shelving.
        if (m_Com_Back.m_Com_Items[index - 8].m_Obj_Use.activeSelf)
        {
            Manager<NotifyManager>.Instance.Tip("该道具不能上架");
            return;
        }
        // Entries with Status 4 do not count toward the limit. The list itself still cannot grow
        // past the shelfCount slots, whatever the status of its entries.
        int num = 0;
        for (int i = 0; i < checkInfo.List.Count; i++)
        {
            if (checkInfo.List[i].Status == 4)
            {
                continue;
            }
            num++;
        }

        if (num >= 20 || checkInfo.List.Count >= shelfCount)
        {
            Manager<NotifyManager>.Instance.Tip("商品数量不能超过20");
            return;
        }
        // Opens the price popup with a default of 10, the lowest price PutGoodsOnShelf accepts,
        // and reselects the last currency used.
        winObjArr[2].SetActive(true);
        m_UITxt_totalPrice.text = "10";
        shelfTipCurrencyToggle[shelfTipCurrencyType].IsOn = true;
        m_Com_PetAndItem.SetData(itemData.data);
    }
    /// <summary>
    /// Works like PutItemOnShelf but has no two-click step. Selection is set directly, and pets are
    /// keyed by their data.Index plus one, so the pet with Index 0 is tracked under key 1.
    /// </summary>
    void PutPetOnShelf(int index)
    {
        m_SelectPetAndItem?.SetActive(false);
        shelfListIndex = -1;
        selectBackPackIndex = -1;
        selectPetIndex = index;
        if (selectPetIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请选择要上架的宠物");
            return;
        }
        int num = 0;
        int petIdx = PlayerDataHolder.GetPetDatasFromUid(m_Uid)[index].data.Index+1;
        if (backItemStatusDic.ContainsKey(petIdx))
        {
            Manager<NotifyManager>.Instance.Tip("该宠物已上架");
            return;
        }

        if (m_Com_PetSelect.GetShut(index))
        {
            Manager<NotifyManager>.Instance.Tip("该宠物不能上架");
            return;
        }

        // Applies the same shelf limit as for bag items.
        for (int i = 0; i < checkInfo.List.Count; i++)
        {
            if (checkInfo.List[i].Status == 4)
            {
                continue;
            }
            num++;
        }
        if (num >= 20 || checkInfo.List.Count >= shelfCount)
        {
            Manager<NotifyManager>.Instance.Tip("商品数量不能超过20");
            return;
        }
        winObjArr[2].SetActive(true);
        m_UITxt_totalPrice.text = "10";
        m_Com_PetAndItem.SetData(PlayerDataHolder.GetPetDatasFromUid(m_Uid)[index].data);
        shelfTipCurrencyToggle[shelfTipCurrencyType].IsOn = true;
    }
	/// <summary>
	/// Releases the slot, skin and search-cell wrappers, unsubscribes both event handles and clears
	/// the per-uid dictionaries, so a later show starts from fresh containers built in OnShow.
	/// </summary>
	protected override void OnDestroy()
	{
        foreach (var item in shelfObjDict)
        {
            item.Value.ClearGeneralObjects();
        }
        shelfObjDict.Clear();
        shelfObjDict = null;
        Manager<StallManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        m_SelectPetAndItem = null;
        Manager<RedDotManager>.Instance.OnRedPointEvent.Remove(mRedPointEventHandle);
        mRedPointEventHandle = null;
        foreach ( var item in skinObjDict)
        {
            item.Value.ClearGeneralObjects();
        }
        skinObjDict.Clear();
        skinObjDict = null;
        List<Com_StallSearchItem> results = new List<Com_StallSearchItem>(searchResultDict.Values);
        foreach (Com_StallSearchItem temp in results)
        {
            temp.ClearGeneralObjects();
        }
        results = null;
        searchResultDict.Clear();
        searchResultDict = null;
        shelfListIndex = -1;
        selectPetIndex = -1;
        selectBackPackIndex = -1;
        shelfTipCurrencyType = 0;
        checkInfoDict.Clear();
        checkInfoDict = null;
        foreach (var item in backItemStatusDicByUid)
        {
            item.Value.Clear();
        }
        backItemStatusDicByUid.Clear();
        backItemStatusDicByUid = null;
        m_Uid = null;
    }
    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="info">服务器回包内容</param>
    void RefreshUI(Proto_SC_Street info)
    {
        // Replies for any character other than the active one are ignored.
        if (info.KUid != m_Uid)
            return;
        
        m_Com_Empty.collector.gameObject.SetActive(false);
        m_Obj_SearchStall.gameObject.SetActive(false);
        
        switch (info.Type)
        {
            // A removal confirmed by the server deletes the first entry with the matching Id and
            // relays the slots; an unknown Id changes nothing.
            case "下架商品":
                for (int i = 0; i < checkInfo.List.Count; i++)
                {
                    if (info.Id == checkInfo.List[i].Id)
                    {
                        checkInfo.List.RemoveAt(i);
                        refreshShelfConnect(0);
                        break;
                    }
                }
				break;
            // A confirmed modification copies only the new price onto the matching local entry.
            case "修改商品":
                {
                    for (int i = 0; i < checkInfo.List.Count; i++)
                    {
                        if (info.Id == checkInfo.List[i].Id)
                        {
                            checkInfo.List[i].Pric = info.Pric;
                            refreshShelfConnect(0);
                            break;
                        }
                    }
                    break;
                }
            // Status replies reset the panel to the management window with every sub-window hidden
            // and all nine toggles off and hidden, then show the toggles allowed for this status.
            case "摊位状态":
            {
                m_Txt_Title.text = "摊位管理";
                backItemStatusDic.Clear();
                    
                for (int i = 0; i < winObjArr.Length; i++)
                {
                    winObjArr[i].SetActive(false);
                }
                backObj = winObjArr[1];
                stallStatus = info.Status;
                for (int i = 0; i < manageItemButtonArr.Length; i++)
                {
                    manageItemButtonArr[i].isOn = false;
                    manageItemButtonArr[i].gameObject.SetActive(false);
                }
                extendTimePric = info.Pric;
                nowName = info.Name;
                
                // Status 1 shows toggles 0, 7 and 8. Status 2 shows toggles 1 to 8 and the expiry
                // time. Any other status shows 0, 1, 7 and 8.
                if (info.Status == 1)
                {
                    manageItemButtonArr[0].gameObject.SetActive(true);
                    manageItemButtonArr[7].gameObject.SetActive(true);
                    manageItemButtonArr[8].gameObject.SetActive(true);
                    m_Com_Empty.collector.gameObject.SetActive(true);
                    m_Com_Empty.m_Txt_Msg.text = "你可以在这里管理摊位\n祝你游戏愉快";
                }
                else if (info.Status == 2)
                {
                    manageItemButtonArr[1].gameObject.SetActive(true);
                    manageItemButtonArr[2].gameObject.SetActive(true);
                    manageItemButtonArr[3].gameObject.SetActive(true);
                    manageItemButtonArr[4].gameObject.SetActive(true);
                    manageItemButtonArr[5].gameObject.SetActive(true);
                    manageItemButtonArr[6].gameObject.SetActive(true);
                    manageItemButtonArr[7].gameObject.SetActive(true);
                    manageItemButtonArr[8].gameObject.SetActive(true);
                    m_Com_Empty.collector.gameObject.SetActive(true);
                    m_Com_Empty.m_Txt_Msg.text = $"你可以在这里管理摊位\n摊位到期时间：{TimeFormat.GetDateTime(info.Time.ToString()).ToString("MM-dd HH:mm")}\n祝你游戏愉快";
                }
                else
                {
                    manageItemButtonArr[0].gameObject.SetActive(true);
                    manageItemButtonArr[1].gameObject.SetActive(true);
                    manageItemButtonArr[7].gameObject.SetActive(true);
                    manageItemButtonArr[8].gameObject.SetActive(true);
                    m_Com_Empty.collector.gameObject.SetActive(true);
                    m_Com_Empty.m_Txt_Msg.text = "你可以在这里管理摊位\n祝你游戏愉快";
                }
                break;
            }
            // The server's shelf list replaces the stored one for this uid and becomes checkInfo.
            // The shelf window is shown with the bag tab active, and bag clicks are routed to
            // PutItemOnShelf with boo passed alongside.
            case "摊位管理":
            {
                m_Txt_Title.text = "商品管理";
                backObj.SetActive(false);
                backObj = winObjArr[0];
                checkInfoDict[info.KUid] = info.Info;
                checkInfo = checkInfoDict[info.KUid];
                refreshShelfConnect(0);
                m_ITxt_nameInput.text = info.Name;
                nowName = info.Name;
                m_Com_PetSelect.InitPanel(info.KUid);
                // A pet choice is only recorded here; the checks run when the put-on-shelf button
                // calls PutPetOnShelf.
                m_Com_PetSelect.OnChangeSelect = delegate(int index)
                {
                    selectPetIndex = index;
                };
                m_Obj_Back.SetActive(true);
                backObj.SetActive(true);
                m_Com_Back.SetData(m_Uid, PutItemOnShelf, boo);
                m_Obj_Pet.SetActive(false);
                shelfListIndex = -1;
                shelfPage[0].isOn = true;
                break;
            }
            // Skin slots are rebuilt from the reply's list, and the selected skin index is reset.
            case "摊位形象":
            {
                m_Txt_Title.text = "摊位形象";
                backObj.SetActive(false);
                backObj = winObjArr[3];
                skinListInfo.Clear();
                skinListInfo.AddRange(info.SkinList);
                refreshSkinConnect();
                skinListIndex = -1;
                break;
            }
            case "搜索摆摊":
            {
                RefreshSearchResult(true);
                break;
            }
                
        }
        
        // After every refresh the dot on the eighth management toggle follows the first entry of
        // the stall red-point data, if there is any.
        Proto_SC_RedPoint dotData = Manager<RedDotManager>.Instance.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_STREET,m_Uid);
        if (dotData != null)
        {
            manageItemButtonArr[7].transform.Find("Dot").gameObject.SetActive(dotData.Dots[0].Status);
        }
        backObj.SetActive(true);
    }
    void OnEvent(STALLTYPE type,object _obj)
    {
        switch (type)
        {
            case STALLTYPE.MANAGE_STALL:
                RefreshUI(_obj as Proto_SC_Street);
                break;
        }
    }
    /// <summary>
    /// Cancels or removes the entry in the shelf slot being edited. A new, unsent entry is dropped
    /// locally and its bag item or pet becomes usable again. A sent entry is removed by a request
    /// whose reply reaches RefreshUI, but only when type is 0. With type 1, a tracked new entry is
    /// only deselected.
    /// </summary>
    void shelfTipCancelCall(int type = 0)
    {
        // Acts only when a shelf slot is selected; when the popup was opened to add a new entry,
        // nothing happens.
        if(shelfListIndex == -1)
            return;
        if (checkInfo.List[shelfListIndex].Status == (int)SHELF_STATUS.SHELF_STATUS_NEW)
        {
            if (backItemStatusDic.ContainsKey(int.Parse(checkInfo.List[shelfListIndex].Id)))
            {
                if (type == 1)
                {
                    if (m_SelectPetAndItem != null)
                    {
                        m_SelectPetAndItem.SetActive(false);
                        
                    }
                    shelfListIndex = -1;
                    return;
                }
                if (checkInfo.List[shelfListIndex].Type == (int)SHELF_TYPE.SHELF_TYPE_ITEM)
                {
                    m_Com_Back.m_Com_Items[int.Parse(checkInfo.List[shelfListIndex].Id) - 8].UseFlag = true;
                }
                else
                {
                    // Finds which of the first five pet slots has the matching Index plus one, and
                    // clears that slot's use mark.
                    for (int i = 0; i < 5; i++)
                    {
                        if (PlayerDataHolder.GetPetDatasFromUid(m_Uid)[i].data.Index + 1 ==
                            int.Parse(checkInfo.List[shelfListIndex].Id))
                        {
                            m_Com_PetSelect.SetUseFlg(i, false);
                            break;
                        }
                    }
                }
                backItemStatusDic.Remove(int.Parse(checkInfo.List[shelfListIndex].Id));
            }
            shelfObjDict[shelfListIndex].SetEmpty();
            checkInfo.List.RemoveAt(shelfListIndex);
            refreshShelfConnect(0);
        }
        else if (type == 0)
        {
            Proto_CS_Street info = new Proto_CS_Street();
            info.Type = "下架商品";
            info.List = new Proto_commodityInfoArr();
            info.List.List.Add(checkInfo.List[shelfListIndex]);
            info.KUid = m_Uid;
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, info);
            shelfObjDict[shelfListIndex].SetEmpty();
        }

        if (m_SelectPetAndItem != null)
        {
            m_SelectPetAndItem.SetActive(false);
        }
        winObjArr[2].SetActive(false);
        shelfListIndex = -1;
    }
    /// <summary>
    /// Fills one shelf slot from checkInfo.List[index] and attaches its click handler. The slot
    /// index and list index are the same, so the handler's captured index points back at this
    /// entry.
    /// </summary>
    void initBuyListPrefab(Com_PetAndItem prefab , int index, int type = 0)
    {
        if (checkInfo.List[index].Type == (int)SHELF_TYPE.SHELF_TYPE_ITEM)
        {
            prefab.SetData(checkInfo.List[index].Item);
        }
        else
        {
            prefab.SetData(checkInfo.List[index].Pet);
            prefab.m_Com_PetHead.m_Obj_Level.SetActive(true);
        }
        prefab.button.onClick.AddListener(() =>
        {
            if (m_SelectPetAndItem != null)
            {
                m_SelectPetAndItem.SetActive(false);
            }
            m_SelectPetAndItem = prefab.m_Obj_Select;
            m_SelectPetAndItem.SetActive(true);
            // With type 0, a click opens the price popup prefilled with the entry's price, its
            // currency (PricType 0 selects gold, any other value crystal) and its item or pet.
            if (type == 0)
            {
                winObjArr[2].SetActive(true);
                shelfListIndex = index;
                shelfTipCurrencyType = checkInfo.List[index].PricType;
                (shelfTipCurrencyType == 0 ? shelfTipCurrencyToggle[0] : shelfTipCurrencyToggle[1]).isOn = true;
                m_UITxt_totalPrice.text = checkInfo.List[index].Pric.ToString();
                if (checkInfo.List[index].Type == (int) SHELF_TYPE.SHELF_TYPE_ITEM)
                {
                    m_Com_PetAndItem.SetData(checkInfo.List[index].Item);
                }
                else
                {
                    m_Com_PetAndItem.SetData(checkInfo.List[index].Pet);
                }
            }
        });
        prefab.collector.gameObject.SetActive(true);
    }
    /// <summary>
    /// Empties every slot and removes its click listeners first, so handlers do not pile up across
    /// refreshes. Type 0 refills from the whole list and type 1 refills only the given index. Slot
    /// lookups need every list position to be below shelfCount.
    /// </summary>
    void refreshShelfConnect(int type , int index = -1)
    {
        foreach (var item in shelfObjDict)
        {
            item.Value.SetEmpty();
            item.Value.button.onClick.RemoveAllListeners();
        }
        if (type == 0)
        {
            for (int i = 0; i < checkInfo.List.Count; i++)
            {
                // Entries with the down status are skipped, leaving their slot empty while the
                // positions of later entries stay unchanged.
                if (checkInfo.List[i].Status != (int)SHELF_STATUS.SHELF_STATUS_DOWN)
                {
                    Com_PetAndItem shelfObj = shelfObjDict[i];
                    initBuyListPrefab(shelfObj, i);
                }
            }
        }
        else if (type == 1)
        {
            Com_PetAndItem shelfObj = shelfObjDict[index];
            initBuyListPrefab(shelfObj, index);
        }
    }
    /// <summary>
    /// Shows one skin with its coin price and animation and places its toggle in the content's
    /// ToggleGroup, so only one skin is on at a time. Old listeners are removed because wrappers
    /// are reused.
    /// </summary>
    void initSkinListPrefab(Com_skinlist prefab , int index)
    {
        Proto_SkinInfo skinInfo = skinListInfo[index];
        prefab.collector.gameObject.SetActive(true);
        
        prefab.m_Com_Money.SetData(m_Uid,PROTO_CURRENCY.PROTO_CURRENCY_COINS,skinInfo.Pric,true,"#77C200","#FF7E56");
        
        prefab.SetAnim((uint)skinListInfo[index].GraNo);
        Toggle toggle = prefab.collector.gameObject.GetComponent<Toggle>();
        toggle.onValueChanged.RemoveAllListeners();
        toggle.group = m_URollv_scrollview_Skin.content.GetComponent<ToggleGroup>();
        toggle.onValueChanged.AddListener(delegate(bool ison){
            if (ison)
            {
                skinListIndex = index;
                // The server receives a one-based skin number: the third skin, index 2, is sent as
                // "3".
                Manager<StallManager>.Instance.SendStallMessage(m_Uid,"修改形象", (skinListIndex + 1).ToString());
            }
        });
    }
    /// <summary>
    /// Hides every existing skin wrapper, then creates missing ones by index and refills the first
    /// skinListInfo.Count of them, so a shorter list leaves the extra wrappers hidden.
    /// </summary>
    void refreshSkinConnect()
    {
        foreach (var item in skinObjDict)
        {
            item.Value.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < skinListInfo.Count; i++)
        { 
            int tempIdnex = i;
            if (!skinObjDict.ContainsKey(i))
            {
                Com_skinlist skinObj = new Com_skinlist();
                GameObject prefab = GameObject.Instantiate(m_Com_skinlist.collector.gameObject, m_URollv_scrollview_Skin.content);
                skinObj.InitGeneralObjects(prefab);
                skinObjDict.Add(i, skinObj);
            }
            initSkinListPrefab(skinObjDict[tempIdnex], tempIdnex);
        }
    }

    /// <summary>
    /// Live red-dot updates for the active character's stall type drive the same dot that RefreshUI
    /// sets.
    /// </summary>
    void OnRedPointEvent(string uid, object obj)
    {
        Proto_SC_RedPoint _obj = obj as Proto_SC_RedPoint;
        if (_obj.KUid != m_Uid)
            return;

        if (_obj.Type == PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_STREET)
        {
            manageItemButtonArr[7].transform.Find("Dot").gameObject.SetActive(_obj.Dots[0].Status);
        }
    }
    #region 点击事件
    /// <summary>
    /// The close button first returns from any sub-window to the management window, restoring its
    /// message and clearing unsent tracking. It closes the panel only when the management window is
    /// already shown.
    /// </summary>
    void OnClickClose()
    {
        if (backObj != winObjArr[1])
        {
            backObj.SetActive(false);
            winObjArr[1].SetActive(true);
            backObj = winObjArr[1];
            m_Txt_Title.text = "摊位管理";
            m_Com_Empty.collector.gameObject.SetActive(true);
            backItemStatusDic.Clear();
        }
        else
        {
            Close();
        }
    }
    /// <summary>
    /// Name typed into the shelf window's name field, captured on end of edit. It is reset to empty
    /// in OnShow and sent as a rename by OnClickStartSell when not empty.
    /// </summary>
    string m_ChangeName;

    void OnEndEditCallback(string value)
    {
        m_ChangeName = value;
    }
    
    /// <summary>
    /// Maps each management toggle's position to a stall request. Positions 3 and 6 ask for
    /// confirmation first, position 5 opens a rename dialog, and position 8 opens the search view
    /// locally without a request.
    /// </summary>
    void OnClickManageItemBtn(int index)
    {
        switch (index)
        {
            case 0:
                // The first toggle sends "我要摆摊" when the stall is opened, and otherwise asks for
                // the shelf list.
                if (stallStatus == (int)STALL_STATUS.STALL_STATUS_OPENED)
                {
                    Manager<StallManager>.Instance.SendStallMessage(m_Uid, "我要摆摊");
                }
                else
                {
                    Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位管理");
                }
                break;
            case 1:
                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位管理");
                break;
            case 2:
                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "增加时间");
                break;
            case 3:
                Manager<NotifyManager>.Instance.ShowMessageBox("是否收起摊位？", string.Empty, () =>
                {
                    Manager<StallManager>.Instance.SendStallMessage(m_Uid, "收起摊位");
                });
                break;
            case 4:
                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位形象");
                break;
            case 5:
                Manager<NotifyManager>.Instance.ShowChangeName("请输入摊位名字:", "摊位改名", nowName, delegate(string name)
                {
                    Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位名修改", name);
                }, ChangeNameData.ChangeNameType.Stall);
                break;
            case 6:
                Manager<NotifyManager>.Instance.ShowMessageBox("是否飞到摆摊位置？", string.Empty, () =>
                {
                    Manager<StallManager>.Instance.SendStallMessage(m_Uid, "寻找摊位");
                });
                break;
            case 7:
                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位日志");
                break;
            case 8:
                RefreshSearchResult(false);
                break;
        }
    }
    //开始营业（确认改名）
    void OnClickStartSell()
    {
        // Needs at least one entry in the shelf list. Only entries still marked new go into the
        // "上架摊位" request, with the stall name carried in info.Id.
        if (checkInfo.List.Count == 0)
        {
            Manager<NotifyManager>.Instance.Tip("您尚未上架物品哟");
            return;
        }
        nowName = m_ITxt_nameInput.text;
        Proto_CS_Street info = new Proto_CS_Street();
        info.List = new Proto_commodityInfoArr();
        var infoList = info.List;
        info.Id = nowName;
        infoList.Id = "";
        for (int i = 0; i < checkInfo.List.Count; i++)
        {
            if (checkInfo.List[i].Status == (int)SHELF_STATUS.SHELF_STATUS_NEW)
            {
                infoList.List.Add(checkInfo.List[i]);
                int idx = infoList.List.Count - 1;
                // The added entry's Item or Pet data is set to null according to its type.
                if (infoList.List[idx].Type == (int)SHELF_TYPE.SHELF_TYPE_ITEM)
                {
                    infoList.List[idx].Item = null;
                }
                else
                {
                    infoList.List[idx].Pet = null;
                }
            }
        }
        info.Type = "上架摊位";
        info.KUid = m_Uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, info);
        // A name typed into the name field is sent as a separate rename after the stall request.
        if (m_ChangeName != string.Empty)
        {
            Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位名修改", m_ChangeName);
        }
    }
    //摆上货架
    void PutGoodsOnShelf()
    {
        int inputPrice;
        // A price that is not an integer or is below 10 is rejected, and the popup stays open.
        if (!int.TryParse(m_UITxt_totalPrice.text, out inputPrice) || inputPrice < 10)
        {
            Manager<NotifyManager>.Instance.Tip("商品价格不能小于10");
            return;
        }
        if (shelfTipCurrencyType == -1)
        {
            Manager<NotifyManager>.Instance.Tip("尚未选择出售货币");
            return;
        }
        // A pending security code check opens its prompt and stops here, so nothing is saved until
        // it is passed.
        if ((int)Manager<RoleManager>.Instance.CurrSecurityCodeFlag != 0)
        {
            Manager<RoleManager>.Instance.OpenSecurityCode();
            return;
        }
        // Editing an existing slot: a sent entry whose price or currency changed is updated
        // locally and sent as "修改商品"; a new entry is only updated locally.
        if (shelfListIndex != -1)
        {
            if (checkInfo.List[shelfListIndex].Status == (int) SHELF_STATUS.SHELF_STATUS_ON)
            {
                if (checkInfo.List[shelfListIndex].Pric != int.Parse(m_UITxt_totalPrice.text) ||
                    checkInfo.List[shelfListIndex].PricType != shelfTipCurrencyType)
                {
                    Proto_CS_Street info = new Proto_CS_Street();
                    checkInfo.List[shelfListIndex].Pric = int.Parse(m_UITxt_totalPrice.text);
                    checkInfo.List[shelfListIndex].PricType = shelfTipCurrencyType;
                    info.Type = "修改商品";
                    info.List = new Proto_commodityInfoArr();
                    info.List.List.Add(checkInfo.List[shelfListIndex]);
                    info.KUid = m_Uid;
                    Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, info);
                }
            }
            else if (checkInfo.List[shelfListIndex].Status == (int) SHELF_STATUS.SHELF_STATUS_NEW)
            {
                if (checkInfo.List[shelfListIndex].Pric != int.Parse(m_UITxt_totalPrice.text) ||
                    checkInfo.List[shelfListIndex].PricType != shelfTipCurrencyType)
                {
                    checkInfo.List[shelfListIndex].Pric = int.Parse(m_UITxt_totalPrice.text);
                    checkInfo.List[shelfListIndex].PricType = shelfTipCurrencyType;
                }
            }
        }
        else
        {
            // Adding: builds a new entry from the selected bag item (Id is the bag index, Type 1)
            // or pet (Id is pet Index plus one, Type 2), priced from the popup.
            if (selectBackPackIndex != -1)
            {
                Proto_CommodityInfo data = new Proto_CommodityInfo();
                data.Status = (int)SHELF_STATUS.SHELF_STATUS_NEW;
                data.Id = selectBackPackIndex.ToString();
                data.Type = 1;
                data.Item= PlayerDataHolder.GetItemDatasFromUid(m_Uid)[selectBackPackIndex].data;
                data.Pric = int.Parse(m_UITxt_totalPrice.text);
                data.PricType = shelfTipCurrencyType;
                checkInfo.List.Add(data);
            }
            else if(selectPetIndex != -1)
            {
                int petIndex = PlayerDataHolder.GetPetDatasFromUid(m_Uid)[selectPetIndex].data.Index + 1;
                Proto_CommodityInfo data = new Proto_CommodityInfo();
                data.Status = (int)SHELF_STATUS.SHELF_STATUS_NEW;
                data.Id = petIndex.ToString();
                data.Type = 2;
                data.Pet = PlayerDataHolder.GetPetDatasFromUid(m_Uid)[selectPetIndex].data;
                data.Pric = int.Parse(m_UITxt_totalPrice.text);
                data.PricType = shelfTipCurrencyType;
                checkInfo.List.Add(data);
            }
            
            // The entry just appended is last in the list. Its item or pet is now tracked in
            // backItemStatusDic and marked as in use in the bag or pet view.
            int shelfIndex = checkInfo.List.Count - 1;
            if (checkInfo.List[shelfIndex].Type == (int) SHELF_TYPE.SHELF_TYPE_ITEM)
            {
                int index = int.Parse(checkInfo.List[shelfIndex].Id);
                if (backItemStatusDic.ContainsKey(index))
                {
                    backItemStatusDic[index] = 1;
                }
                else
                {
                    backItemStatusDic.Add(index, 1);
                }
                m_Com_Back.m_Com_Items[int.Parse(checkInfo.List[shelfIndex].Id) - 8].UseFlag = false;
            }
            else
            {
                // The pet's tracking value is the slot, among the first five, whose Index plus one
                // equals the entry's Id.
                for (int i = 0; i < 5; i++)
                {
                    if (PlayerDataHolder.GetPetDatasFromUid(m_Uid)[i].data.Index + 1 ==
                        int.Parse(checkInfo.List[shelfIndex].Id))
                    {
                        backItemStatusDic.Add(int.Parse(checkInfo.List[shelfIndex].Id), i);
                        m_Com_PetSelect.SetUseFlg(i);
                        break;
                    }
                }
            }
            m_Com_Back.ClearSelect();
            refreshShelfConnect(0);
        }
        // Whether the entry was added or edited, the popup closes and all three selections are
        // reset.
        winObjArr[2].SetActive(false);
        if (m_SelectPetAndItem != null)
        {
            m_SelectPetAndItem.SetActive(false);
        }
        shelfListIndex = -1;
        selectBackPackIndex = -1;
        selectPetIndex = -1;
    }
    //确认选择
    void ChoseCurrAndSetPrice()
    {
        // The put-on-shelf button forwards whichever selection is set, with the bag taking
        // priority, so the validation runs in PutItemOnShelf or PutPetOnShelf.
        if (selectBackPackIndex != -1)
        {
            PutItemOnShelf(selectBackPackIndex);
        }
        else if(selectPetIndex != -1)
        {
            PutPetOnShelf(selectPetIndex);
        }
        else
        { 
            Manager<NotifyManager>.Instance.Tip("请先选择要上架的商品");
        }
    }

    /// <summary>
    /// The loop grid reuses cell GameObjects, so wrappers are cached by instance id and each pooled
    /// cell is bound once, then refilled with the result at the given index.
    /// </summary>
    void OnSearchValid(int index, GameObject obj)
    {
        int objInstanceID = obj.GetInstanceID();
        Com_StallSearchItem item;
        if (searchResultDict.ContainsKey(objInstanceID))
        {
            item = searchResultDict[objInstanceID];
        }
        else
        {
            item = new Com_StallSearchItem();
            item.InitGeneralObjects(obj);
            searchResultDict.Add(objInstanceID, item);
        }
        Proto_SearchStreetInfo info = Manager<StallManager>.Instance.m_SearchStallResult.SearchList[index];
        item.SetData(info, Close, index);
    }

    /// <summary>
    /// With refresh false it opens the search view from the management toggle and restores the last
    /// search text. With refresh true, a search reply has arrived, and the scroll position is reset
    /// to the top.
    /// </summary>
    void RefreshSearchResult(bool refresh = false)
    {
        if (!refresh)
        {
            m_Txt_Title.text = "摊位查找";
            backObj.SetActive(false);
            // The search view is shown over the management window without becoming backObj, so the
            // close button then closes the panel directly.
            backObj = winObjArr[1];
            backObj.SetActive(true);
            m_Com_Empty.collector.gameObject.SetActive(false);
            m_ITxt_StallSearchInput.text = Manager<StallManager>.Instance.m_SearchMsg;
        }
        else
        {
            Manager<StallManager>.Instance.m_SearchViewIndex = 0;
        }
        
        // A null or empty result shows a message: a no-match hint after a reply, an input hint
        // when the view is first opened.
        if (Manager<StallManager>.Instance.m_SearchStallResult == null  ||
            Manager<StallManager>.Instance.m_SearchStallResult.SearchList.Count <= 0)
        {
            m_Com_SearchEmpty.collector.gameObject.SetActive(true);
            string str = refresh ? "自身半径20格内没有找到你想要的商品,请换个位置重新试试" : "请输入商品名字搜索（自身半径20格内）附近包含商品的摊位";
            m_Com_SearchEmpty.m_Txt_Msg.text = str;
            m_Obj_SerchResult.gameObject.SetActive(false);
        }
        else
        {
            m_Com_SearchEmpty.collector.gameObject.SetActive(false);
            m_Obj_SerchResult.gameObject.SetActive(true);
            // Loads one cell per result, then scrolls to the stored view index one frame later
            // instead of right after Load.
            m_GRoll_SerchResult.Load(Manager<StallManager>.Instance.m_SearchStallResult.SearchList.Count, 0);
            CommonUtils.DelayFrameDoAction(1, () =>
            {
                m_GRoll_SerchResult.ScrollTo(Manager<StallManager>.Instance.m_SearchViewIndex, 0);
            });
        }
        m_Obj_SearchStall.gameObject.SetActive(true);
    }

    void OnClickSearchStall()
    {
        // An empty search text only shows a tip; otherwise the request goes through StallManager
        // for the active character.
        string msg = m_ITxt_StallSearchInput.text;
        if (string.IsNullOrEmpty(msg))
        {
            Manager<NotifyManager>.Instance.Tip("请输入要搜索的商品名称");
            return;
        }
        Manager<StallManager>.Instance.SearchStall(msg, m_Uid);
    }

    /// <summary>
    /// Passed with PutItemOnShelf to m_Com_Back.SetData. It returns true only when the item's flags
    /// have the appraisal bit set, the logout and dice pass bits clear, and the item is not locked.
    /// </summary>
    bool boo(int index)
    {
        var item = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
        int Flg = (int)item.data.Flg;
        if ((Flg & (int)PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL) > 0 && //可鉴定
            (Flg & (int)PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS) == 0 && //可删除
            (Flg & (int)PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS) == 0 &&
            item.data.Locked == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion
    #endregion
}
