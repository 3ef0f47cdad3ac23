/*
 * Builds and drives a pop-up item tooltip. Open stores an ItemInfoData request, and OnShow wires
 * the buttons, the ItemManager event, the item-data subscription and a one-second timer, then
 * hands off by show type to SetData for an inventory item or to ShowTemplate for a config id.
 * SetData places the main rect, chooses which action buttons appear from the panel type and the
 * item's appraisal, equipment and stack state, fills the name, quality, memo, status, durability
 * and expiry, and scores each attribute row for equipment. Action buttons pass a click type and
 * the item's slot index to the caller's callback and then close. An outside click is acted on
 * eight frames later, so that a SHOW_ITEMINFO event in that window re-targets the panel rather
 * than closing it.
 */
using System;
using GameMain;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using cfg;
using cfg.Item;
using cfg.Message;
using DG.Tweening;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// TRADE_BUY and TRADE_SELL show a real item but hand the actions to a trade child panel.
/// </summary>
public enum ITEM_INFO_SHOW_TYPE
{
    /// <summary>
    /// Shows a real Proto_ItemData through SetData, passing on the caller's click and hide
    /// callbacks, so the action buttons go to that caller.
    /// </summary>
    ITEM,
    /// <summary>
    /// Shows a config entry looked up by id through ShowTemplate. There is no inventory instance
    /// behind it, so no action buttons are offered.
    /// </summary>
    TEMPLATE,
    TRADE_BUY, //交易点击购买
    TRADE_SELL, //交易点击出售
}
/// <summary>
/// Carries everything needed to show or re-target the panel. id and num are used only by TEMPLATE,
/// and info only by the other show types.
/// </summary>
public class ItemInfoData
{
    /// <summary>
    /// Leaves showType at ITEM and Poinv centred. Callers that need TEMPLATE or a trade type set
    /// showType, id and num afterwards by assigning the fields.
    /// </summary>
    public ItemInfoData() { }
    /// <summary>
    /// Sets neither showType, id nor num. An object built here therefore keeps showType ITEM and is
    /// routed to SetData unless the caller changes showType afterwards.
    /// </summary>
    public ItemInfoData(Proto_ItemData info, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, Vector2 Poinv, ITEM_INFO_PANEL_TYPE type, Action<ITEM_INFO_CLICK_TYPE, int> _callback, bool isOpenMask = false, Action _hidecallback = null)
    {
        this.info = info;
        this.anchoredPosition = anchoredPosition;
        this.anchorMin = anchorMin;
        this.anchorMax = anchorMax;
        this.type = type;
        this.Poinv = Poinv;
        this._callback = _callback;
        this.isOpenMask = isOpenMask;
        this._hidecallback = _hidecallback;
    }
    /// <summary>
    /// SetData reads info.Index and info.Flg before it checks for null, so this must be non-null
    /// for ITEM and both trade show types.
    /// </summary>
    public Proto_ItemData info;
    /// <summary>
    /// Copied onto m_Obj_Main's RectTransform together with anchorMin, anchorMax and Poinv. The
    /// trade show types keep this position but replace the anchors and pivot with the centre (0.5,
    /// 0.5).
    /// </summary>
    public Vector2 anchoredPosition;
    public Vector2 anchorMin;
    public Vector2 anchorMax;
    /// <summary>
    /// Picks the set of action buttons in SetData's switch. ShowTemplate never reads it.
    /// </summary>
    public ITEM_INFO_PANEL_TYPE type;
    /// <summary>
    /// Receives the click type and the slot index of the shown item. When it is null the action
    /// buttons still close the panel, but nothing else happens.
    /// </summary>
    public Action<ITEM_INFO_CLICK_TYPE, int> _callback;
    /// <summary>
    /// This default is overwritten by the constructor, so it only applies to objects not built
    /// through it.
    /// </summary>
    public Vector2 Poinv = new Vector2(0.5f, 0.5f);
    /// <summary>
    /// Read on every show and again in Update on every mouse press. When true, a dimmed mask is
    /// shown and clicking it closes the panel. When false, the mask is hidden and the outside-click
    /// check in Update handles dismissal.
    /// </summary>
    public bool isOpenMask;
    /// <summary>
    /// Stored as m_HideCallback by SetData and by ShowTemplate. It is then fired by the Close
    /// override and by the deferred outside-click path.
    /// </summary>
    public Action _hidecallback;
    public ITEM_INFO_SHOW_TYPE showType = ITEM_INFO_SHOW_TYPE.ITEM;
    /// <summary>
    /// Config id read only for TEMPLATE. It is looked up in the item config table, and an unknown
    /// id makes ShowTemplate return without changing anything.
    /// </summary>
    public int id;
    /// <summary>
    /// Template quantity. ShowTemplate casts it to int for the icon and shows the count badge only
    /// when it is above 1, so 1 or 0 hides the badge.
    /// </summary>
    public long num;
}
/// <summary>
/// Pop-up tooltip panel on the POP layer. The lifecycle runs Open, then OnShow, then repeated
/// SetData or ShowTemplate calls driven by events, then Close, then OnDestroy. The widget fields
/// must be filled by InitGeneralObjects before OnShow runs.
/// </summary>
public class ItemInfoPanel : UIPanel,IUIGeneral
{
    /// <summary>
    /// Prefab loaded for this panel. Its ReferenceCollector entries must stay in the exact order
    /// that InitGeneralObjects reads by position.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/iteminfopanel.prefab";
    /// <summary>
    /// Kept so that ClearGeneralObjects can drop it. OnShow reaches nested components through their
    /// own collectors rather than through this one.
    /// </summary>
    public ReferenceCollector collector;
    public Button m_Btn_MaskBg;
    public GameObject m_Obj_Main;
    public Image m_Img_Quality;
    public Image m_Img_LabelEquip;
    public Image m_Img_LabelPetEquip;
    public Image m_Img_LabelItem;
    public Image m_Img_LabelJD;
    public CustomButton m_Btn_Security;
    public TextMeshProUGUI m_Txt_Name;
    /// <summary>
    /// Item icon component, built and bound in InitGeneralObjects. SetData fills it from the item
    /// and ShowTemplate by id, and the pet-equipment branch also writes its label text.
    /// </summary>
    public Com_Item m_Com_Item;
    public GameObject m_Obj_Type;
    public TextMeshProUGUI m_Txt_Type;
    public GameObject m_Obj_Quality;
    public TextMeshProUGUI m_Txt_Quality;
    public GameObject m_Obj_Level;
    public TextMeshProUGUI m_Txt_Level;
    public GameObject m_Obj_Durable;
    public TextMeshProUGUI m_Txt_Durable;
    public TextMeshProUGUI m_Txt_Status;
    public TextMeshProUGUI m_Txt_petExpPool;
    public TextMeshProUGUI m_Txt_Jewelry;
    public GameObject m_Obj_TimeCountDown;
    public TextMeshProUGUI m_Txt_RemainTime;
    /// <summary>
    /// Holds one row per attribute plus the score-level image. SetData writes real values with
    /// perfect marks through SetRealEquip, and ShowTemplate writes config min to max ranges through
    /// SetData.
    /// </summary>
    public Com_ItemAttributes m_Com_ItemAttributes;
    /// <summary>
    /// Filled from a PetEquipData built from the item's id and PetEquipAttr. Its root is shown only
    /// when the item is pet equipment.
    /// </summary>
    public Com_PetEquipAttr m_Com_PetEquipAttr;
    public Com_ItemAttributes m_Com_Enchant;
    public Button m_Btn_Memo;
    public TextMeshProUGUI m_Txt_Memo;
    /// <summary>
    /// Memo arrow. The sign of its y scale marks which memo is selected: (1, -1, 1) for the first
    /// and (1, 1, 1) for the second.
    /// </summary>
    public RectTransform m_Tran_MemoStatus;
    public GameObject m_Obj_Resource;
    /// <summary>
    /// The four source slots are gathered in this order into m_ResourceItem, so config source i
    /// always lands in slot i.
    /// </summary>
    public Com_ItemSource m_Com_ItemSource1;
    public Com_ItemSource m_Com_ItemSource2;
    public Com_ItemSource m_Com_ItemSource3;
    public Com_ItemSource m_Com_ItemSource4;
    /// <summary>
    /// Root of the non-equipment action buttons. In the backpack case it is shown only for items
    /// that are neither equipment nor pet equipment.
    /// </summary>
    public GameObject m_Obj_ItemUse;
    public CustomButton m_Btn_ItemMore;
    public GameObject m_Obj_ItemMore;
    public CustomButton m_Btn_BatchUse;
    public CustomButton m_Btn_ItemCompound;
    public CustomButton m_Btn_Split;
    public CustomButton m_Btn_ItemDiscard2;
    public CustomButton m_Btn_ItemDiscard;
    public CustomButton m_Btn_Use;
    public GameObject m_Obj_ItemUseMore;
    public CustomButton m_Btn_UseOne;
    public CustomButton m_Btn_UseAll;
    public CustomButton m_Btn_Split2;
    public CustomButton m_Btn_ItemAppraisal;
    /// <summary>
    /// Root of the equipment action buttons. Type 66 items and the OTHER_EQUIP_REMOVE panel type
    /// also use it.
    /// </summary>
    public GameObject m_Obj_EquipUse;
    public CustomButton m_Btn_EquipMore;
    public GameObject m_Obj_EquipMore;
    public CustomButton m_Btn_EquipDiscard2;
    public CustomButton m_Btn_Repair;
    public CustomButton m_Btn_EquipDiscard;
    public CustomButton m_Btn_EquipUse;
    public CustomButton m_Btn_Remove;
    public CustomButton m_Btn_Appraisal;
    /// <summary>
    /// Root of the pet-equipment actions, which are resolve and go-to-source use. In the backpack
    /// case it is shown exactly when IsPetEquip is true.
    /// </summary>
    public GameObject m_Obj_PetEquipUse;
    public CustomButton m_Btn_PetEquipResolve;
    public CustomButton m_Btn_PetEquipUse;
    /// <summary>
    /// Root of the warehouse actions. Each warehouse panel type shows one of Put In or Take Out and
    /// hides the other.
    /// </summary>
    public GameObject m_Obj_Warehouse;
    public CustomButton m_Btn_Putin;
    public CustomButton m_Btn_TakeOut;

