/*
 * Shows one item's details in a prefab-backed panel and turns its button presses into a callback
 * plus a close event. InitGeneralObjects binds every widget by its fixed ReferenceCollector slot
 * and then calls OnInit, which subscribes to player item changes, creates a one-second countdown
 * timer and wires the buttons. ClearGeneralObjects undoes this through OnClear before dropping the
 * references, so SetData and the click handlers are usable only between those two calls. SetData
 * stores the item, its index and the callback, picks which action buttons are visible, rebuilds
 * the memo list from config messages, and for appraised items fills each attribute row and adds
 * every rated attribute to a running equipment score whose level picks a sprite. OnTimeCountDown,
 * OnClickMemo and the seven action handlers then work from the state SetData left behind: m_Info,
 * m_Memos and m_MemoIndex.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Details panel for one inventory item. SetData fills it, and the buttons report the chosen action
/// through the callback given to SetData.
/// </summary>
public class Com_ItemInfo : IUIGeneral
{
    /// <summary>
    /// GetResPath returns this asset path, and the order of the index lookups in InitGeneralObjects
    /// has to match the ReferenceCollector on the prefab found at this path.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/com_iteminfo.prefab";
    /// <summary>
    /// Holds the collector passed to InitGeneralObjects. It stays set until ClearGeneralObjects and
    /// is not read again by the shown code after binding.
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// The public widget fields from here through m_Btn_TakeOut are all filled in
    /// InitGeneralObjects from numbered ReferenceCollector slots and set back to null in
    /// ClearGeneralObjects. Adding a field means touching both places and the prefab.
    /// </summary>
    public UnityEngine.UI.Image m_Img_Quality;
    public UnityEngine.UI.Image m_Img_Label;
    public CustomButton m_Btn_Security;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    /// <summary>
    /// Unlike the plain widget fields, this is a wrapper object created in InitGeneralObjects that
    /// binds its own ExportUI. It must be cleared through its own ClearGeneralObjects before the
    /// field is nulled.
    /// </summary>
    public Com_Item m_Com_Item;
    public UnityEngine.GameObject m_Obj_Type;
    public TMPro.TextMeshProUGUI m_Txt_Type;
    public UnityEngine.GameObject m_Obj_Level;
    public TMPro.TextMeshProUGUI m_Txt_Level;
    public UnityEngine.GameObject m_Obj_Durable;
    public TMPro.TextMeshProUGUI m_Txt_Durable;
    public TMPro.TextMeshProUGUI m_Txt_Status;
    public TMPro.TextMeshProUGUI m_Txt_petExpPool;
    public TMPro.TextMeshProUGUI m_Txt_Jewelry;
    public UnityEngine.GameObject m_Obj_TimeCountDown;
    public TMPro.TextMeshProUGUI m_Txt_RemainTime;
    /// <summary>
    /// The attribute rows, the score-level image and the collector whose GameObject hides the whole
    /// attribute block are reached through this wrapper in SetData.
    /// </summary>
    public Com_ItemAttributes m_Com_ItemAttributes;
    public Com_ItemAttributes m_Com_Enchant;
    public UnityEngine.UI.Button m_Btn_Memo;
    public TMPro.TextMeshProUGUI m_Txt_Memo;
    public UnityEngine.RectTransform m_Tran_MemoStatus;
    public UnityEngine.GameObject m_Obj_Resource;
    /// <summary>
    /// The four source wrappers are gathered into m_ResourceItem in OnInit, and that array order
    /// decides which config Resource entry each slot shows.
    /// </summary>
    public Com_ItemSource m_Com_ItemSource1;
    public Com_ItemSource m_Com_ItemSource2;
    public Com_ItemSource m_Com_ItemSource3;
    public Com_ItemSource m_Com_ItemSource4;
    public UnityEngine.GameObject m_Obj_EquipUse;
    /// <summary>
    /// Pressing this button toggles m_Obj_EquipMore, and OnInit takes its ArrowUp and ArrowDown
    /// children from this button's transform.
    /// </summary>
    public CustomButton m_Btn_EquipMore;
    public UnityEngine.GameObject m_Obj_EquipMore;
    /// <summary>
    /// Both discard buttons, this one and m_Btn_EquipDiscard, are wired to the same OnClickDiscard
    /// handler, so they report the same DISCARD action.
    /// </summary>
    public CustomButton m_Btn_EquipDiscard2;
    public CustomButton m_Btn_Repair;
    public CustomButton m_Btn_EquipDiscard;
    public CustomButton m_Btn_EquipUse;
    public CustomButton m_Btn_Remove;
    public CustomButton m_Btn_Appraisal;
    public UnityEngine.GameObject m_Obj_Warehouse;
    public CustomButton m_Btn_Putin;
    public CustomButton m_Btn_TakeOut;
    /// <summary>
    /// Set on every SetData call and may be null. It receives the click type and the shown item's
    /// Index, and OnClear drops it so no action can be reported after clearing.
    /// </summary>
    private System.Action<ITEM_INFO_CLICK_TYPE, int> m_Callback;
    /// <summary>
    /// Created once in OnInit, restarted by SetData for items with ExpireSec, and destroyed in
    /// OnClear.
    /// </summary>
    private Timer m_Timer;
    /// <summary>
    /// Rebuilt by SetData with zero, one or two config messages. OnClickMemo toggles between them
    /// only when it holds exactly two.
    /// </summary>
    private List<string> m_Memos;
    /// <summary>
    /// The memo currently shown. SetData resets it to 0 when there is at least one memo, and
    /// OnClickMemo switches it between 0 and 1.
    /// </summary>
    private int m_MemoIndex;
    /// <summary>
    /// Built in OnInit from the four source wrappers, so it only exists after binding. Its Length
    /// of four caps how many config sources SetData can show.
    /// </summary>
    private Com_ItemSource[] m_ResourceItem;
    /// <summary>
    /// Cached in OnInit so OnClickEquipMore can flip the arrows without looking up the children on
    /// every click.
    /// </summary>
    private GameObject m_EquipMoreUp;
    private GameObject m_EquipMoreDown;
    /// <summary>
    /// The item last passed to SetData. OnTimeCountDown reads its ExpireSec, and every action
    /// handler reads its Index when the button is pressed.
    /// </summary>
    private Proto_ItemData m_Info;
    private Proto_ItemData m_CompareInfo;
    /// <summary>
    /// A copy of info.Index taken in SetData. OnItemDataChanged compares incoming entries against
    /// it.
    /// </summary>
    private int m_itemIndex;

    /// <summary>
    /// Runs at the end of InitGeneralObjects, after every widget and nested wrapper has been bound.
    /// It sets up the subscription, the timer, the memo list, the source array and all button
    /// listeners.
    /// </summary>
    void OnInit()
    {
        // Every change to player item data calls OnItemDataChanged, which then keeps only the
        // entry matching m_itemIndex.
        PlayerDataHolder.OnItemDataChanged += OnItemDataChanged;
        // Drives OnTimeCountDown once a second while an item with ExpireSec is shown. SetData
        // restarts it for such items.
        m_Timer = Timer.Create(OnTimeCountDown, 1f, 10000, false, 1f);
        // The list is created once and reused. SetData clears it instead of replacing it, so
        // SetData needs OnInit to have run and OnClear not to have run yet.
        m_Memos = new List<string>();
        // Slot i of this array shows itemCfg.Resource[i] in SetData. For example, a config with
        // two sources fills slots 0 and 1 and hides slots 2 and 3.
        m_ResourceItem = new Com_ItemSource[] { m_Com_ItemSource1, m_Com_ItemSource2, m_Com_ItemSource3, m_Com_ItemSource4 };
        // Transform.Find returns null when no child has that name. Reading .gameObject on that
        // result throws, so the button prefab must have children named ArrowUp and ArrowDown.
        m_EquipMoreUp = m_Btn_EquipMore.transform.Find("ArrowUp").gameObject;
        m_EquipMoreDown = m_Btn_EquipMore.transform.Find("ArrowDown").gameObject;
        // Only the up arrow is switched on here. The down arrow keeps its prefab state until
        // OnClickEquipMore first sets both arrows from the group's state.
        m_EquipMoreUp.SetActive(true);
        // Listeners are added, not replaced. Each call to OnInit adds one more handler to each
        // button.
        m_Btn_EquipMore.onClick.AddListener(OnClickEquipMore);
        m_Btn_EquipDiscard2.onClick.AddListener(OnClickDiscard);
        m_Btn_Repair.onClick.AddListener(OnClickRepair);
        m_Btn_EquipDiscard.onClick.AddListener(OnClickDiscard);
        m_Btn_EquipUse.onClick.AddListener(OnClickUse);
        m_Btn_Remove.onClick.AddListener(OnClickRemove);
        m_Btn_Appraisal.onClick.AddListener(OnClickAppraisal);
        m_Btn_Putin.onClick.AddListener(OnClickPutin);
        m_Btn_TakeOut.onClick.AddListener(OnClickTakeOut);
        m_Btn_Memo.onClick.AddListener(OnClickMemo);
    }

    /// <summary>
    /// Called first by ClearGeneralObjects, while m_Memos and m_Timer still point at live objects.
    /// </summary>
    void OnClear()
    {
        // Keep this paired with the subscription in OnInit. Without it the event keeps this panel
        // reachable and keeps calling OnItemDataChanged after the panel is cleared.
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChanged;
        // Clearing and then nulling the list means a later SetData or OnClickMemo on this instance
        // would fail on m_Memos until OnInit runs again.
        m_Memos.Clear();
        m_Memos = null;
        m_Callback = null;
        // Dropping m_Info lets OnTimeCountDown return early on any further tick, even before the
        // timer is destroyed below.
        m_Info = null;
        // The null-conditional call lets OnClear run even when no timer exists. Nulling the field
        // afterward keeps it from being destroyed twice.
        m_Timer?.Destroy();
        m_Timer = null;
        m_CompareInfo = null;
    }

    #region implement IUIGeneral
    /// <summary>
    /// Part of IUIGeneral. It returns the constant prefab path with no instance state involved, so
    /// it can be called before InitGeneralObjects.
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Looks up a ReferenceCollector on the given object and binds through the other overload. When
    /// the component is missing nothing is bound and OnInit never runs, so every widget field stays
    /// null.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    /// <summary>
    /// Binds each field from referenceMap by fixed index and then calls OnInit. The casts use as,
    /// so a slot holding the wrong type gives null instead of throwing here; the failure shows up
    /// later, when the field is used.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        // Each index must match the slot order in the prefab's ReferenceCollector. If the prefab's
        // list is reordered or a slot is inserted, these casts quietly yield null or the wrong
        // widget.
        m_Img_Quality =     referenceMap[0] as UnityEngine.UI.Image;
		m_Img_Label =     referenceMap[1] as UnityEngine.UI.Image;
		m_Btn_Security =     referenceMap[2] as CustomButton;
		m_Txt_Name =     referenceMap[3] as TMPro.TextMeshProUGUI;
        // Nested wrappers such as Com_Item, Com_ItemAttributes and Com_ItemSource are new objects
        // on every bind. Each receives its slot's ExportUI and binds its own children.
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(referenceMap[4] as ExportUI);
		m_Obj_Type =     referenceMap[5] as UnityEngine.GameObject;
		m_Txt_Type =     referenceMap[6] as TMPro.TextMeshProUGUI;
		m_Obj_Level =     referenceMap[7] as UnityEngine.GameObject;
		m_Txt_Level =     referenceMap[8] as TMPro.TextMeshProUGUI;
		m_Obj_Durable =     referenceMap[9] as UnityEngine.GameObject;
		m_Txt_Durable =     referenceMap[10] as TMPro.TextMeshProUGUI;
		m_Txt_Status =     referenceMap[11] as TMPro.TextMeshProUGUI;
		m_Txt_petExpPool =     referenceMap[12] as TMPro.TextMeshProUGUI;
		m_Txt_Jewelry =     referenceMap[13] as TMPro.TextMeshProUGUI;
		m_Obj_TimeCountDown =     referenceMap[14] as UnityEngine.GameObject;
		m_Txt_RemainTime =     referenceMap[15] as TMPro.TextMeshProUGUI;
        // Two separate Com_ItemAttributes wrappers are bound from slots 16 and 17. SetData only
        // writes to the first one, m_Com_ItemAttributes.
        m_Com_ItemAttributes = new Com_ItemAttributes();
        m_Com_ItemAttributes.InitGeneralObjects(referenceMap[16] as ExportUI);
        m_Com_Enchant = new Com_ItemAttributes();
        m_Com_Enchant.InitGeneralObjects(referenceMap[17] as ExportUI);
		m_Btn_Memo =     referenceMap[18] as UnityEngine.UI.Button;
		m_Txt_Memo =     referenceMap[19] as TMPro.TextMeshProUGUI;
		m_Tran_MemoStatus =     referenceMap[20] as UnityEngine.RectTransform;
		m_Obj_Resource =     referenceMap[21] as UnityEngine.GameObject;
        // Slots 22 to 25 hold the four source widgets, in the same order OnInit later uses to
        // build m_ResourceItem.
        m_Com_ItemSource1 = new Com_ItemSource();
        m_Com_ItemSource1.InitGeneralObjects(referenceMap[22] as ExportUI);
        m_Com_ItemSource2 = new Com_ItemSource();
        m_Com_ItemSource2.InitGeneralObjects(referenceMap[23] as ExportUI);
        m_Com_ItemSource3 = new Com_ItemSource();
        m_Com_ItemSource3.InitGeneralObjects(referenceMap[24] as ExportUI);
        m_Com_ItemSource4 = new Com_ItemSource();
        m_Com_ItemSource4.InitGeneralObjects(referenceMap[25] as ExportUI);
		m_Obj_EquipUse =     referenceMap[26] as UnityEngine.GameObject;
		m_Btn_EquipMore =     referenceMap[27] as CustomButton;
		m_Obj_EquipMore =     referenceMap[28] as UnityEngine.GameObject;
		m_Btn_EquipDiscard2 =     referenceMap[29] as CustomButton;
		m_Btn_Repair =     referenceMap[30] as CustomButton;
		m_Btn_EquipDiscard =     referenceMap[31] as CustomButton;
		m_Btn_EquipUse =     referenceMap[32] as CustomButton;
		m_Btn_Remove =     referenceMap[33] as CustomButton;
		m_Btn_Appraisal =     referenceMap[34] as CustomButton;
		m_Obj_Warehouse =     referenceMap[35] as UnityEngine.GameObject;
		m_Btn_Putin =     referenceMap[36] as CustomButton;
		m_Btn_TakeOut =     referenceMap[37] as CustomButton;

        // OnInit must run only after every reference above is assigned. It looks up children of
        // m_Btn_EquipMore and wires listeners on the buttons.
        OnInit();
    }


    /// <summary>
    /// Undoes InitGeneralObjects. It runs OnClear, clears each nested wrapper, and then nulls every
    /// reference so the panel keeps nothing alive.
    /// </summary>
    public void ClearGeneralObjects()
    {
        // OnClear runs before the references are nulled because it still uses m_Memos and m_Timer.
        OnClear();
        collector = null;
        m_Img_Quality = null;
		m_Img_Label = null;
		m_Btn_Security = null;
		m_Txt_Name = null;
        // Nested wrappers get ClearGeneralObjects before their field is nulled, so their own
        // references are released too. Calling this twice would throw here, because the field is
        // already null.
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
		m_Obj_Type = null;
		m_Txt_Type = null;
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
		m_Obj_EquipUse = null;
		m_Btn_EquipMore = null;
		m_Obj_EquipMore = null;
		m_Btn_EquipDiscard2 = null;
		m_Btn_Repair = null;
		m_Btn_EquipDiscard = null;
		m_Btn_EquipUse = null;
		m_Btn_Remove = null;
		m_Btn_Appraisal = null;
		m_Obj_Warehouse = null;
		m_Btn_Putin = null;
		m_Btn_TakeOut = null;
    }

    #endregion

    /// <summary>
    /// Called once a second by m_Timer and once directly from SetData, so the text is correct from
    /// the first frame the panel is shown.
    /// </summary>
    private void OnTimeCountDown()
    {
        // Only an item with ExpireSec drives the countdown text.
        if (m_Info == null || m_Info.ExpireSec <= 0)
        {
            return;
        }
        // The server clock is used so the countdown agrees with ExpireSec, which the server sets,
        // and not with the device clock.
        int serverTime = TimeManager.GetServerTime();
        // ExpireSec is an absolute server timestamp in seconds, so the remaining time is its
        // difference from the current server time. For example, 90061 seconds left becomes 01
        // days, 01 hours, 01 minutes, 01 seconds.
        int leftTime = m_Info.ExpireSec - serverTime;
        // When leftTime is exactly 0 the else branch runs, so an item that expires this second
        // already shows all zeros.
        if (leftTime > 0)
        {
            // Days uses "D2", which pads to at least two digits but does not cap the value. 100
            // days or more shows three digits.
            TimeSpan seconds = TimeSpan.FromSeconds(leftTime);
            // TimeSpan splits the seconds into components. For 3725 seconds left this gives Days
            // 0, Hours 1, Minutes 2, Seconds 5, shown as 00, 01, 02 and 05 between the fixed unit
            // texts.
            m_Txt_RemainTime.text = "剩余时间：" 
                + seconds.Days.ToString("D2") + "天" 
                + seconds.Hours.ToString("D2") + "小时" 
                + seconds.Minutes.ToString("D2") + "分" 
                + seconds.Seconds.ToString("D2") + "秒";
        }
        else
        {
            // Once expired, the text holds at all zeros instead of going negative.
            m_Txt_RemainTime.text = string.Format("剩余时间：{0}天{1}小时{2}分{3}秒", 0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Matches on the index stored by SetData, so only updates for the item currently shown reach
    /// RefreshLockState.
    /// </summary>
    private void OnItemDataChanged(string uid)
    {
        // Entries are looked up by the uid the event passes, then filtered by Index against
        // m_itemIndex. The uid is not compared with anything the panel stores.
        var items = PlayerDataHolder.GetItemDatasFromUid(uid);
        // Every entry whose data Index matches triggers a refresh, so two matching entries in one
        // update call RefreshLockState twice. Entries with null data are skipped.
        foreach (var item in items)
        {
            if (item.data != null && item.data.Index == m_itemIndex)
            {
                RefreshLockState(item.data.Locked, m_itemIndex);
            }
        }
    }

    private void RefreshLockState(int locked, int index)
    {
    }

    /// <summary>
    /// The arrow GameObjects cached in OnInit are flipped here. Without those cached fields this
    /// method would have to look up the children again.
    /// </summary>
    private void OnClickEquipMore()
    {
        // Toggles the extra-actions group. The up and down arrows always mirror the group's new
        // state: down while it is open, up while it is closed.
        m_Obj_EquipMore.SetActive(!m_Obj_EquipMore.activeSelf);
        // activeSelf is read after the toggle above, so both arrows follow the group's new state
        // and not its old one.
        m_EquipMoreDown.SetActive(m_Obj_EquipMore.activeSelf);
        m_EquipMoreUp.SetActive(!m_Obj_EquipMore.activeSelf);
    }

    private void OnClickDiscard()
    {
        // Each action handler reports the action with the current item's index, then dispatches
        // EXIT_ITEMINFO so the panel closes. The callback may be null; the exit event is sent
        // either way.
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.DISCARD, m_Info.Index);
        // The exit event carries a null argument. Handlers subscribed to EXIT_ITEMINFO on
        // ItemManager close the panel, and the callback has already run by then.
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    /// <summary>
    /// Same report-then-exit pattern as discard. Repair sits in the extra group opened by
    /// m_Btn_EquipMore, which SetData only offers for partly worn items.
    /// </summary>
    private void OnClickRepair()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.REPAIR, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    /// <summary>
    /// Reports USE for the item's Index. In the backpack case SetData shows this button only for
    /// appraised items whose Index is at or above CharacterDefine.EQUIPMENT_COUNT.
    /// </summary>
    private void OnClickUse()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.USE, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    /// <summary>
    /// Reports REMOVE. SetData shows this button in place of Use when the item's Index is below
    /// CharacterDefine.EQUIPMENT_COUNT.
    /// </summary>
    private void OnClickRemove()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.REMOVE, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    /// <summary>
    /// Reports APPRAISAL. The backpack case in SetData shows this button only while the item lacks
    /// the appraisal flag.
    /// </summary>
    private void OnClickAppraisal()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.APPRAISAL, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    /// <summary>
    /// Reports PUTIN. Only the WAREHOUSE_PUTIN panel type shows this button.
    /// </summary>
    private void OnClickPutin()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.PUTIN, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    /// <summary>
    /// Reports TAKEOUT. Only the WAREHOUSE_TAKEOUT panel type shows this button, and it hides Putin
    /// at the same time.
    /// </summary>
    private void OnClickTakeOut()
    {
        m_Callback?.Invoke(ITEM_INFO_CLICK_TYPE.TAKEOUT, m_Info.Index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    /// <summary>
    /// Cycles between the two memos SetData collected, updating the text and the marker orientation
    /// together so they stay in step.
    /// </summary>
    private void OnClickMemo()
    {
        // Toggling only works with exactly two memos. With one or none the button does nothing.
        if (m_Memos.Count == 2)
        {
            // Example: after SetData the index is 0 with marker y = -1. One click moves to index 1
            // with y = 1, and a second click returns to index 0 with y = -1.
            if (m_MemoIndex == 0)
            {
                m_MemoIndex = 1;
                // The y-scale of the status marker flips with the memo shown. Index 0 pairs with y
                // = -1 and index 1 with y = 1, matching the reset in SetData.
                m_Tran_MemoStatus.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                m_MemoIndex = 0;
                m_Tran_MemoStatus.localScale = new Vector3(1, -1, 1);
            }
            // The text is set from the list after the index changes, so it always shows the memo
            // the new index points to.
            m_Txt_Memo.text = m_Memos[m_MemoIndex];
        }
    }

    /// <summary>
    /// Fills the whole panel for one item. type picks which action buttons appear, and compareInfo
    /// supplies the values each attribute row is compared against. compareInfo is read for every
    /// attribute once the item is appraised, so it must be non-null there.
    /// </summary>
    public void SetData(Proto_ItemData info, ITEM_INFO_PANEL_TYPE type, Proto_ItemData compareInfo, Action<ITEM_INFO_CLICK_TYPE, int> _callback = null)
    {
        // m_Info and m_Callback are replaced before anything else, so clicks and timer ticks after
        // this call act on the new item even where a later branch is skipped.
        m_Info = info;
        m_Callback = _callback;
        // Kept separately so OnItemDataChanged can match incoming updates to this item.
        m_itemIndex = info.Index;
        // Appraisal state drives most branches below: the backpack buttons, the name suffix, and
        // whether the type, durability, level, status and attribute rows appear.
        bool appraisal = info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL);
        // isEquip controls whether the equip-use button group is shown in the backpack case and
        // whether the type row is shown for appraised items.
        bool isEquip = Manager<ItemManager>.Instance.IsEquip(info);
        // GetOrDefault can give null for an id with no config. The branches below fall back to the
        // plain name, hide the quality image and skip scoring in that case.
        cfg.Item.ItemConfig itemCfg = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.Id);
        // Items without UseFlag leave every widget as the previous call left it.
        if (info != null && info.UseFlag)
        {
            // A type not listed falls to default and leaves both button groups as the previous
            // SetData set them.
            switch (type)
            {
                // NONE hides both button groups, so the panel shows details with no actions.
                case ITEM_INFO_PANEL_TYPE.NONE:
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(false);
                    break;
                // The backpack case hides the warehouse group and shows the equip-use group only
                // for equips. The individual buttons inside the group are set either way.
                case ITEM_INFO_PANEL_TYPE.BACKPACK:
                    m_Obj_Warehouse.SetActive(false);
                    // Because the buttons below are set even when this group is hidden, a later
                    // SetData that shows the group finds them already correct for this item.
                    m_Obj_EquipUse.SetActive(isEquip);
                    // Unappraised items offer Appraisal and Discard only; the more, use and remove
                    // buttons are hidden.
                    m_Btn_Appraisal.gameObject.SetActive(!appraisal);
                    if (!appraisal)
                    {
                        m_Btn_EquipMore.gameObject.SetActive(false);
                        m_Btn_EquipUse.gameObject.SetActive(false);
                        m_Btn_Remove.gameObject.SetActive(false);
                        m_Btn_EquipDiscard.gameObject.SetActive(true);
                    }
                    else
                    {
                        // Example: Type 3, MaxDurable 100, MinDurable 80 gives true, so the more
                        // button is shown and the plain discard is hidden. With 100/100, or with
                        // MaxDurable 0, the result is false and the plain discard is shown.
                        bool isEnchant = false;
                        // The more button (and its extra group) appears only for item types up to
                        // 14 that have durability below its maximum. Such items get Repair through
                        // that group. Otherwise the plain discard button is shown.
                        if (info.Type <= 14 && info.MaxDurable > 0 && info.MinDurable != info.MaxDurable)
                        {
                            isEnchant = true;
                        }
                        m_Btn_EquipMore.gameObject.SetActive(isEnchant);
                        m_Btn_EquipDiscard.gameObject.SetActive(!isEnchant);
                        // The extra group always starts closed for a newly shown item.
                        m_Obj_EquipMore.SetActive(false);
                        // The flag is reused for a different test: indices below 8 show Remove
                        // instead of Use.
                        isEnchant = info.Index < CharacterDefine.EQUIPMENT_COUNT;
                        // Example: an item whose Index equals CharacterDefine.EQUIPMENT_COUNT
                        // gives false here, so Use is shown and Remove is hidden.
                        m_Btn_Remove.gameObject.SetActive(isEnchant);
                        m_Btn_EquipUse.gameObject.SetActive(!isEnchant);
                    }
                    RefreshLockState(info.Locked, info.Index);
                    break;
                // The two warehouse cases hide the equip-use group and show exactly one of Putin
                // or TakeOut, so only one warehouse action is ever offered.
                case ITEM_INFO_PANEL_TYPE.WAREHOUSE_PUTIN:
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(true);
                    m_Btn_Putin.gameObject.SetActive(true);
                    m_Btn_TakeOut.gameObject.SetActive(false);
                    break;
                case ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT:
                    m_Obj_EquipUse.SetActive(false);
                    m_Obj_Warehouse.SetActive(true);
                    m_Btn_Putin.gameObject.SetActive(false);
                    m_Btn_TakeOut.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
            // Memos are rebuilt on every call. Exp1 is added before Exp2, so the Exp1 message is
            // the one shown first. A zero id, a missing message or an empty text adds nothing.
            m_Memos.Clear();
            // With no config entry, only the name is set. The memo list stays empty and the
            // resource group keeps the visibility left by the previous call.
            if (itemCfg != null)
            {
                // The config label is appended to the name only for unappraised items.
                if (!appraisal && !string.IsNullOrEmpty(itemCfg.Label))
                {
                    // Example: an unappraised item named Blade with config label Rare shows
                    // Blade(Rare). Once appraised, or when the label is empty, the name alone is
                    // shown.
                    m_Txt_Name.text = $"{info.Name}({itemCfg.Label})";
                }
                else
                {
                    m_Txt_Name.text = info.Name;
                }
                if (itemCfg.Exp1 != 0)
                {
                    // Exp1 and Exp2 are message ids looked up in the message config table. Each
                    // one that resolves to non-empty text adds one entry, so the list ends with
                    // zero, one or two memos.
                    var msgCfg = Manager<cfg.ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(itemCfg.Exp1);
                    if (msgCfg != null)
                    {
                        if (!string.IsNullOrEmpty(msgCfg.Msg))
                        {
                            m_Memos.Add(msgCfg.Msg);
                        }
                    }
                }
                if (itemCfg.Exp2 != 0)
                {
                    var msgCfg = Manager<cfg.ConfigManager>.Instance.GetTbMsgConfig().GetOrDefault(itemCfg.Exp2);
                    if (msgCfg != null)
                    {
                        if (!string.IsNullOrEmpty(msgCfg.Msg))
                        {
                            m_Memos.Add(msgCfg.Msg);
                        }
                    }
                }
                // At most four source slots exist. Config entries past the fourth are not shown,
                // and unused slots are hidden.
                if (itemCfg.Resource.Count > 0)
                {
                    m_Obj_Resource.SetActive(true);
                    // Example: with three config sources, slots 0 to 2 call Show with the source
                    // entry and the item id, and slot 3 calls Hide.
                    for (int i = 0; i < m_ResourceItem.Length; i++)
                    {
                        if (i < itemCfg.Resource.Count)
                        {
                            m_ResourceItem[i].Show(itemCfg.Resource[i], info.Id);
                        }
                        else
                        {
                            m_ResourceItem[i].Hide();
                        }
                    }
                }
                else
                {
                    // No sources at all hides the whole resource group, so none of the slots needs
                    // to be hidden one by one.
                    m_Obj_Resource.SetActive(false);
                }
            }
            else
            {
                m_Txt_Name.text = info.Name;
            }
            // The quality image is hidden when there is no config or GetQualityPath returns an
            // empty or null path. Otherwise its sprite is loaded from that path.
            var path = itemCfg != null ? Manager<ItemManager>.Instance.GetQualityPath(itemCfg.Quality) : null;
            if (string.IsNullOrEmpty(path))
            {
                m_Img_Quality.gameObject.SetActive(false);
            }
            else
            {
                m_Img_Quality.gameObject.SetActive(true);
                m_Img_Quality.LoadSpriteFromProject(path);
            }
            // The item icon gets the item whatever its appraisal state, so the icon is always
            // refreshed even for unappraised items.
            m_Com_Item.SetData(info);
            // Unappraised items hide type, durability, level, status and attributes, and show a
            // fixed memo text instead of config memos.
            if (!appraisal)
            {
                m_Obj_Type.SetActive(false);
                m_Obj_Durable.SetActive(false);
                m_Obj_Level.SetActive(false);
                // The memo text is a fixed string here, and the config memos collected above are
                // not placed in the text in this branch.
                m_Txt_Memo.text = "尚未鉴定";
                // Two different label sprites are used. This one marks an unappraised item, and
                // the appraised branch loads the other with extra load arguments.
                m_Img_Label.LoadSpriteFromProject("assets/res/art/ui/atlastex/bagresource/tag_wjd.png");
                // The attribute block is hidden through its collector's GameObject, the same
                // object the appraised branch later shows or hides by hasStatus.
                m_Com_ItemAttributes.collector.gameObject.SetActive(false);
                m_Txt_Status.gameObject.SetActive(false);
                m_Tran_MemoStatus.gameObject.SetActive(false);
            }
            else
            {
                // The type row follows isEquip, while the durability row is always shown for
                // appraised items.
                m_Obj_Type.SetActive(isEquip);
                m_Obj_Durable.SetActive(true);
                m_Txt_Type.text = info.TypeName;
                // A MaxDurable of 0 or -1 is displayed as 1/1 instead of the raw numbers.
                if (info.MaxDurable == 0 || info.MaxDurable == -1)
                {
                    m_Txt_Durable.text = $"1/1";

                }
                else
                {
                    // Example: MinDurable 80 and MaxDurable 100 show 80/100. Any MaxDurable other
                    // than 0 or -1 prints both raw values as they are.
                    m_Txt_Durable.text = $"{info.MinDurable}/{info.MaxDurable}";
                }
                // Level 0 or below hides the level row.
                if (info.Level > 0)
                {
                    m_Obj_Level.SetActive(true);
                    // The level row is shown only together with its value, so a row hidden for an
                    // earlier item is switched back on here when needed.
                    m_Txt_Level.text = info.Level.ToString();
                }
                else
                {
                    m_Obj_Level.SetActive(false);
                }
                // Always start on the first memo, with the marker flipped to the index-0
                // orientation used by OnClickMemo.
                if (m_Memos.Count > 0)
                {
                    m_Txt_Memo.text = m_Memos[0];
                    m_MemoIndex = 0;
                    m_Tran_MemoStatus.localScale = new Vector3(1, -1, 1);
                }
                // The memo button is shown when there is at least one memo. With exactly one memo
                // it appears but OnClickMemo does nothing.
                m_Btn_Memo.gameObject.SetActive(m_Memos.Count > 0);
                // The toggle marker appears only when there are two memos to switch between.
                m_Tran_MemoStatus.gameObject.SetActive(m_Memos.Count == 2);
                bool hasStatus = false;
                // The status text is reset first because the second flag appends with +=. Both
                // tags can appear together.
                m_Txt_Status.text = "";
                if (info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS))
                {
                    // Plain assignment, not +=, so this tag starts the text. The trailing space
                    // separates it from the second tag when both flags are set.
                    m_Txt_Status.text = "登出消失 ";
                    hasStatus = true;
                }
                if (info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS))
                {
                    m_Txt_Status.text += "绑定道具 ";
                    hasStatus = true;
                }
                // The status row is shown only when at least one of the two flags added text.
                m_Txt_Status.gameObject.SetActive(hasStatus);
                // The appraised label sprite is loaded with extra arguments, unlike the
                // unappraised label above.
                m_Img_Label.LoadSpriteFromProject("assets/res/art/ui/atlastex/bagresource/tag_zb.png", null, true, true);
                // 装备属性
                hasStatus = false;
                // epScore, fitList and diffList accumulate across every scored attribute below.
                // GetEquipScoreLevel reads them all at the end.
                int epScore = 0;
                // These lists start empty for each SetData call and only grow through
                // CaculateEquipSingleScore, so scores from an earlier item never carry over.
                List<float> fitList = new List<float>();
                List<int> diffList = new List<int>();
                // Weights are indexed 0 to 19 in the fixed attribute order used below, from attack
                // through Rss. The list must hold at least 20 entries, in that order.
                List<int> weightList = Manager<ItemManager>.Instance.m_EquipScoreWeight;
                // The gem config is looked up once from the item's Jewelry and Type and shared by
                // every attribute below. When it is null, every attribute is scored on its base
                // range alone.
                cfg.Item.ItemMaterialConfig gemAttrConfig = Manager<ItemManager>.Instance.GetGemAttrConfig(info.Jewelry, info.Type);
                // SetRealEquip's result decides whether this attribute counts. Only then is it
                // scored and marked as shown.
                if (m_Com_ItemAttributes.m_Com_AttackPower.SetRealEquip(info.Equip.AttackPower, info.Modify, compareInfo.Equip.AttackPower))
                {
                    // When the config min and max are equal there is no range to rate against. The
                    // attribute is left out of the score and never marked perfect.
                    if (itemCfg != null && itemCfg.AttackMax != itemCfg.AttackMin)
                    {
                        // Each score entry pairs the item's actual value with its weight slot and
                        // its config min and max. The gem fields stay unset unless gemAttrConfig
                        // is found.
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.AttackPower,
                            weight = weightList[0],
                            maxValue = itemCfg.AttackMax,
                            minValue = itemCfg.AttackMin,
                        };
                        // The gem ranges and percent flag are added only when the item's jewelry
                        // and type resolve to a gem config. Otherwise the score uses the base
                        // range alone.
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.AttackFrom;
                            data.gemMax = gemAttrConfig.AttackTo;
                            data.isPercent = gemAttrConfig.AttackAddflg;
                        }
                        // CaculateEquipSingleScore adds to epScore through ref and appends to
                        // fitList and diffList. Its bool result decides whether the row shows the
                        // perfect mark.
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_AttackPower.ShowPerfect(perfect);
                    }
                    else
                    {
                        // The row is still shown, since SetRealEquip returned true, but without
                        // the perfect mark and without adding to the score.
                        m_Com_ItemAttributes.m_Com_AttackPower.ShowPerfect(false);
                    }
                    // hasStatus is set whenever the row is shown, scored or not, so an attribute
                    // with a fixed range still keeps the attribute block visible.
                    hasStatus = true;
                }
                // Defence follows the attack pattern, using weight slot 1, the Defence config
                // range and the Defence gem fields.
                if (m_Com_ItemAttributes.m_Com_DefencePower.SetRealEquip(info.Equip.DefencePower, info.Modify, compareInfo.Equip.DefencePower))
                {
                    if (itemCfg != null && itemCfg.DefenceMax != itemCfg.DefenceMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.DefencePower,
                            weight = weightList[1],
                            maxValue = itemCfg.DefenceMax,
                            minValue = itemCfg.DefenceMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.DefenceFrom;
                            data.gemMax = gemAttrConfig.DefenceTo;
                            data.isPercent = gemAttrConfig.DefenceAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_DefencePower.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_DefencePower.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Agility uses weight slot 2 with the Agility config range and gem fields.
                if (m_Com_ItemAttributes.m_Com_Agility.SetRealEquip(info.Equip.Agility, info.Modify, compareInfo.Equip.Agility))
                {
                    if (itemCfg != null && itemCfg.AgilityMax != itemCfg.AgilityMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Agility,
                            weight = weightList[2],
                            maxValue = itemCfg.AgilityMax,
                            minValue = itemCfg.AgilityMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.AgilityFrom;
                            data.gemMax = gemAttrConfig.AgilityTo;
                            data.isPercent = gemAttrConfig.AgilityAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Agility.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Agility.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Magic uses weight slot 3. The item value is MagicPower, while the config and gem
                // fields are named Magic.
                if (m_Com_ItemAttributes.m_Com_MagicPower.SetRealEquip(info.Equip.MagicPower, info.Modify, compareInfo.Equip.MagicPower))
                {
                    if (itemCfg != null && itemCfg.MagicMax != itemCfg.MagicMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.MagicPower,
                            weight = weightList[3],
                            maxValue = itemCfg.MagicMax,
                            minValue = itemCfg.MagicMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.MagicFrom;
                            data.gemMax = gemAttrConfig.MagicTo;
                            data.isPercent = gemAttrConfig.MagicAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_MagicPower.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_MagicPower.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Recovery uses weight slot 4 with the Recovery range and gem fields.
                if (m_Com_ItemAttributes.m_Com_Recovery.SetRealEquip(info.Equip.Recovery, info.Modify, compareInfo.Equip.Recovery))
                {
                    if (itemCfg != null && itemCfg.RecoveryMax != itemCfg.RecoveryMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Recovery,
                            weight = weightList[4],
                            maxValue = itemCfg.RecoveryMax,
                            minValue = itemCfg.RecoveryMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.RecoveryFrom;
                            data.gemMax = gemAttrConfig.RecoveryTo;
                            data.isPercent = gemAttrConfig.RecoveryAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Recovery.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Recovery.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Poison uses weight slot 5, the first of the status attributes, which keep the
                // same pattern through Amnesia.
                if (m_Com_ItemAttributes.m_Com_Poison.SetRealEquip(info.Equip.Poison, info.Modify, compareInfo.Equip.Poison))
                {
                    if (itemCfg != null && itemCfg.PoisonMax != itemCfg.PoisonMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Poison,
                            weight = weightList[5],
                            maxValue = itemCfg.PoisonMax,
                            minValue = itemCfg.PoisonMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.PoisonFrom;
                            data.gemMax = gemAttrConfig.PoisonTo;
                            data.isPercent = gemAttrConfig.PoisonAddflg;
                        }
                        
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Poison.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Poison.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Sleep uses weight slot 6 with the Sleep range and gem fields.
                if (m_Com_ItemAttributes.m_Com_Sleep.SetRealEquip(info.Equip.Sleep, info.Modify, compareInfo.Equip.Sleep))
                {
                    if (itemCfg != null && itemCfg.SleepMax != itemCfg.SleepMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Sleep,
                            weight = weightList[6],
                            maxValue = itemCfg.SleepMax,
                            minValue = itemCfg.SleepMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.SleepFrom;
                            data.gemMax = gemAttrConfig.SleepTo;
                            data.isPercent = gemAttrConfig.SleepAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Sleep.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Sleep.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Stone uses weight slot 7 with the Stone range and gem fields.
                if (m_Com_ItemAttributes.m_Com_Stone.SetRealEquip(info.Equip.Stone, info.Modify, compareInfo.Equip.Stone))
                {
                    if (itemCfg != null && itemCfg.StoneMax != itemCfg.StoneMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Stone,
                            weight = weightList[7],
                            maxValue = itemCfg.StoneMax,
                            minValue = itemCfg.StoneMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.StoneFrom;
                            data.gemMax = gemAttrConfig.StoneTo;
                            data.isPercent = gemAttrConfig.StoneAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Stone.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Stone.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Drunk uses weight slot 8 with the Drunk range and gem fields.
                if (m_Com_ItemAttributes.m_Com_Drunk.SetRealEquip(info.Equip.Drunk, info.Modify, compareInfo.Equip.Drunk))
                {
                    if (itemCfg != null && itemCfg.DrunkMax != itemCfg.DrunkMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Drunk,
                            weight = weightList[8],
                            maxValue = itemCfg.DrunkMax,
                            minValue = itemCfg.DrunkMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.DrunkFrom;
                            data.gemMax = gemAttrConfig.DrunkTo;
                            data.isPercent = gemAttrConfig.DrunkAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Drunk.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Drunk.ShowPerfect(false);
                    }

                    hasStatus = true;
                }
                // Confusion uses weight slot 9 with the Confusion range and gem fields.
                if (m_Com_ItemAttributes.m_Com_Confusion.SetRealEquip(info.Equip.Confusion, info.Modify, compareInfo.Equip.Confusion))
                {
                    if (itemCfg != null && itemCfg.ConfusionMax != itemCfg.ConfusionMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Confusion,
                            weight = weightList[9],
                            maxValue = itemCfg.ConfusionMax,
                            minValue = itemCfg.ConfusionMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.ConfusionFrom;
                            data.gemMax = gemAttrConfig.ConfusionTo;
                            data.isPercent = gemAttrConfig.ConfusionAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Confusion.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Confusion.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Amnesia uses weight slot 10 with the Amnesia range and gem fields.
                if (m_Com_ItemAttributes.m_Com_Amnesia.SetRealEquip(info.Equip.Amnesia, info.Modify, compareInfo.Equip.Amnesia))
                {
                    if (itemCfg != null && itemCfg.AmnesiaMax != itemCfg.AmnesiaMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Amnesia,
                            weight = weightList[10],
                            maxValue = itemCfg.AmnesiaMax,
                            minValue = itemCfg.AmnesiaMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.AmnesiaFrom;
                            data.gemMax = gemAttrConfig.AmnesiaTo;
                            data.isPercent = gemAttrConfig.AmnesiaAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Amnesia.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Amnesia.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Critical reads ModCritical from the item but the Critical range and gem fields
                // from config. Weight slot 11.
                if (m_Com_ItemAttributes.m_Com_Critical.SetRealEquip(info.Equip.ModCritical, info.Modify, compareInfo.Equip.ModCritical))
                {
                    if (itemCfg != null && itemCfg.CriticalMax != itemCfg.CriticalMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.ModCritical,
                            weight = weightList[11],
                            maxValue = itemCfg.CriticalMax,
                            minValue = itemCfg.CriticalMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.CriticalFrom;
                            data.gemMax = gemAttrConfig.CriticalTo;
                            data.isPercent = gemAttrConfig.CriticalAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Critical.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Critical.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Counter reads ModCounter and pairs it with the Counter config and gem fields.
                // Weight slot 12.
                if (m_Com_ItemAttributes.m_Com_Counter.SetRealEquip(info.Equip.ModCounter, info.Modify, compareInfo.Equip.ModCounter))
                {
                    if (itemCfg != null && itemCfg.CounterMax != itemCfg.CounterMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.ModCounter,
                            weight = weightList[12],
                            maxValue = itemCfg.CounterMax,
                            minValue = itemCfg.CounterMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.CounterFrom;
                            data.gemMax = gemAttrConfig.CounterTo;
                            data.isPercent = gemAttrConfig.CounterAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Counter.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Counter.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Hit rate reads ModHitrate and pairs it with the Hitrate config and gem fields.
                // Weight slot 13.
                if (m_Com_ItemAttributes.m_Com_Hitrate.SetRealEquip(info.Equip.ModHitrate, info.Modify, compareInfo.Equip.ModHitrate))
                {
                    if (itemCfg != null && itemCfg.HitrateMax != itemCfg.HitrateMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.ModHitrate,
                            weight = weightList[13],
                            maxValue = itemCfg.HitrateMax,
                            minValue = itemCfg.HitrateMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.HitrateFrom;
                            data.gemMax = gemAttrConfig.HitrateTo;
                            data.isPercent = gemAttrConfig.HitrateAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Hitrate.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Hitrate.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Avoid reads ModAvoid and pairs it with the Avoid config and gem fields. Weight
                // slot 14.
                if (m_Com_ItemAttributes.m_Com_Avoid.SetRealEquip(info.Equip.ModAvoid, info.Modify, compareInfo.Equip.ModAvoid))
                {
                    if (itemCfg != null && itemCfg.AvoidMax != itemCfg.AvoidMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.ModAvoid,
                            weight = weightList[14],
                            maxValue = itemCfg.AvoidMax,
                            minValue = itemCfg.AvoidMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.AvoidFrom;
                            data.gemMax = gemAttrConfig.AvoidTo;
                            data.isPercent = gemAttrConfig.AvoidAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Avoid.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Avoid.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // HP reads Hp and uses the HpMax and HpMin range with the Hp gem fields. Weight
                // slot 15.
                if (m_Com_ItemAttributes.m_Com_HP.SetRealEquip(info.Equip.Hp, info.Modify, compareInfo.Equip.Hp))
                {
                    if (itemCfg != null && itemCfg.HpMax != itemCfg.HpMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Hp,
                            weight = weightList[15],
                            maxValue = itemCfg.HpMax,
                            minValue = itemCfg.HpMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.HpFrom;
                            data.gemMax = gemAttrConfig.HpTo;
                            data.isPercent = gemAttrConfig.HpAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_HP.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_HP.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // The MP row reads Forcepoint and pairs it with config FpMax and FpMin and the
                // Forcepoint gem fields. Weight slot 16.
                if (m_Com_ItemAttributes.m_Com_MP.SetRealEquip(info.Equip.Forcepoint, info.Modify, compareInfo.Equip.Forcepoint))
                {
                    if (itemCfg != null && itemCfg.FpMax != itemCfg.FpMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Forcepoint,
                            weight = weightList[16],
                            maxValue = itemCfg.FpMax,
                            minValue = itemCfg.FpMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.ForcepointFrom;
                            data.gemMax = gemAttrConfig.ForcepointTo;
                            data.isPercent = gemAttrConfig.ForcepointAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_MP.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_MP.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // The charm row reads FixCharm, takes its range from the Charisma config fields
                // and its gem values from the Charm fields. Weight slot 17.
                if (m_Com_ItemAttributes.m_Com_Charm.SetRealEquip(info.Equip.FixCharm, info.Modify, compareInfo.Equip.FixCharm))
                {
                    if (itemCfg != null && itemCfg.CharismaMax != itemCfg.CharismaMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.FixCharm,
                            weight = weightList[17],
                            maxValue = itemCfg.CharismaMax,
                            minValue = itemCfg.CharismaMin,
                        };
                        if (gemAttrConfig != null)
                        {
                            data.gemMin = gemAttrConfig.CharmFrom;
                            data.gemMax = gemAttrConfig.CharmTo;
                            data.isPercent = gemAttrConfig.CharmAddflg;
                        }
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Charm.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Charm.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Adm uses weight slot 18 with the Adm config range.
                if (m_Com_ItemAttributes.m_Com_Adm.SetRealEquip(info.Equip.Adm, info.Modify, compareInfo.Equip.Adm))
                {
                    if (itemCfg != null && itemCfg.AdmMax != itemCfg.AdmMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Adm,
                            weight = weightList[18],
                            maxValue = itemCfg.AdmMax,
                            minValue = itemCfg.AdmMin,
                        };
                        // Adm, like Rss below, is scored on its base range only; no gem values are
                        // set.
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Adm.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Adm.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // Rss is the last attribute and uses weight slot 19, the highest index read from
                // weightList.
                if (m_Com_ItemAttributes.m_Com_Rss.SetRealEquip(info.Equip.Rss, info.Modify, compareInfo.Equip.Rss))
                {
                    if (itemCfg != null && itemCfg.RssMax != itemCfg.RssMin)
                    {
                        var data = new EquipSingleScoreData
                        {
                            value = info.Equip.Rss,
                            weight = weightList[19],
                            maxValue = itemCfg.RssMax,
                            minValue = itemCfg.RssMin,
                        };
                        bool perfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(data, fitList, diffList, ref epScore);
                        m_Com_ItemAttributes.m_Com_Rss.ShowPerfect(perfect);
                    }
                    else
                    {
                        m_Com_ItemAttributes.m_Com_Rss.ShowPerfect(false);
                    }
                    hasStatus = true;
                }
                // The attribute block is hidden when no attribute row was shown.
                m_Com_ItemAttributes.collector.gameObject.SetActive(hasStatus);
                // 装备评分看齐度
                int epLevel = Manager<ItemManager>.Instance.GetEquipScoreLevel(epScore, fitList, diffList);
                // The level from the accumulated score picks the sprite equipscore{level}, so
                // every level returned needs a matching image.
                m_Com_ItemAttributes.m_Img_scorelevel.LoadSpriteFromProject($"assets/res/art/ui/atlastex/commoniconresource/equipscore{epLevel}.png", null, true, true);
            }
            // The countdown row is shown when either expiry field is positive. When neither is, it
            // is hidden and the remaining-time text is left as it was.
            if (info.ExpiredDate > 0 || info.ExpireSec > 0)
            {
                m_Obj_TimeCountDown.SetActive(true);
                // ExpireSec takes priority. It gets a live countdown, while ExpiredDate alone gets
                // a fixed date.
                if (info.ExpireSec > 0)
                {
                    // The timer is only restarted here, never stopped for items without ExpireSec.
                    // For those items OnTimeCountDown returns early, so the text is not
                    // overwritten.
                    m_Timer.ReStart();
                    // Called once directly so the text is filled at once instead of after the
                    // first timer tick.
                    OnTimeCountDown();
                }
                else if (info.ExpiredDate > 0)
                {
                    // ExpiredDate is converted to a string for TimeFormat.GetDateTime and then
                    // formatted as year-month-day hour:minute, with no seconds and no live
                    // updates.
                    string date = TimeFormat.GetDateTime(info.ExpiredDate.ToString()).ToString("yyyy-MM-dd HH:mm");
                    m_Txt_RemainTime.text = "到期时间：" + date;
                }
            }
            else
            {
                // Hiding the row is all that happens here. A timer restarted for an earlier item
                // keeps ticking, but its early return leaves the hidden text alone.
                m_Obj_TimeCountDown.SetActive(false);
            }
            // Compared with string.Empty only, so the jewelry line is hidden just for an empty
            // string.
            if (info.Jewelry != string.Empty)
            {
                // The jewelry line shows info.Jewelry exactly as received, with no lookup or
                // formatting.
                m_Txt_Jewelry.gameObject.SetActive(true);
                m_Txt_Jewelry.text = info.Jewelry;
            }
            else
            {
                m_Txt_Jewelry.gameObject.SetActive(false);
            }
        }
    }
}