    /// <summary>
    /// Set by each SetData call. The trade show types pass null here, so the shared action handlers
    /// then only close the panel.
    /// </summary>
    private Action<ITEM_INFO_CLICK_TYPE, int> m_Callback;
    /// <summary>
    /// Set by SetData and by ShowTemplate, and fired by Close and OnFrameCallback. OnDestroy nulls
    /// it.
    /// </summary>
    private Action m_HideCallback;
    /// <summary>
    /// The item currently shown. Click handlers read its Index and Type, and OnTimeCountDown reads
    /// its ExpireSec, so all of them need SetData to have run.
    /// </summary>
    private Proto_ItemData m_Info;
    /// <summary>
    /// True while an outside-click close is pending. Update sets it, and a SHOW_ITEMINFO event or
    /// OnFrameCallback clears it.
    /// </summary>
    private bool m_IsHide;
    /// <summary>
    /// Handle from Timer.AddFrameInvoke, where 0 means no deferred close is pending. Update,
    /// OnFrameCallback and OnDestroy all check it or reset it.
    /// </summary>
    private int m_TimeId = 0;
    /// <summary>
    /// The four arrow objects are found by the child names "ArrowUp" and "ArrowDown" under the two
    /// "more" buttons in OnShow. Which one is active mirrors whether its drop-down is open.
    /// </summary>
    private GameObject m_ItemMoreUp;
    private GameObject m_ItemMoreDown;
    private GameObject m_EquipMoreUp;
    private GameObject m_EquipMoreDown;
    private GameObject m_ItemUseUp;
    private GameObject m_ItemUseDown;
    /// <summary>
    /// Description lines taken from config Exp1 and then Exp2, so the list holds zero to two
    /// entries. It is cleared and refilled on every SetData and ShowTemplate call.
    /// </summary>
    private List<string> m_Memos;
    /// <summary>
    /// Index of the memo selected by OnClickMemo, either 0 or 1. Every refill resets it to 0.
    /// </summary>
    private int m_MemoIndex;
    /// <summary>
    /// The latest request. It is replaced by each SHOW_ITEMINFO event, and Update reads its
    /// isOpenMask on every press, so it must be non-null while the panel updates.
    /// </summary>
    private ItemInfoData m_itemInfoData;
    /// <summary>
    /// Repeating timer that calls OnTimeCountDown. It is created per show, restarted only for items
    /// with ExpireSec, and destroyed in OnDestroy.
    /// </summary>
    private Timer m_Timer;
    /// <summary>
    /// Slot index of the item shown by SetData. OnItemDataChanged compares entries against it to
    /// find the matching inventory record.
    /// </summary>
    private int m_itemIndex;

    /// <summary>
    /// The four source slots as an array, so the resource loop can index them against
    /// config.Resource.
    /// </summary>
    private Com_ItemSource[] m_ResourceItem;
    /// <summary>
    /// Grid of the attribute rows. ShowTemplate sets its left padding, and SetData never changes
    /// it.
    /// </summary>
    GridLayoutGroup m_AttrLayout;
    
    /// <summary>
    /// Passed to the trade child panels in OnShow. Only the two-argument Open assigns it.
    /// </summary>
    TradeData m_TradeData;
    /// <summary>
    /// Mask image whose alpha OnShow sets from isOpenMask, giving a dim backdrop or a transparent
    /// one.
    /// </summary>
    private Image maskImage;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Leaves every widget field unset when the object has no ReferenceCollector. OnShow would then
    /// fail on its first widget access.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// References are read by fixed position in the collector map. Reordering the prefab's
    /// collector breaks every cast here, and a wrong type silently yields null.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Each entry is cast to the exact component type the field needs. A mismatch yields null,
        // not an error, until that field is used.
        var objs = collector.ReferenceMap;
        m_Btn_MaskBg = objs[0] as Button;
        m_Obj_Main = objs[1] as GameObject;
        m_Img_Quality = objs[2] as Image;
        m_Img_LabelEquip = objs[3] as Image;
        m_Img_LabelPetEquip = objs[4] as Image;
        m_Img_LabelItem = objs[5] as Image;
        m_Img_LabelJD = objs[6] as Image;
        m_Btn_Security = objs[7] as CustomButton;
        m_Txt_Name = objs[8] as TextMeshProUGUI;
        // Nested components are created here and bound to their own ExportUI sub-collectors. Their
        // rows and buttons then come from those collectors, not from this map.
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[9] as ExportUI);
        m_Obj_Type = objs[10] as GameObject;
        m_Txt_Type = objs[11] as TextMeshProUGUI;
        m_Obj_Quality = objs[12] as GameObject;
        m_Txt_Quality = objs[13] as TextMeshProUGUI;
        m_Obj_Level = objs[14] as GameObject;
        m_Txt_Level = objs[15] as TextMeshProUGUI;
        m_Obj_Durable = objs[16] as GameObject;
        m_Txt_Durable = objs[17] as TextMeshProUGUI;
        m_Txt_Status = objs[18] as TextMeshProUGUI;
        m_Txt_petExpPool = objs[19] as TextMeshProUGUI;
        m_Txt_Jewelry = objs[20] as TextMeshProUGUI;
        m_Obj_TimeCountDown = objs[21] as GameObject;
        m_Txt_RemainTime = objs[22] as TextMeshProUGUI;
        m_Com_ItemAttributes = new Com_ItemAttributes();
        m_Com_ItemAttributes.InitGeneralObjects(objs[23] as ExportUI);
        m_Com_PetEquipAttr = new Com_PetEquipAttr();
        m_Com_PetEquipAttr.InitGeneralObjects(objs[24] as ExportUI);
        m_Com_Enchant = new Com_ItemAttributes();
        m_Com_Enchant.InitGeneralObjects(objs[25] as ExportUI);
        m_Btn_Memo = objs[26] as Button;
        m_Txt_Memo = objs[27] as TextMeshProUGUI;
        m_Tran_MemoStatus = objs[28] as RectTransform;
        m_Obj_Resource = objs[29] as GameObject;
        // The four source-slot components come from consecutive map positions 30 to 33 and are
        // collected into m_ResourceItem in OnShow.
        m_Com_ItemSource1 = new Com_ItemSource();
        m_Com_ItemSource1.InitGeneralObjects(objs[30] as ExportUI);
        m_Com_ItemSource2 = new Com_ItemSource();
        m_Com_ItemSource2.InitGeneralObjects(objs[31] as ExportUI);
        m_Com_ItemSource3 = new Com_ItemSource();
        m_Com_ItemSource3.InitGeneralObjects(objs[32] as ExportUI);
        m_Com_ItemSource4 = new Com_ItemSource();
        m_Com_ItemSource4.InitGeneralObjects(objs[33] as ExportUI);
        m_Obj_ItemUse = objs[34] as GameObject;
        m_Btn_ItemMore = objs[35] as CustomButton;
        m_Obj_ItemMore = objs[36] as GameObject;
        m_Btn_BatchUse = objs[37] as CustomButton;
        m_Btn_ItemCompound = objs[38] as CustomButton;
        m_Btn_Split = objs[39] as CustomButton;
        m_Btn_ItemDiscard2 = objs[40] as CustomButton;
        m_Btn_ItemDiscard = objs[41] as CustomButton;
        m_Btn_Use = objs[42] as CustomButton;
        m_Obj_ItemUseMore = objs[43] as GameObject;
        m_Btn_UseOne = objs[44] as CustomButton;
        m_Btn_UseAll = objs[45] as CustomButton;
        m_Btn_Split2 = objs[46] as CustomButton;
        m_Btn_ItemAppraisal = objs[47] as CustomButton;
        m_Obj_EquipUse = objs[48] as GameObject;
        m_Btn_EquipMore = objs[49] as CustomButton;
        m_Obj_EquipMore = objs[50] as GameObject;
        m_Btn_EquipDiscard2 = objs[51] as CustomButton;
        m_Btn_Repair = objs[52] as CustomButton;
        m_Btn_EquipDiscard = objs[53] as CustomButton;
        m_Btn_EquipUse = objs[54] as CustomButton;
        m_Btn_Remove = objs[55] as CustomButton;
        m_Btn_Appraisal = objs[56] as CustomButton;
        m_Obj_PetEquipUse = objs[57] as GameObject;
        m_Btn_PetEquipResolve = objs[58] as CustomButton;
        m_Btn_PetEquipUse = objs[59] as CustomButton;
        m_Obj_Warehouse = objs[60] as GameObject;
        m_Btn_Putin = objs[61] as CustomButton;
        m_Btn_TakeOut = objs[62] as CustomButton;
    }

    /// <summary>
    /// The nested components must be cleared before their fields are nulled. This assumes
    /// InitGeneralObjects ran, since the sub-components are dereferenced.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_MaskBg = null;
        m_Obj_Main = null;
        m_Img_Quality = null;
        m_Img_LabelEquip = null;
        m_Img_LabelPetEquip = null;
        m_Img_LabelItem = null;
        m_Img_LabelJD = null;
        m_Btn_Security = null;
        m_Txt_Name = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Obj_Type = null;
        m_Txt_Type = null;
        m_Obj_Quality = null;
        m_Txt_Quality = null;
        m_Obj_Level = null;
        m_Txt_Level = null;
        m_Obj_Durable = null;
        m_Txt_Durable = null;
        m_Txt_Status = null;
        m_Txt_petExpPool = null;
        m_Txt_Jewelry = null;
        m_Obj_TimeCountDown = null;
        m_Txt_RemainTime = null;
        m_Com_ItemAttributes.ClearGeneralObjects();
        m_Com_ItemAttributes = null;
        m_Com_PetEquipAttr.ClearGeneralObjects();
        m_Com_PetEquipAttr = null;
        m_Com_Enchant.ClearGeneralObjects();
        m_Com_Enchant = null;
        m_Btn_Memo = null;
        m_Txt_Memo = null;
        m_Tran_MemoStatus = null;
        m_Obj_Resource = null;
        m_Com_ItemSource1.ClearGeneralObjects();
        m_Com_ItemSource1 = null;
        m_Com_ItemSource2.ClearGeneralObjects();
        m_Com_ItemSource2 = null;
        m_Com_ItemSource3.ClearGeneralObjects();
        m_Com_ItemSource3 = null;
        m_Com_ItemSource4.ClearGeneralObjects();
        m_Com_ItemSource4 = null;
        m_Obj_ItemUse = null;
        m_Btn_ItemMore = null;
        m_Obj_ItemMore = null;
        m_Btn_BatchUse = null;
        m_Btn_ItemCompound = null;
        m_Btn_Split = null;
        m_Btn_ItemDiscard2 = null;
        m_Btn_ItemDiscard = null;
        m_Btn_Use = null;
        m_Obj_ItemUseMore = null;
        m_Btn_UseOne = null;
        m_Btn_UseAll = null;
        m_Btn_Split2 = null;
        m_Btn_ItemAppraisal = null;
        m_Obj_EquipUse = null;
        m_Btn_EquipMore = null;
        m_Obj_EquipMore = null;
        m_Btn_EquipDiscard2 = null;
        m_Btn_Repair = null;
        m_Btn_EquipDiscard = null;
        m_Btn_EquipUse = null;
        m_Btn_Remove = null;
        m_Btn_Appraisal = null;
        m_Obj_PetEquipUse = null;
        m_Btn_PetEquipResolve = null;
        m_Btn_PetEquipUse = null;
        m_Obj_Warehouse = null;
        m_Btn_Putin = null;
        m_Btn_TakeOut = null;
    }

    /// <summary>
    /// Registers the panel on the POP layer with NONE for both repel types.
    /// </summary>
    public ItemInfoPanel() : base(EUILayer.POP, EUIRepelType.NONE, EUIRepelType.NONE, 0)
    {

    }

    /// <summary>
    /// The argument must be an ItemInfoData. OnShow reads isOpenMask without a null check, so null
    /// fails there.
    /// </summary>
    public void Open(System.Object _obj)
    {
        // The direct cast throws InvalidCastException for any other type, while a null argument
        // passes the cast. The request is stored before base.Open, because OnShow reads it.
        m_itemInfoData = (ItemInfoData)_obj;
        base.Open();
    }
    /// <summary>
    /// Entry point for the trade show types. tradeData is kept for the child panel that OnShow
    /// opens, and itemData.showType still decides which child panel that is.
    /// </summary>
    public void Open(ItemInfoData itemData,TradeData tradeData)
    {
        m_itemInfoData = itemData;
        m_TradeData = tradeData;
        base.Open();
    }
    protected override void OnShow()
    {
        // Clears a pending-close flag that may remain from an earlier showing. Otherwise a late
        // OnFrameCallback could close the panel that was just opened.
        m_IsHide = false;
        // Subscribes to item events so another slot can re-target this open panel (SHOW_ITEMINFO)
        // or close it (EXIT_ITEMINFO).
        TrustEventHandle(Manager<ItemManager>.Instance.OnEvent.Add(OnEvent));
        // Removed in OnDestroy. Without that the static event would keep calling into a destroyed
        // panel.
        PlayerDataHolder.OnItemDataChanged += OnItemDataChanged;
        // A one-second repeating timer drives OnTimeCountDown. It is created per show and
        // destroyed in OnDestroy. SetData restarts it only for items with ExpireSec.
        m_Timer = Timer.Create(OnTimeCountDown, 1f, 10000, false, 1f);
        // A new list for each show. OnDestroy clears it and nulls it, so it exists only between
        // OnShow and OnDestroy.
        m_Memos = new List<string>();
        m_ResourceItem = new Com_ItemSource[]{ m_Com_ItemSource1,
            m_Com_ItemSource2,m_Com_ItemSource3,m_Com_ItemSource4};
        // Find returns null for a missing child, and reading .gameObject on it then throws. The
        // prefab must therefore keep children named exactly "ArrowUp" and "ArrowDown" under both
        // "more" buttons.
        m_ItemMoreUp = m_Btn_ItemMore.transform.Find("ArrowUp").gameObject;
        m_ItemMoreDown = m_Btn_ItemMore.transform.Find("ArrowDown").gameObject;
        m_EquipMoreUp = m_Btn_EquipMore.transform.Find("ArrowUp").gameObject;
        m_EquipMoreDown = m_Btn_EquipMore.transform.Find("ArrowDown").gameObject;
        // Cached so template display can adjust the attribute grid's left padding.
        m_AttrLayout = m_Com_ItemAttributes.collector.transform.Find("Attrs").GetComponent<GridLayoutGroup>();

        // The mask goes through the overridden Close, so a mask click fires the hide callback,
        // unlike the action buttons.
        m_Btn_MaskBg.onClick.AddListener(Close);
        maskImage = this.m_Btn_MaskBg.gameObject.GetComponent<Image>();
        // Both drop-down arrows start in the closed state, with the up arrow shown. This matches
        // the pairing that OnClickItemMore and OnClickEquipMore keep.
        m_ItemMoreUp.SetActive(true);
        m_EquipMoreUp.SetActive(true);

        m_Btn_ItemMore.onClick.AddListener(OnClickItemMore);
        m_Btn_ItemDiscard.onClick.AddListener(OnClickDiscard);
        m_Btn_Split.onClick.AddListener(OnClickSplit);
        // The two Split buttons share one handler, as do the four discard buttons below. A split
        // or discard from any layout sends the same click type.
        m_Btn_Split2.onClick.AddListener(OnClickSplit);
        m_Btn_ItemDiscard2.onClick.AddListener(OnClickDiscard);
        m_Btn_Use.onClick.AddListener(OnClickUse);

        m_Btn_BatchUse.onClick.AddListener(OnClickBatchUse);

        m_Btn_EquipMore.onClick.AddListener(OnClickEquipMore);
        m_Btn_EquipDiscard2.onClick.AddListener(OnClickDiscard);
        m_Btn_Repair.onClick.AddListener(OnClickRepair);
        m_Btn_EquipDiscard.onClick.AddListener(OnClickDiscard);
        // Equipment Use and item Use share OnClickUse, so using equipment is also routed by item
        // type, for example type 66 becomes OTHER_EQUIP_USE.
        m_Btn_EquipUse.onClick.AddListener(OnClickUse);
        m_Btn_Remove.onClick.AddListener(OnClickRemove);
        m_Btn_Appraisal.onClick.AddListener(OnClickAppraisal);
        m_Btn_Putin.onClick.AddListener(OnClickPutin);
        m_Btn_TakeOut.onClick.AddListener(OnClickTakeOut);
        // Both appraisal buttons, in the equipment group and in the item group, send APPRAISAL
        // with the slot index.
        m_Btn_ItemAppraisal.onClick.AddListener(OnClickAppraisal);
        m_Btn_ItemCompound.onClick.AddListener(OnClickItemCompound);
        m_Btn_PetEquipResolve.onClick.AddListener(OnClickPetEquipResolve);
        m_Btn_PetEquipUse.onClick.AddListener(OnClickPetEquipUse);
        // Trade modes force centred anchors and pivot, and pass no click or hide callbacks. The
        // trade child panel is mounted under m_Obj_Main to supply the actions.
        if (m_itemInfoData != null)
        {
            if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.ITEM)
            {
                SetData(m_itemInfoData.info, m_itemInfoData.anchoredPosition, m_itemInfoData.anchorMin, m_itemInfoData.anchorMax, m_itemInfoData.Poinv, m_itemInfoData.type, m_itemInfoData._callback, m_itemInfoData._hidecallback);
            }
            else if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.TEMPLATE)
            {
                ShowTemplate(m_itemInfoData.id,m_itemInfoData.anchoredPosition, m_itemInfoData.anchorMin, m_itemInfoData.anchorMax, m_itemInfoData.Poinv, m_itemInfoData._hidecallback);
            }
            else if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.TRADE_BUY)
            {
                // The requested anchoredPosition is kept, but it is measured from the panel centre
                // because the anchors and pivot are forced to (0.5, 0.5).
                SetData(m_itemInfoData.info, m_itemInfoData.anchoredPosition, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), m_itemInfoData.type, null, null);
                // The child panel receives this panel and m_Obj_Main's transform as its parent, so
                // its controls sit inside the tooltip body.
                UIManager.GetChildPanel<TradeBuyChildPanel>().Open(this,m_Obj_Main.transform,m_TradeData);
            }
            else if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.TRADE_SELL)
            {
                SetData(m_itemInfoData.info, m_itemInfoData.anchoredPosition, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), m_itemInfoData.type, null, null);
                UIManager.GetChildPanel<TradeSellChildPanel>().Open(this, m_Obj_Main.transform,m_TradeData);
            }
        }
        // The dim colour applies only with the mask. Without it, the mask button is also disabled,
        // so outside clicks fall through to the Update check instead.
        if (m_itemInfoData.isOpenMask)
        {
            // Black with alpha 125 out of 255, which is roughly half-transparent.
            this.maskImage.color = new Color32(0,0,0,125);
        }
        else
        {
            this.maskImage.color = new Color32(0,0,0,0);
        }

        // The mask button is active only with the mask. Otherwise outside clicks are handled
        // solely by Update.
        this.m_Btn_MaskBg.gameObject.SetActive(m_itemInfoData.isOpenMask);
        // Enables Update, which handles outside clicks and drop-down collapse.
        base.NeedUpdate = true;
    }
    protected override void OnDestroy()
    {
        // Unsubscribed first, so no item-data change can reach the panel while the rest of its
        // state is being torn down.
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChanged;
        // m_Memos is created in OnShow, so this assumes OnShow has run.
        m_Memos.Clear();
        m_Memos = null;
        m_Callback = null;
        m_HideCallback = null;
        m_Info = null;
        // Kill any pending deferred close so OnFrameCallback cannot run on a destroyed panel.
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
        }
        m_TimeId = 0;
        // The null-conditional call covers a destroy that happens before OnShow created the timer.
        m_Timer?.Destroy();
        m_Timer = null;
        m_IsHide = false;
    }
    /// <summary>
    /// Handler registered in OnShow through TrustEventHandle. It either re-targets the open panel
    /// with a new request or closes it.
    /// </summary>
    private void OnEvent(ITEM_TYPE_EVENT type, System.Object _obj)
    {
        switch (type)
        {
            case ITEM_TYPE_EVENT.SHOW_ITEMINFO:
                // A re-targeting show cancels any pending outside-click close, because
                // OnFrameCallback checks this flag.
                m_IsHide = false;
                // The payload must be an ItemInfoData, or the cast throws. The stored request is
                // replaced even when its show type matches neither branch below.
                m_itemInfoData = (ItemInfoData)_obj;
                // This branch handles only ITEM and TEMPLATE. Trade show types are reachable only
                // through OnShow, because only OnShow opens the trade child panels.
                if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.ITEM)
                {
                    SetData(m_itemInfoData.info, m_itemInfoData.anchoredPosition, m_itemInfoData.anchorMin, m_itemInfoData.anchorMax, m_itemInfoData.Poinv, m_itemInfoData.type, m_itemInfoData._callback, m_itemInfoData._hidecallback);
                }
                else if (m_itemInfoData.showType == ITEM_INFO_SHOW_TYPE.TEMPLATE)
                {
                    ShowTemplate(m_itemInfoData.id, m_itemInfoData.anchoredPosition, m_itemInfoData.anchorMin, m_itemInfoData.anchorMax, m_itemInfoData.Poinv, m_itemInfoData._hidecallback);
                }
                break;
            case ITEM_TYPE_EVENT.EXIT_ITEMINFO:
                // Goes through the overridden Close, so the current hide callback fires.
                Close();
                break;
        }
    }

    #region Click
    /// <summary>
    /// The flip direction matches the reset value: index 0 pairs with scale (1, -1, 1), which
    /// SetData and ShowTemplate also set when they refill the memos.
    /// </summary>
    private void OnClickMemo()
    {
        // Toggling applies only when there are exactly two descriptions. It flips between them and
        // mirrors the arrow vertically. This handler is not attached to m_Btn_Memo in OnShow.
        if (m_Memos.Count == 2)
        {
            if (m_MemoIndex == 0)
            {
                m_MemoIndex = 1;
                m_Tran_MemoStatus.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                m_MemoIndex = 0;
                m_Tran_MemoStatus.localScale = new Vector3(1, -1, 1);
            }
            m_Txt_Memo.text = m_Memos[m_MemoIndex];
        }
    }
    /// <summary>
    /// The drop-down and its arrows stay in step: the down arrow shows while the drop-down is open,
    /// the up arrow while it is closed.
    /// </summary>
    private void OnClickItemMore()
    {
        m_Obj_ItemMore.SetActive(!m_Obj_ItemMore.activeSelf);
        m_ItemMoreDown.SetActive(m_Obj_ItemMore.activeSelf);
        m_ItemMoreUp.SetActive(!m_Obj_ItemMore.activeSelf);
    }
    private void OnClickItemCompound()
    {
        // Passes the slot index from SetData, then closes through base.Close. The caller's
        // callback performs the actual compounding.
        this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.COMPOUND, m_Info.Index);
        base.Close();
    }
    private void OnClickPetEquipResolve()
    {
        // The index is captured before the dialog opens, because m_Info may be replaced by a new
        // SHOW_ITEMINFO before the user confirms.
        var index = m_Info.Index;
        // The PetEquipData is built only to compute the decompose awards preview passed to the
        // dialog. The request itself uses the captured index.
        var equip = new PetEquipData(m_Info.Id, m_Info.PetEquipAttr, null);
        UIManager.GetUIPanel<PetEquipResolvePanel>().Open(equip.GetDecomposeAwards(), () =>
        {
            // The decompose request is sent only on confirmation, then the panel closes.
            Manager<PetManager>.Instance.SendPetEquip("分解装备", index, 0, PlayerDataHolder.SelectPlayerUid);
            // The tooltip stays open while the resolve dialog is up, and closes only after the
            // user confirms.
            base.Close();
        });
    }
    private void OnClickPetEquipUse()
    {
        // Hands navigation to ItemManager.GoToSource with fixed arguments. No callback is invoked,
        // and the panel closes.
        Manager<ItemManager>.Instance.GoToSource(204, -1);
        base.Close();
    }
    private void OnClickPetExpPotionEquip()
    {
    }
    private void OnClickDiscard()
    {
        // Discard is blocked while a security code state is pending. Instead the code prompt
        // opens, and the panel stays open.
        if(Manager<RoleManager>.Instance.CurrSecurityCodeFlag != SecurityCodeFlag.NONE)
        {
            Manager<RoleManager>.Instance.OpenSecurityCode();
            return;
        }
        // Reached only when no security code state is pending. The slot index goes to the caller,
        // which performs the discard.
        this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.DISCARD, m_Info.Index);
        base.Close();
    }
    private void OnClickSplit()
    {
        // Shared by m_Btn_Split and m_Btn_Split2. The caller receives SPLIT with the slot index.
        this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.SPLIT, m_Info.Index);
        base.Close();
    }
    private void OnClickUse()
    {
        // Use is routed by item type to a dedicated click type, and everything else falls through
        // to plain USE. The caller's callback performs the action, and the panel always closes
        // afterwards.
        if (m_Info.Type == 66)   //其它装备
        {
            this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.OTHER_EQUIP_USE, m_Info.Index);
        }
        else if (m_Info.Type == 61)   //宝石包
        {
            this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.GEM_BAG_USE, m_Info.Index);
        }
        else if (m_Info.Type == 38)   //合成材料
        {
            this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.GEM_MIX, m_Info.Index);
        }
        else if (m_Info.Type == 64)   //自选礼包
        {
            this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.SELF_CHOICE_GIFT, m_Info.Index);
        }
        else if (m_Info.Type == 65)//宠物道具列表类型
        {
            m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.CHOSE_PET_USE, m_Info.Index);
        }
        else if (m_Info.Type == 71)//寻路节点道具
        {
            m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.WAY_FINDING, m_Info.Index);
        }
        else
        {
            this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.USE, m_Info.Index);
        }
        // The close happens after the callback, so the callback still sees the panel open.
        base.Close();
    }
    private void OnClickEquipMore()
    {
        // Same toggle and arrow pairing as OnClickItemMore, applied to the equipment drop-down and
        // its arrows.
        m_Obj_EquipMore.SetActive(!m_Obj_EquipMore.activeSelf);
        m_EquipMoreDown.SetActive(m_Obj_EquipMore.activeSelf);
        m_EquipMoreUp.SetActive(!m_Obj_EquipMore.activeSelf);
    }
    private void OnClickRepair()
    {
        // Repair is offered only inside the equipment drop-down, which SetData enables for
        // equipment that has lost durability.
        this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.REPAIR, m_Info.Index);
        base.Close();
    }
    private void OnClickRemove()
    {
        // Type 66 gets its own remove click type. All others use REMOVE.
        if (m_Info.Type == 66)   //其它装备
        {
            this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.OTHER_EQUIP_REMOVE, m_Info.Index);
        }
        else
        {
            this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.REMOVE, m_Info.Index);
        }

        base.Close();
    }
    private void OnClickAppraisal()
    {
        // Shared by the equipment and item appraisal buttons, which SetData shows only for
        // unappraised items.
        this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.APPRAISAL, m_Info.Index);
        base.Close();
    }
    private void OnClickPutin()
    {
         // Shown only for the WAREHOUSE_PUTIN panel type. The caller moves the item at this slot
         // index.
         this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.PUTIN, m_Info.Index);
         base.Close();
    }
    private void OnClickTakeOut()
    {
        // Shown only for the WAREHOUSE_TAKEOUT panel type. The caller moves the item at this slot
        // index.
        this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.TAKEOUT, m_Info.Index);
        base.Close();
    }
    #endregion

    #region SetData
    /// <summary>
    /// Renders one inventory item. It first stores the item, callbacks and index and places the
    /// body, then computes the appraised, equipment and pet-equipment flags and the config entry.
    /// Inside the UseFlag block it lays out the action buttons by panel type, then fills the name,
    /// memos, resources, quality, icon, attributes and score, then expiry and jewelry. The later
    /// steps read the isJian value that the panel-type switch may have changed.
    /// </summary>
    private void SetData(Proto_ItemData info, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, Vector2 pivot, ITEM_INFO_PANEL_TYPE type, Action<ITEM_INFO_CLICK_TYPE, int> _callback, Action _hidecallback)
    {
        m_Info = info;
        m_Callback = _callback;
        m_HideCallback = _hidecallback;
        // Stored for OnItemDataChanged, which matches inventory entries against this slot index.
        m_itemIndex = info.Index;
        // Positioning happens before the UseFlag check, so even an item that fails the check moves
        // the panel.
        RectTransform agent = m_Obj_Main.GetComponent<RectTransform>();
        agent.anchorMin = anchorMin;
        agent.anchorMax = anchorMax;
        agent.anchoredPosition = anchoredPosition;
        agent.pivot = pivot;
        // isJian is true when the appraisal flag bit is set. When it is false, the item is treated
        // as unappraised: attributes, type, level and durability are hidden and only appraise or
        // discard are offered.
        var isJian = ((PROTO_ITEM_FLAG)info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL);
        var isEquip = Manager<ItemManager>.Instance.IsEquip(info);
        var isPetEquip = Manager<ItemManager>.Instance.IsPetEquip(info);
        // config can be null for an unknown id. The name, resource, quality and BatchUse logic
        // below guard against that.
        var config = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.Id);
        // Action buttons and all display below are set only for items whose UseFlag is true.
        // Otherwise the panel keeps whatever the previous item left on screen.
        if (info != null&&info.UseFlag)
        {
            // Panel types not listed here leave the action groups as the previous item left them.
            switch (type)
            {
                case ITEM_INFO_PANEL_TYPE.NONE:
                    m_Obj_ItemUse.SetActive(false);
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(false);
                    break;
                case ITEM_INFO_PANEL_TYPE.BACKPACK:
                    m_Obj_Warehouse.SetActive(false);
                    // Equipment gets the equipment group and pet equipment gets the pet group.
                    // Anything that is neither gets the item group.
                    m_Obj_EquipUse.SetActive(isEquip);
                    m_Obj_PetEquipUse.SetActive(isPetEquip);
                    m_Obj_ItemUse.SetActive(!isEquip && !isPetEquip);
                    if (isEquip)
                    {
                        m_Btn_Appraisal.gameObject.SetActive(!isJian);
                        if (!isJian)
                        {
                            // Unappraised equipment offers only Appraise and Discard. Use, Remove
                            // and the drop-down are hidden.
                            m_Btn_EquipMore.gameObject.SetActive(false);
                            m_Btn_EquipUse.gameObject.SetActive(false);
                            m_Btn_Remove.gameObject.SetActive(false);
                            m_Btn_EquipDiscard.gameObject.SetActive(true);
                        }
                        else
                        {
                            // The equip drop-down (repair and discard) replaces the plain discard
                            // button only for equipment that can lose durability. Below,
                            // needShowMoreBtn is reused for a different question: whether the item
                            // sits in a worn slot.
                            bool needShowMoreBtn = false;
                            //拥有耐久属性的装备
                            if (info.Type <= 14 && info.MaxDurable > 0 && info.MinDurable != info.MaxDurable)
                            {
                                needShowMoreBtn = true;
                            }
                            //有耐久卖出了配钥匙精炼回来就有了
                            else if (info.Type <= 23 && info.Type > 14 && info.MinDurable != info.MaxDurable && Manager<ConfigManager>.Instance.GetTbJewelryItemHashConfig().DataMap.ContainsKey(info.Id))
                            {
                                needShowMoreBtn = true;
                            }
                            m_Btn_EquipMore.gameObject.SetActive(needShowMoreBtn);
                            m_Btn_EquipDiscard.gameObject.SetActive(!needShowMoreBtn);
                            m_Obj_EquipMore.SetActive(false);
                            // Indices below 8 are treated as worn slots. Those get Remove instead
                            // of Use.
                            needShowMoreBtn = info.Index < CharacterDefine.EQUIPMENT_COUNT;
                            m_Btn_Remove.gameObject.SetActive(needShowMoreBtn);
                            m_Btn_EquipUse.gameObject.SetActive(!needShowMoreBtn);
                        }
                    }
                    else
                    {
                        var isCanMore = false;
                        // Stacks of more than one, plus the two ids also offered compounding
                        // below, get the "more" drop-down instead of a bare discard button.
                        if (info.Pile > 1 || info.Id == 661378 || info.Id == 661377)  //可批量操作的情况
                        {
                            isCanMore = true;
                        }

                        // The appraise button tracks the appraised flag for plain items as well.
                        m_Btn_ItemAppraisal.gameObject.SetActive(!isJian);
                        if (!isJian)
                        {
                            // Unappraised plain items offer only Appraise and Discard, the same
                            // rule as equipment.
                            m_Btn_Split2.gameObject.SetActive(false);
                            m_Btn_Use.gameObject.SetActive(false);
                            m_Obj_ItemMore.gameObject.SetActive(false);
                            m_Btn_ItemDiscard.gameObject.SetActive(true);
                            m_Btn_ItemMore.gameObject.SetActive(false);
                        }
                        else if (info.TypeUseFlag && info.Type != 73) // 73是快捷调整类型 只允许控制不能使用
                        {
                            m_Btn_Split2.gameObject.SetActive(false);
                            m_Btn_Use.gameObject.SetActive(true);
                            m_Obj_ItemMore.gameObject.SetActive(false);
                            m_Btn_ItemDiscard.gameObject.SetActive(!isCanMore);
                            m_Btn_ItemMore.gameObject.SetActive(isCanMore);
                            m_Btn_ItemCompound.gameObject.SetActive(info.Id == 661378 || info.Id == 661377);
                            m_Btn_BatchUse.gameObject.SetActive(config != null && config.BatchUse == 1);
                        }
                        else if (info.Type == 38)   //合成
                        {
                            m_Btn_Split2.gameObject.SetActive(false);
                            m_Btn_Use.gameObject.SetActive(true);
                            m_Obj_ItemMore.gameObject.SetActive(false);
                            m_Btn_ItemDiscard.gameObject.SetActive(!isCanMore);
                            m_Btn_ItemMore.gameObject.SetActive(isCanMore);
                            m_Btn_ItemCompound.gameObject.SetActive(false);
                        }
                        else
                        {
                            m_Btn_Split2.gameObject.SetActive(isCanMore);
                            m_Obj_ItemMore.gameObject.SetActive(false);
                            m_Btn_ItemDiscard.gameObject.SetActive(true);
                            m_Btn_Use.gameObject.SetActive(false);
                            m_Btn_ItemMore.gameObject.SetActive(false);
                        }
                    }
                    // Called after the button layout so the lock state can override it. The method
                    // body is empty at present.
                    RefreshLockState(info.Locked, info.Index);
                    // This must run after the switch above. For type 66 it overwrites the equip
                    // and item panels the branches above set up.
                    this.SetItemUseBtn(info);
                    break;
                case ITEM_INFO_PANEL_TYPE.WAREHOUSE_PUTIN:
                    // Both warehouse types hide the item and equipment groups. They differ only in
                    // which warehouse button is shown.
                    m_Obj_ItemUse.SetActive(false);
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(true);
                    m_Btn_Putin.gameObject.SetActive(true);
                    m_Btn_TakeOut.gameObject.SetActive(false);
                    break;
                case ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT:
                    m_Obj_ItemUse.SetActive(false);
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(true);
                    m_Btn_Putin.gameObject.SetActive(false);
                    m_Btn_TakeOut.gameObject.SetActive(true);
                    break;
                // This mode always treats the item as appraised, so the full attribute display
                // below runs regardless of its flag.
                case ITEM_INFO_PANEL_TYPE.OTHER_EQUIP_REMOVE:
                    m_Obj_Warehouse.gameObject.SetActive(false);
                    m_Obj_ItemUse.gameObject.SetActive(false);
                    m_Obj_EquipUse.gameObject.SetActive(true);
                    m_Btn_EquipMore.gameObject.SetActive(false);
                    m_Btn_EquipDiscard.gameObject.SetActive(true);
                    m_Btn_EquipUse.gameObject.SetActive(false);
                    m_Btn_Remove.gameObject.SetActive(true);
                    m_Btn_Appraisal.gameObject.SetActive(false);
                    // Forced so the name omits the config label and the attribute block is shown.
                    isJian = true;
                    break;
            }
            // Cleared before refilling. The list would otherwise carry descriptions from the
            // previously shown item, since the panel is reused on SHOW_ITEMINFO.
            m_Memos.Clear();
            // Name, memos and resources depend on config. Without a config entry only the plain
            // name is set here.
            if(config != null)
            {
                // The config label is appended only for unappraised items, e.g. name "X" with
                // label "Y" shows "X(Y)".
                if (!isJian && !string.IsNullOrEmpty(config.Label))
                    m_Txt_Name.text = info.Name + "(" + config.Label + ")";
                else
                    m_Txt_Name.text = info.Name;
                // Exp1 is read before Exp2, so the memo order is fixed. A zero id, a missing
                // message or an empty message adds nothing.
                if (config.Exp1 != 0)
                {
                    var msgConfig = Manager<ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(config.Exp1);
                    if(msgConfig != null&&!string.IsNullOrEmpty(msgConfig.Msg))
                        m_Memos.Add(msgConfig.Msg);
                }
                if (config.Exp2 != 0)
                {
                    var msgConfig = Manager<ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(config.Exp2);
                    if (msgConfig != null && !string.IsNullOrEmpty(msgConfig.Msg))
                        m_Memos.Add(msgConfig.Msg);
                }

                // Up to four source slots exist. Extra config entries beyond four are not shown,
                // and unused slots are hidden so old sources don't linger.
                if (config.Resource.Count > 0)
                {
                    m_Obj_Resource.SetActive(true);
                    for (int i = 0; i < m_ResourceItem.Length; i++)
                    {
                        if (i < config.Resource.Count)
                        {
                            m_ResourceItem[i].Show(config.Resource[i], info.Id);
                        }
                        else
                        {
                            m_ResourceItem[i].Hide();
                        }
                    }
                }
                else
                {
                    m_Obj_Resource.SetActive(false);
                }
            }
            else
                m_Txt_Name.text = info.Name;

            // No config or an empty quality path hides the quality frame.
            var imgPath = config != null ? Manager<ItemManager>.Instance.GetQualityPath(config.Quality) : null;
            if (string.IsNullOrEmpty(imgPath))
            {
                m_Img_Quality.gameObject.SetActive(false);
            }
            else
            {
                m_Img_Quality.gameObject.SetActive(true);
                m_Img_Quality.LoadSpriteFromProject(imgPath);
            }
            m_Com_Item.SetData(info, false, false, false);

            // For unappraised items the memo text is replaced with a fixed "not yet appraised"
            // string, and SetLabel(0) shows the appraisal label.
            if (!isJian)
            {
                m_Obj_Type.SetActive(false);
                m_Obj_Durable.SetActive(false);
                m_Obj_Level.SetActive(false);
                m_Txt_Memo.text = "尚未鉴定";
                this.SetLabel(0);
                m_Com_ItemAttributes.collector.gameObject.SetActive(false);
                m_Txt_Status.gameObject.SetActive(false);
                m_Tran_MemoStatus.gameObject.SetActive(false);
            }
            else
            {
                // The type row is shown only for equipment and pet equipment. Durability is shown
                // for everything except pet equipment, and quality only for pet equipment.
                m_Obj_Type.SetActive(isEquip || isPetEquip);
                m_Obj_Durable.SetActive(!isPetEquip);
                m_Obj_Quality.SetActive(isPetEquip);
                m_Com_PetEquipAttr.collector.gameObject.SetActive(isPetEquip);
                m_Txt_Type.text = info.TypeName;
                if(isPetEquip)
                {
                    // Pet equipment shows its quality name from the item's own Quality, not from
                    // config.
                    m_Txt_Quality.text = Manager<ItemManager>.Instance.GetQualityName(info.Quality);
                }
                // A max durability of 0 or -1 is displayed as "1/1" rather than a literal ratio.
                if (info.MaxDurable == 0 || info.MaxDurable == -1)
                {
                    m_Txt_Durable.text = "1/1";
                }
                else
                {
                    // For example, MinDurable 80 and MaxDurable 100 show "80/100".
                    m_Txt_Durable.text = string.Format("{0}/{1}", info.MinDurable, info.MaxDurable);
                }
                // A level of 0 or less hides the level row. The pet-equipment branch below writes
                // the level text again afterwards.
                if (info.Level > 0)
                {
                    m_Obj_Level.SetActive(true);
                    m_Txt_Level.text = info.Level.ToString();
                }
                else
                {
                    m_Obj_Level.SetActive(false);
                }

                // Both descriptions are joined into one text, e.g. two memos show as two lines.
                // m_MemoIndex and the arrow scale are reset, though the arrow itself is hidden
                // just below.
                if (m_Memos.Count > 0)
                {
                    
                    var textMemo = string.Join(Environment.NewLine, m_Memos);
                    m_Txt_Memo.text = textMemo;
                    m_MemoIndex = 0;
                    m_Tran_MemoStatus.localScale = new Vector3(1, -1, 1);
                }
                // The memo button appears only when at least one description exists.
                m_Btn_Memo.gameObject.SetActive(m_Memos.Count > 0);
                m_Tran_MemoStatus.gameObject.SetActive(false);

                bool isShow = false;
                // Status text is rebuilt from the flags each time. Both flags can apply, giving
                // both phrases in sequence.
                m_Txt_Status.text = "";
                if (((PROTO_ITEM_FLAG)info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS))
                {
                    m_Txt_Status.text = "登出消失 ";
                    isShow = true;
                }
                if (((PROTO_ITEM_FLAG)info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS))
                {
                    m_Txt_Status.text += "绑定道具 ";
                    isShow = true;
                }
                m_Txt_Status.gameObject.SetActive(isShow);
                // Label 1 marks equipment, 3 pet equipment and 2 anything else, as SetLabel
                // defines.
                if (isEquip)
                {
                    this.SetLabel(1);
                    // isShow is reused to record whether any attribute row becomes visible.
                    isShow = false;
                    // totalScore, scoreList and gradeList accumulate across every scored attribute
                    // below. They are then passed together to GetEquipScoreLevel, so all attribute
                    // blocks must share them.
                    var totalScore = 0;
                    List<float> scoreList = new List<float>();
                    List<int> gradeList = new List<int>();
                    // Weights are indexed by attribute in a fixed order: 0 attack through 19 Rss.
                    // That list must hold at least 20 entries, or the indexing below throws.
                    List<int> scoreWeightList = Manager<ItemManager>.Instance.m_EquipScoreWeight;
                    // Looked up by the item's Jewelry string and type. A null result means no
                    // attribute receives gem bounds.
                    var gemInfo = Manager<ItemManager>.Instance.GetGemAttrConfig(info.Jewelry, info.Type);
                    // SetRealEquip returning true means the row is shown. Only shown rows with a
                    // real min/max spread contribute to the score, because a fixed value has
                    // nothing to appraise.
                    if (m_Com_ItemAttributes.m_Com_AttackPower.SetRealEquip(info.Equip.AttackPower, info.Modify, 0))
                    {
                        if (config != null && config.AttackMax != config.AttackMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.AttackPower;
                            singleScoreData.weight = scoreWeightList[0];
                            singleScoreData.maxValue = config.AttackMax;
                            singleScoreData.minValue = config.AttackMin;
                            // Gem bounds are added only when a gem config exists for this item's
                            // jewelry and type. Otherwise the score data keeps its defaults.
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.AttackFrom;
                                singleScoreData.gemMax = gemInfo.AttackTo;
                                singleScoreData.isPercent = gemInfo.AttackAddflg;
                            }

                            // The shared lists and the running total are passed by ref, so every
                            // scored row adds to the same totals. The bool result sets this row's
                            // perfect mark.
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_AttackPower.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_AttackPower.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    // Every block below follows the attack pattern with the next weight index:
                    // defence 1, agility 2, magic 3, recovery 4, and so on.
                    if (m_Com_ItemAttributes.m_Com_DefencePower.SetRealEquip(info.Equip.DefencePower, info.Modify, 0))
                    {
                        if (config != null && config.DefenceMax != config.DefenceMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.DefencePower;
                            singleScoreData.weight = scoreWeightList[1];
                            singleScoreData.maxValue = config.DefenceMax;
                            singleScoreData.minValue = config.DefenceMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.DefenceFrom;
                                singleScoreData.gemMax = gemInfo.DefenceTo;
                                singleScoreData.isPercent = gemInfo.DefenceAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_DefencePower.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_DefencePower.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Agility.SetRealEquip(info.Equip.Agility, info.Modify, 0))
                    {
                        if (config != null && config.AgilityMax != config.AgilityMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Agility;
                            singleScoreData.weight = scoreWeightList[2];
                            singleScoreData.maxValue = config.AgilityMax;
                            singleScoreData.minValue = config.AgilityMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.AgilityFrom;
                                singleScoreData.gemMax = gemInfo.AgilityTo;
                                singleScoreData.isPercent = gemInfo.AgilityAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Agility.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Agility.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_MagicPower.SetRealEquip(info.Equip.MagicPower, info.Modify, 0))
                    {
                        if (config != null && config.MagicMax != config.MagicMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.MagicPower;
                            singleScoreData.weight = scoreWeightList[3];
                            singleScoreData.maxValue = config.MagicMax;
                            singleScoreData.minValue = config.MagicMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.MagicFrom;
                                singleScoreData.gemMax = gemInfo.MagicTo;
                                singleScoreData.isPercent = gemInfo.MagicAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_MagicPower.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_MagicPower.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Recovery.SetRealEquip(info.Equip.Recovery, info.Modify, 0))
                    {
                        if (config != null && config.RecoveryMax != config.RecoveryMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Recovery;
                            singleScoreData.weight = scoreWeightList[4];
                            singleScoreData.maxValue = config.RecoveryMax;
                            singleScoreData.minValue = config.RecoveryMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.RecoveryFrom;
                                singleScoreData.gemMax = gemInfo.RecoveryTo;
                                singleScoreData.isPercent = gemInfo.RecoveryAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Recovery.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Recovery.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Poison.SetRealEquip(info.Equip.Poison, info.Modify, 0))
                    {
                        if (config != null && config.PoisonMax != config.PoisonMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Poison;
                            singleScoreData.weight = scoreWeightList[5];
                            singleScoreData.maxValue = config.PoisonMax;
                            singleScoreData.minValue = config.PoisonMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.PoisonFrom;
                                singleScoreData.gemMax = gemInfo.PoisonTo;
                                singleScoreData.isPercent = gemInfo.PoisonAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Poison.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Poison.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Sleep.SetRealEquip(info.Equip.Sleep, info.Modify, 0))
                    {
                        if (config != null && config.SleepMax != config.SleepMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Sleep;
                            singleScoreData.weight = scoreWeightList[6];
                            singleScoreData.maxValue = config.SleepMax;
                            singleScoreData.minValue = config.SleepMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.SleepFrom;
                                singleScoreData.gemMax = gemInfo.SleepTo;
                                singleScoreData.isPercent = gemInfo.SleepAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Sleep.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Sleep.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Stone.SetRealEquip(info.Equip.Stone, info.Modify, 0))
                    {
                        if (config != null && config.StoneMax != config.StoneMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Stone;
                            singleScoreData.weight = scoreWeightList[7];
                            singleScoreData.maxValue = config.StoneMax;
                            singleScoreData.minValue = config.StoneMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.StoneFrom;
                                singleScoreData.gemMax = gemInfo.StoneTo;
                                singleScoreData.isPercent = gemInfo.StoneAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Stone.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Stone.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Drunk.SetRealEquip(info.Equip.Drunk, info.Modify, 0))
                    {
                        if (config != null && config.DrunkMax != config.DrunkMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Drunk;
                            singleScoreData.weight = scoreWeightList[8];
                            singleScoreData.maxValue = config.DrunkMax;
                            singleScoreData.minValue = config.DrunkMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.DrunkFrom;
                                singleScoreData.gemMax = gemInfo.DrunkTo;
                                singleScoreData.isPercent = gemInfo.DrunkAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Drunk.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Drunk.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Confusion.SetRealEquip(info.Equip.Confusion, info.Modify, 0))
                    {
                        if (config != null && config.ConfusionMax != config.ConfusionMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Confusion;
                            singleScoreData.weight = scoreWeightList[9];
                            singleScoreData.maxValue = config.ConfusionMax;
                            singleScoreData.minValue = config.ConfusionMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.ConfusionFrom;
                                singleScoreData.gemMax = gemInfo.ConfusionTo;
                                singleScoreData.isPercent = gemInfo.ConfusionAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Confusion.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Confusion.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Amnesia.SetRealEquip(info.Equip.Amnesia, info.Modify, 0))
                    {
                        if (config != null && config.AmnesiaMax != config.AmnesiaMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Amnesia;
                            singleScoreData.weight = scoreWeightList[10];
                            singleScoreData.maxValue = config.AmnesiaMax;
                            singleScoreData.minValue = config.AmnesiaMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.AmnesiaFrom;
                                singleScoreData.gemMax = gemInfo.AmnesiaTo;
                                singleScoreData.isPercent = gemInfo.AmnesiaAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Amnesia.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Amnesia.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    // From critical through avoid, the values come from the Mod-prefixed fields,
                    // with weights 11 to 14.
                    if (m_Com_ItemAttributes.m_Com_Critical.SetRealEquip(info.Equip.ModCritical, info.Modify, 0))
                    {
                        if (config != null && config.CriticalMax != config.CriticalMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.ModCritical;
                            singleScoreData.weight = scoreWeightList[11];
                            singleScoreData.maxValue = config.CriticalMax;
                            singleScoreData.minValue = config.CriticalMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.CriticalFrom;
                                singleScoreData.gemMax = gemInfo.CriticalTo;
                                singleScoreData.isPercent = gemInfo.CriticalAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Critical.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Critical.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Counter.SetRealEquip(info.Equip.ModCounter, info.Modify, 0))
                    {
                        if (config != null && config.CounterMax != config.CounterMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.ModCounter;
                            singleScoreData.weight = scoreWeightList[12];
                            singleScoreData.maxValue = config.CounterMax;
                            singleScoreData.minValue = config.CounterMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.CounterFrom;
                                singleScoreData.gemMax = gemInfo.CounterTo;
                                singleScoreData.isPercent = gemInfo.CounterAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Counter.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Counter.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Hitrate.SetRealEquip(info.Equip.ModHitrate, info.Modify, 0))
                    {
                        if (config != null && config.HitrateMax != config.HitrateMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.ModHitrate;
                            singleScoreData.weight = scoreWeightList[13];
                            singleScoreData.maxValue = config.HitrateMax;
                            singleScoreData.minValue = config.HitrateMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.HitrateFrom;
                                singleScoreData.gemMax = gemInfo.HitrateTo;
                                singleScoreData.isPercent = gemInfo.HitrateAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Hitrate.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Hitrate.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Avoid.SetRealEquip(info.Equip.ModAvoid, info.Modify, 0))
                    {
                        if (config != null && config.AvoidMax != config.AvoidMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.ModAvoid;
                            singleScoreData.weight = scoreWeightList[14];
                            singleScoreData.maxValue = config.AvoidMax;
                            singleScoreData.minValue = config.AvoidMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.AvoidFrom;
                                singleScoreData.gemMax = gemInfo.AvoidTo;
                                singleScoreData.isPercent = gemInfo.AvoidAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Avoid.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Avoid.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_HP.SetRealEquip(info.Equip.Hp, info.Modify, 0))
                    {
                        if (config != null && config.HpMax != config.HpMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Hp;
                            singleScoreData.weight = scoreWeightList[15];
                            singleScoreData.maxValue = config.HpMax;
                            singleScoreData.minValue = config.HpMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.HpFrom;
                                singleScoreData.gemMax = gemInfo.HpTo;
                                singleScoreData.isPercent = gemInfo.HpAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_HP.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_HP.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    // The MP row reads Forcepoint, takes its bounds from config FpMin and FpMax,
                    // and its gem bounds from the Forcepoint fields.
                    if (m_Com_ItemAttributes.m_Com_MP.SetRealEquip(info.Equip.Forcepoint, info.Modify, 0))
                    {
                        if (config != null && config.FpMax != config.FpMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Forcepoint;
                            singleScoreData.weight = scoreWeightList[16];
                            singleScoreData.maxValue = config.FpMax;
                            singleScoreData.minValue = config.FpMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.ForcepointFrom;
                                singleScoreData.gemMax = gemInfo.ForcepointTo;
                                singleScoreData.isPercent = gemInfo.ForcepointAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_MP.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_MP.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    // The charm row reads FixCharm and takes its bounds from the config Charisma
                    // fields, while its gem bounds come from the Charm fields.
                    if (m_Com_ItemAttributes.m_Com_Charm.SetRealEquip(info.Equip.FixCharm, info.Modify, 0))
                    {
                        if (config != null && config.CharismaMax != config.CharismaMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.FixCharm;
                            singleScoreData.weight = scoreWeightList[17];
                            singleScoreData.maxValue = config.CharismaMax;
                            singleScoreData.minValue = config.CharismaMin;
                            if (gemInfo != null)
                            {
                                singleScoreData.gemMin = gemInfo.CharmFrom;
                                singleScoreData.gemMax = gemInfo.CharmTo;
                                singleScoreData.isPercent = gemInfo.CharmAddflg;
                            }
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Charm.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Charm.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    // Adm and Rss are scored without gem bounds.
                    if (m_Com_ItemAttributes.m_Com_Adm.SetRealEquip(info.Equip.Adm, info.Modify, 0))
                    {
                        if (config != null && config.AdmMax != config.AdmMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Adm;
                            singleScoreData.weight = scoreWeightList[18];
                            singleScoreData.maxValue = config.AdmMax;
                            singleScoreData.minValue = config.AdmMin;
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Adm.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Adm.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    if (m_Com_ItemAttributes.m_Com_Rss.SetRealEquip(info.Equip.Rss, info.Modify, 0))
                    {
                        if (config != null && config.RssMax != config.RssMin)
                        {
                            EquipSingleScoreData singleScoreData = new EquipSingleScoreData();
                            singleScoreData.value = info.Equip.Rss;
                            singleScoreData.weight = scoreWeightList[19];
                            singleScoreData.maxValue = config.RssMax;
                            singleScoreData.minValue = config.RssMin;
                            var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleScoreData, scoreList, gradeList, ref totalScore);
                            m_Com_ItemAttributes.m_Com_Rss.ShowPerfect(isPerfect);
                        }
                        else
                        {
                            m_Com_ItemAttributes.m_Com_Rss.ShowPerfect(false);
                        }
                        isShow = true;
                    }
                    // The attribute block is hidden when no row was shown at all.
                    m_Com_ItemAttributes.collector.gameObject.SetActive(isShow);
                    //计算鉴定缩级
                    var scoreLevel = Manager<ItemManager>.Instance.GetEquipScoreLevel(totalScore, scoreList, gradeList);
                    // The level picks the sprite by number. For example, level 3 loads
                    // "equipscore3.png" from the common icon folder.
                    m_Com_ItemAttributes.m_Img_scorelevel.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/commoniconresource/equipscore{0}.png", scoreLevel), null, true, true);
                }
                else if (isPetEquip)
                {
                    this.SetLabel(3);
                    // m_Info was set to info at the top of SetData, so this reads the same item.
                    m_Com_PetEquipAttr.SetData(new PetEquipData(m_Info.Id, m_Info.PetEquipAttr, null));
                    // Pet equipment shows its own level from PetEquipAttr, overwriting the generic
                    // level text set above. It also sets the item icon's label to "<level>级".
                    m_Txt_Level.text = info.PetEquipAttr.Level.ToString();
                    // For example, a pet equipment level of 5 gives the label "5级". The label
                    // image is then forced visible.
                    m_Com_Item.m_Txt_Label.text = string.Format("{0}级", info.PetEquipAttr.Level);
                    m_Com_Item.m_Img_Label.gameObject.SetActive(true);
                    m_Com_ItemAttributes.collector.gameObject.SetActive(false);
                }
                else
                {
                    // Plain appraised items get the item label, and the attribute block is hidden.
                    this.SetLabel(2);
                    m_Com_ItemAttributes.collector.gameObject.SetActive(false);
                }
            }
            // ExpireSec takes priority and gets a live countdown. ExpiredDate alone is shown as a
            // fixed date formatted "yyyy-MM-dd HH:mm".
            if (info.ExpiredDate > 0 || info.ExpireSec > 0)
            {
                m_Obj_TimeCountDown.SetActive(true);
                if(info.ExpireSec > 0)
                {
                    // The timer is restarted and ticked once right away, so the text is correct
                    // without waiting the first second.
                    m_Timer.ReStart();
                    // The explicit call fills the text at once. The timer then repeats it every
                    // second.
                    OnTimeCountDown();
                }
                else if (info.ExpiredDate > 0)
                {
                    // ExpiredDate is passed to TimeFormat.GetDateTime as a string and then
                    // formatted to minute precision.
                    var time = TimeFormat.GetDateTime(info.ExpiredDate.ToString()).ToString("yyyy-MM-dd HH:mm");
                    m_Txt_RemainTime.text = "到期时间：" + time;
                }
                    
            }
            else
            {
                m_Obj_TimeCountDown.SetActive(false);
            }
            // This compares against String.Empty only, so a null Jewelry also takes the visible
            // branch.
            if (info.Jewelry != String.Empty)
            {
                m_Txt_Jewelry.gameObject.SetActive(true);
                m_Txt_Jewelry.text = info.Jewelry;
            }
            else
            {
                m_Txt_Jewelry.gameObject.SetActive(false);
            }

        }
    }
    #endregion

    #region Override
    /// <summary>
    /// Every close path, including mask clicks and action buttons via base.Close, is routed here
    /// except the action handlers, which call base.Close directly and so skip the hide callback.
    /// </summary>
    public override void Close()
    { 
        // The hide callback runs before the base close.
        m_HideCallback?.Invoke();
        base.Close();
    }
    /// <summary>
    /// Runs once the eight-frame delay from Update has passed. It clears m_TimeId so OnDestroy and
    /// the next click don't kill a stale id. It closes only if no new item was shown meanwhile.
    /// </summary>
    private void OnFrameCallback()
    {
        // Kills its own finished invoke and clears the handle, so no later code acts on a stale
        // id.
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        if (m_IsHide)
        {
            m_IsHide = false;
            // Close() also invokes m_HideCallback, so on this path the hide callback fires twice.
            m_HideCallback?.Invoke();
            Close();
        }
    }
    /// <summary>
    /// Reacts only in the frame the left mouse button goes down. All three checks test the same
    /// screen point against rects through UIManager.UICamera.
    /// </summary>
    protected override void Update()
    {
        if (this.gameObject.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {
                
                // Outside clicks only dismiss the panel when no mask is shown. With a mask, the
                // mask button's own listener closes it. The close is deferred rather than
                // immediate so that a click landing on another item slot can re-target this panel
                // first.
                if (!m_itemInfoData.isOpenMask&&!RectTransformUtility.RectangleContainsScreenPoint(m_Obj_Main.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
                {
                    // The flag is set now, but acted on only in OnFrameCallback, so a
                    // SHOW_ITEMINFO event in between can cancel it.
                    m_IsHide = true;
                    if (m_TimeId != 0)
                    {
                        Timer.KillInvoke(m_TimeId);
                    }
                    // Wait eight frames before acting on the outside click. If a SHOW_ITEMINFO
                    // event arrives in between, it resets m_IsHide and OnFrameCallback then does
                    // nothing. Any earlier pending invoke is killed first so only one deferred
                    // close is ever outstanding.
                    m_TimeId = Timer.AddFrameInvoke(8, OnFrameCallback);
                }
                // Collapse the "more" drop-down when the click lands outside both the drop-down
                // and its toggle button. The toggle button is excluded so its own onClick can do
                // the toggling without this undoing it in the same frame.
                if (m_Obj_EquipMore.activeSelf)
                {
                    // Both rects are fetched on each press, so the check follows the drop-down's
                    // current layout.
                    var poolRectTrans = m_Obj_EquipMore.GetComponent<RectTransform>();
                    var btnPoolRectTrans = m_Btn_EquipMore.GetComponent<RectTransform>();
                    if (!RectTransformUtility.RectangleContainsScreenPoint(poolRectTrans, Input.mousePosition, UIManager.UICamera)
                        && !RectTransformUtility.RectangleContainsScreenPoint(btnPoolRectTrans, Input.mousePosition, UIManager.UICamera))
                    {
                        m_Obj_EquipMore.SetActive(false);
                        m_EquipMoreUp.SetActive(true);
                        m_EquipMoreDown.SetActive(false);
                    }
                }
                // Same collapse rule for the item drop-down. The arrows are reset to the closed
                // state (up shown, down hidden) to match OnClickItemMore's pairing.
                if (m_Obj_ItemMore.activeSelf)
                {
                    var poolRectTrans = m_Obj_ItemMore.GetComponent<RectTransform>();
                    var btnPoolRectTrans = m_Btn_ItemMore.GetComponent<RectTransform>();
                    if (!RectTransformUtility.RectangleContainsScreenPoint(poolRectTrans, Input.mousePosition, UIManager.UICamera)
                        && !RectTransformUtility.RectangleContainsScreenPoint(btnPoolRectTrans, Input.mousePosition, UIManager.UICamera))
                    {
                        m_Obj_ItemMore.SetActive(false);
                        m_ItemMoreUp.SetActive(true);
                        m_ItemMoreDown.SetActive(false);
                    }
                }
            }
        }
    }
    #endregion

    #region ShowTemplate
    /// <summary>
    /// Shows a config template with no inventory instance, so there are no action buttons, no
    /// appraisal and no score. An unknown id returns early and leaves the previous display
    /// untouched.
    /// </summary>
    public void ShowTemplate(int id, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, Vector2 pivot, Action _hidecallback)
    {
        // The lookup comes first, so for an unknown id neither the hide callback nor the position
        // changes.
        var config = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(id);
        if(config == null)
        {
            return;
        }
        // The click callback and m_Info are not changed here, and the item and equipment action
        // groups are hidden.
        m_HideCallback = _hidecallback;
        //1 道具使用的按钮
        m_Obj_ItemUse.SetActive(false);
        m_Obj_EquipUse.SetActive(false);
        m_Obj_Warehouse.SetActive(false);

        // Type and durability rows are always shown for templates, including non-equipment.
        m_Obj_Type.SetActive(true);
        m_Obj_Durable.SetActive(true);

        //2 设置位置
        RectTransform agent = m_Obj_Main.GetComponent<RectTransform>();
        agent.anchorMin = anchorMin;
        agent.anchorMax = anchorMax;
        agent.anchoredPosition = anchoredPosition;
        agent.pivot = pivot;
        // Types below 23 count as equipment here, which differs from the ItemManager checks used
        // for real items.
        bool isEquip = config.Type < 23;


        //3 装备共有的东西
        m_Txt_Name.text = config.Secretname;
        var imgPath = Manager<ItemManager>.Instance.GetQualityPath(config.Quality);
        if (string.IsNullOrEmpty(imgPath))
        {
            m_Img_Quality.gameObject.SetActive(false);
        }
        else
        {
            m_Img_Quality.gameObject.SetActive(true);
            m_Img_Quality.LoadSpriteFromProject(imgPath);
        }
        // The count badge is shown only for quantities above one.
        m_Com_Item.SetDataById(id, (int)m_itemInfoData.num);
        m_Com_Item.m_Obj_Num.SetActive(m_itemInfoData.num>1);
        // The type row takes its text from the item type config, and "未知" is shown when the type
        // has no entry.
        var typeInfo = Manager<ConfigManager>.Instance.GetTbItemTypeConfig().GetOrDefault(config.Type);
        if(typeInfo == null)
        {
            m_Txt_Type.text = "未知";
        }
        else
        {
            m_Txt_Type.text = typeInfo.Name;
        }
        if (config.Level > 0)
        {
            m_Obj_Level.SetActive(true);
            m_Txt_Level.text = config.Level.ToString();
        }
        else
        {
            m_Obj_Level.SetActive(false);
        }
        // The same 0 or -1 durability rule as real items applies, using config min and max.
        if (config.DurabilityMax == 0 || config.DurabilityMax == -1)
        {
            m_Txt_Durable.text = "1/1";
        }
        else
        {
            // For example, DurabilityMin 50 and DurabilityMax 100 show "50/100".
            m_Txt_Durable.text = string.Format("{0}/{1}", config.DurabilityMin, config.DurabilityMax);
        }
        // Same description rule as SetData: Exp1 then Exp2, skipping zero ids and missing or empty
        // messages, joined with line breaks.
        m_Memos.Clear();
        if (config.Exp1 != 0)
        {
            var msgConfig = Manager<ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(config.Exp1);
            if (msgConfig != null && !string.IsNullOrEmpty(msgConfig.Msg))
                m_Memos.Add(msgConfig.Msg);
        }
        if (config.Exp2 != 0)
        {
            var msgConfig = Manager<ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(config.Exp2);
            if (msgConfig != null && !string.IsNullOrEmpty(msgConfig.Msg))
                m_Memos.Add(msgConfig.Msg);
        }
        if (m_Memos.Count > 0)
        {
            var textMemo = string.Join(Environment.NewLine, m_Memos);
            m_Txt_Memo.text = textMemo;
            m_MemoIndex = 0;
            m_Tran_MemoStatus.localScale = new Vector3(1, -1, 1);
        }

        m_Btn_Memo.gameObject.SetActive(m_Memos.Count > 0);
        m_Tran_MemoStatus.gameObject.SetActive(false);

        bool isShow = false;
        m_Txt_Status.text = "";
        // Status flags come from config fields instead of item flag bits.
        if (config.Dropatlogout)
        {
            m_Txt_Status.text = "登出消失 ";
            isShow = true;
        }
        if (config.Vanishatdrop)
        {
            m_Txt_Status.text += "绑定道具 ";
            isShow = true;
        }
        m_Txt_Status.gameObject.SetActive(isShow);

        //6 装备和道具独有的设置
        m_Com_ItemAttributes.m_Img_scorelevel.gameObject.SetActive(false);
        if (!isEquip)
        {
            
            this.SetLabel(2);
            m_Com_ItemAttributes.collector.gameObject.SetActive(false);
        }
        else
        {
            this.SetLabel(1);
            isShow = false;

            // Rows show the config min to max range; any row with a value makes the block visible.
            if (m_Com_ItemAttributes.m_Com_AttackPower.SetData(config.AttackMin,config.AttackMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_DefencePower.SetData(config.DefenceMin, config.DefenceMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Agility.SetData(config.AgilityMin, config.AgilityMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_MagicPower.SetData(config.MagicMin, config.MagicMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Recovery.SetData(config.RecoveryMin, config.RecoveryMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Poison.SetData(config.PoisonMin, config.PoisonMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Sleep.SetData(config.SleepMin, config.SleepMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Stone.SetData(config.StoneMin, config.StoneMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Drunk.SetData(config.DrunkMin, config.DrunkMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Confusion.SetData(config.ConfusionMin, config.ConfusionMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Amnesia.SetData(config.AmnesiaMin, config.AmnesiaMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Critical.SetData(config.CriticalMin, config.CriticalMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Counter.SetData(config.CounterMin, config.CounterMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Hitrate.SetData(config.HitrateMin, config.HitrateMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Avoid.SetData(config.AvoidMin, config.AvoidMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_HP.SetData(config.HpMin, config.HpMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_MP.SetData(config.FpMin, config.FpMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Charm.SetData(config.CharismaMin, config.CharismaMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Adm.SetData(config.AdmMin, config.AdmMax))
            {
                isShow = true;
            }
            if (m_Com_ItemAttributes.m_Com_Rss.SetData(config.RssMin, config.RssMax))
            {
                isShow = true;
            }
            
            m_Com_ItemAttributes.collector.gameObject.SetActive(isShow);
            if(isShow)
            {
                // Left padding of 30 is set only for templates, and SetLayoutHorizontal reapplies
                // it immediately. Real items never reset it, so it persists after a template is
                // shown.
                m_AttrLayout.padding.left = 30;
                m_AttrLayout.SetLayoutHorizontal();
            }
        }
        // Templates carry no jewelry string, so that text is hidden.
        m_Txt_Jewelry.gameObject.SetActive(false);
        // Same four-slot rule as SetData, but the sources are keyed by the template id.
        if (config.Resource.Count > 0)
        {
            m_Obj_Resource.SetActive(true);
            for (int i = 0; i < m_ResourceItem.Length; i++)
            {
                if (i < config.Resource.Count)
                {
                    m_ResourceItem[i].Show(config.Resource[i], id);
                }
                else
                {
                    m_ResourceItem[i].Hide();
                }
            }
        }
        else
        {
            m_Obj_Resource.SetActive(false);
        }
    }
    /// <summary>
    /// Called by m_Timer and directly from SetData. It reads m_Info.ExpireSec as an absolute server
    /// time in seconds.
    /// </summary>
    private void OnTimeCountDown()
    {
        int currentServerTime = TimeManager.GetServerTime();
        // Seconds left equal ExpireSec minus the server time. For example, 90061 seconds shows
        // "01天01小时01分01秒". Days are padded with D2, so 100 or more days print three digits.
        int value = m_Info.ExpireSec - currentServerTime;
        if (value > 0)
        {
            TimeSpan span = TimeSpan.FromSeconds(value);
            m_Txt_RemainTime.text = "剩余时间：" + span.Days.ToString("D2") + "天" + span.Hours.ToString("D2") + "小时" + span.Minutes.ToString("D2") + "分" + span.Seconds.ToString("D2") + "秒";
        }
        else
        {
            // At or past expiry, every field shows 0 instead of a negative span.
            m_Txt_RemainTime.text = string.Format("剩余时间：{0}天{1}小时{2}分{3}秒", 0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Subscribed in OnShow. Entries with null data are skipped, and every entry whose Index equals
    /// the shown slot triggers a lock refresh.
    /// </summary>
    private void OnItemDataChanged(string uid)
    {
        // Refreshes lock state only for the slot currently shown, matched by index from SetData.
        ItemDataList itemDataList = PlayerDataHolder.GetItemDatasFromUid(uid);
        for (int i = 0; i < itemDataList.Count; i++)
        {
            ItemData itemData = itemDataList[i];
            if (itemData.data != null && itemData.data.Index == m_itemIndex)
            {
                RefreshLockState(itemData.data.Locked, m_itemIndex);
            }
        }
    }

    private void RefreshLockState(int locked, int index)
    {
    }

    /// <summary>
    /// Called last in the backpack branch. It either replaces the action layout for type 66 or sets
    /// the Use button's title for the item's type.
    /// </summary>
    private void SetItemUseBtn(Proto_ItemData data)
    {
        // Type 66 always gets the equip layout with Use and Discard, overriding what the backpack
        // branch chose.
        if (data.Type == 66)    //其它装备
        {
            m_Obj_Warehouse.gameObject.SetActive(false);
            m_Obj_ItemUse.gameObject.SetActive(false);
            m_Obj_EquipUse.gameObject.SetActive(true);
            m_Btn_EquipMore.gameObject.SetActive(false);
            m_Btn_EquipDiscard.gameObject.SetActive(true);
            m_Btn_EquipUse.gameObject.SetActive(true);
            m_Btn_Remove.gameObject.SetActive(false);
            m_Btn_Appraisal.gameObject.SetActive(false);
        }
        else if (data.Type == 57)
        {
            // For types 57 and 58, AttackPower holds a 0 or 1 toggle, which titles the button "开
            // 启" or "关 闭". Other values leave the title from the previous item.
            if (data.Equip.AttackPower == 0)
            {
                m_Btn_Use.Title.text = "开 启";
            }
            else if (data.Equip.AttackPower == 1)
            {
                m_Btn_Use.Title.text = "关 闭";
            }
        }
        else if (data.Type == 58)
        {
            if (data.Equip.AttackPower == 0)
            {
                m_Btn_Use.Title.text = "开 启";
            }
            else if (data.Equip.AttackPower == 1)
            {
                m_Btn_Use.Title.text = "关 闭";
            }
        }
        else if (data.Type == 38)
        {
            // Compound materials relabel the shared Use button "合 成". OnClickUse still sends
            // GEM_MIX for type 38.
            m_Btn_Use.Title.text = "合 成";
        }
        else
        {
            // The default title is "使 用". Only this branch hides the pet experience pool text, and
            // the other branches leave it as it was.
            m_Btn_Use.Title.text = "使 用";
            m_Txt_petExpPool.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 0 is the appraisal label, 1 equipment, 2 item and 3 pet equipment. Exactly one is shown, or
    /// none for other values.
    /// </summary>
    private void SetLabel(int type)
    {
        m_Img_LabelJD.gameObject.SetActive(type == 0);
        m_Img_LabelEquip.gameObject.SetActive(type == 1);
        m_Img_LabelItem.gameObject.SetActive(type == 2);
        m_Img_LabelPetEquip.gameObject.SetActive(type == 3);
    }
    /// <summary>
    /// Shown only when the config's BatchUse is 1. The caller receives BATCH_USE with the slot
    /// index, and the panel closes.
    /// </summary>
    private void OnClickBatchUse()
    {
        this.m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.BATCH_USE, m_Info.Index);
        base.Close();
    }
    #endregion
}
