/*
 * Fills one shop-item detail component and tracks the quantity to buy. InitGeneralObjects binds
 * the widgets by position from a ReferenceCollector, then OnInit creates 22 reusable attribute
 * rows plus a description text and wires the quantity controls. Callers then pick one SetData
 * variant (an owned item, a limited shop entry, an item id, or an exchange award). That variant
 * sets maxNum and the callback that every quantity handler reports to. ClearGeneralObjects
 * releases everything, and it needs AttrDict to still exist when OnClear runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Com_ItemInfoInStore : IUIGeneral
{
    /// <summary>
    /// Prefab address handed out by GetResPath; the prefab's ReferenceCollector must list its
    /// objects in the order that InitGeneralObjects reads them.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_iteminfoinstore.prefab";
    public ReferenceCollector collector;
    public UnityEngine.GameObject m_Obj_core;
	public CustomText m_UTxt_Rate;
	public Com_Item m_Com_Item;
	public TMPro.TextMeshProUGUI m_Txt_itemName;
	public UnityEngine.UI.Image m_Img_ScoreLevel;
	public TMPro.TextMeshProUGUI m_Txt_limitBuyText;
	public UnityEngine.UI.ScrollRect m_URollv_itemInfo;
	public TMPro.TextMeshProUGUI m_Txt_dropJewelry;
	public TMPro.TextMeshProUGUI m_Txt_dropDescrib;
	public Com_AttrInStore m_Com_AttrInStore;
	public TMPro.TextMeshProUGUI m_Txt_discribtion;
	public UnityEngine.GameObject m_Obj_CommonItem;
	public UnityEngine.UI.Button m_Btn_BuyNum;
	public TMPro.TextMeshProUGUI m_Txt_buyNum;
	public TMPro.TMP_InputField m_ITxt_buyNum;
	public CustomButton m_Btn_Max;
	public CustomButton m_Btn_cut;
	public CustomButton m_Btn_add;
	public UnityEngine.GameObject m_Obj_PetChip;
	public Com_Money m_Com_Money;

    /// <summary>
    /// Attribute rows keyed 0 to 21: keys 0 to 19 hold the equipment stats in a fixed order shared
    /// by both stat-filling methods, key 20 holds the level row and key 21 the durability row.
    /// </summary>
    private Dictionary<Int32, Com_AttrInStore> AttrDict;
    /// <summary>
    /// Clone of m_Txt_discribtion placed inside the scroll content. Every SetData variant writes
    /// the description here instead of into the prefab's own text.
    /// </summary>
    private TMPro.TextMeshProUGUI discribtion;

    /// <summary>
    /// Callback set by each SetData variant. Every quantity handler passes the resulting quantity
    /// to it, after checking it is not null.
    /// </summary>
    private Action<Int32> action;
    /// <summary>
    /// Step used by the add and cut handlers; both set it to 1 before using it.
    /// </summary>
    private Int32 speedNum;
    /// <summary>
    /// Upper bound for the quantity. SetData variants compute it (a 0 limit becomes 1 for items and
    /// currencies, 999 for exchange), and the MaxNum setter can overwrite it.
    /// </summary>
    private Int32 maxNum;
    /// <summary>
    /// Chooses which widget holds the quantity: true reads and writes the input field
    /// m_ITxt_buyNum, false uses the keypad-driven text m_Txt_buyNum.
    /// </summary>
    private bool isPc;

    /// <summary>
    /// Filled only by the rideCard branch of the shop SetData, with the price item's config and
    /// count, for callers to read afterwards.
    /// </summary>
    public cfg.Item.ItemConfig m_ItemData;
    public Int32 m_ItemNum;

    /// <summary>
    /// Builds the pooled rows and wires input once per InitGeneralObjects call, so a second call on
    /// the same instance would add the listeners a second time.
    /// </summary>
    private void OnInit()
    {
        AttrDict = new Dictionary<Int32, Com_AttrInStore>();

        // 22 rows cover the 20 stat slots plus the level and durability slots, matching the
        // highest key 21 used in SetData.
        for (var i = 0; i < 22; i++)
        {
            if (AttrDict.ContainsKey(i))
            {
                continue;
            }

            var attr = new Com_AttrInStore();
            // Each row is a copy of the prefab's template row, parented under the scroll view's
            // content, so rows are added in key order.
            var obj = GameObject.Instantiate(m_Com_AttrInStore.collector.gameObject, m_URollv_itemInfo.content);
            attr.InitGeneralObjects(obj);
            AttrDict.Add(i, attr);
        }

        // Cloned after the 22 rows, so it becomes the last child of the content and sits after
        // every attribute row in sibling order.
        discribtion = GameObject.Instantiate(m_Txt_discribtion, m_URollv_itemInfo.content);
        discribtion.gameObject.SetActive(true);

        // Tap and long press both run the same step handler, so a held button goes through the
        // same clamping as single taps.
        m_Btn_cut.onClick.AddListener(ClickCut);
        m_Btn_cut.SetLongPressListener(btn => { ClickCut(); }, 9999, 0.02f);
        m_Btn_add.onClick.AddListener(ClickAdd);
        m_Btn_add.SetLongPressListener(btn => { ClickAdd(); }, 9999, 0.02f);
        m_Btn_Max.onClick.AddListener(ClickMax);

        // Opens the shared small keypad wired to the keypad handlers below. Those handlers only
        // touch m_Txt_buyNum.
        m_Btn_BuyNum.onClick.AddListener(() => { UIManager.GetUIPanel<SmallKeybordPanel>().Open(OnClickNum, OnClickMax, OnClickDel, OnCloseKeyBord, new Vector2(383, 29)); });
        // Hides the keypad button and shows the editable field, and sets isPc to match, so the
        // click handlers and SetData write into m_ITxt_buyNum.
        m_Btn_BuyNum.gameObject.SetActive(false);
        m_ITxt_buyNum.gameObject.SetActive(true);
        isPc = true;
        // Live edits are capped at maxNum while typing, and the end-of-edit handler raises values
        // below 1 to 1.
        m_ITxt_buyNum.onValueChanged.AddListener(OnInputNum);
        m_ITxt_buyNum.onEndEdit.AddListener(OnInputNumEnd);
    }

    /// <summary>
    /// Releases every pooled row, then drops the dictionary and the stored item config. It runs
    /// from ClearGeneralObjects before the widget fields are nulled.
    /// </summary>
    private void OnClear()
    {
        foreach (var data in AttrDict)
        {
            data.Value.ClearGeneralObjects();
        }

        // After this the SetData variants cannot be used until InitGeneralObjects runs again,
        // because they all index AttrDict.
        AttrDict = null;
        m_ItemData = null;
    }

    public String GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Convenience overload: if the object carries no ReferenceCollector, nothing is bound and
    /// OnInit does not run.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            InitGeneralObjects(tempCollector);
        }
    }

    /// <summary>
    /// Binds fields by fixed index into ReferenceMap (0 to 19). Reordering the prefab's collector
    /// list shifts every field after the change, so the two must be edited together.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objects = collector.ReferenceMap;
		m_Obj_core = objects[0] as UnityEngine.GameObject;
		m_UTxt_Rate = objects[1] as CustomText;
		m_Com_Item = new Com_Item();
// Nested components are wrapped in new helper objects that bind themselves from their own ExportUI
// references.
m_Com_Item.InitGeneralObjects(objects[2] as ExportUI);
		m_Txt_itemName = objects[3] as TMPro.TextMeshProUGUI;
		m_Img_ScoreLevel = objects[4] as UnityEngine.UI.Image;
		m_Txt_limitBuyText = objects[5] as TMPro.TextMeshProUGUI;
		m_URollv_itemInfo = objects[6] as UnityEngine.UI.ScrollRect;
		m_Txt_dropJewelry = objects[7] as TMPro.TextMeshProUGUI;
		m_Txt_dropDescrib = objects[8] as TMPro.TextMeshProUGUI;
		m_Com_AttrInStore = new Com_AttrInStore();
m_Com_AttrInStore.InitGeneralObjects(objects[9] as ExportUI);
		m_Txt_discribtion = objects[10] as TMPro.TextMeshProUGUI;
		m_Obj_CommonItem = objects[11] as UnityEngine.GameObject;
		m_Btn_BuyNum = objects[12] as UnityEngine.UI.Button;
		m_Txt_buyNum = objects[13] as TMPro.TextMeshProUGUI;
		m_ITxt_buyNum = objects[14] as TMPro.TMP_InputField;
		m_Btn_Max = objects[15] as CustomButton;
		m_Btn_cut = objects[16] as CustomButton;
		m_Btn_add = objects[17] as CustomButton;
		m_Obj_PetChip = objects[18] as UnityEngine.GameObject;
		m_Com_Money = new Com_Money();
m_Com_Money.InitGeneralObjects(objects[19] as ExportUI);
		// Runs last because it clones m_Com_AttrInStore and m_Txt_discribtion into
		// m_URollv_itemInfo.content and hooks listeners onto the buttons bound above.
		OnInit();
    }

    /// <summary>
    /// Tears down in reverse of InitGeneralObjects. Nested helpers are cleared before their
    /// references are dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        // Must come first: OnClear iterates AttrDict, and the rows need clearing while still
        // reachable.
        OnClear();
        this.collector = null;
		m_Obj_core = null;
		m_UTxt_Rate = null;
		m_Com_Item.ClearGeneralObjects();
		m_Com_Item = null;
		m_Txt_itemName = null;
		m_Img_ScoreLevel = null;
		m_Txt_limitBuyText = null;
		m_URollv_itemInfo = null;
		m_Txt_dropJewelry = null;
		m_Txt_dropDescrib = null;
		m_Com_AttrInStore.ClearGeneralObjects();
		m_Com_AttrInStore = null;
		m_Txt_discribtion = null;
		m_Obj_CommonItem = null;
		m_Btn_BuyNum = null;
		m_Txt_buyNum = null;
		m_ITxt_buyNum = null;
		m_Btn_Max = null;
		m_Btn_cut = null;
		m_Btn_add = null;
		m_Obj_PetChip = null;
		m_Com_Money.ClearGeneralObjects();
		m_Com_Money = null;
    }

    #region 界面操作按钮

    /// <summary>
    /// Write-only override of the cap. It changes later clamping but does not rewrite the quantity
    /// already shown.
    /// </summary>
    public Int32 MaxNum
    {
        set { maxNum = value; }
    }

    /// <summary>
    /// Decrease by one with a floor of 1. For example, a shown value of 1 gives 0, which is raised
    /// back to 1, and the callback still receives 1.
    /// </summary>
    private void ClickCut()
    {
        speedNum = 1;
        // The current quantity is parsed from whichever widget isPc selects, so the displayed text
        // is the only stored quantity.
        var buyNum = isPc ? m_ITxt_buyNum.text.ToInt() : m_Txt_buyNum.text.ToInt();
        buyNum -= speedNum;
        if (buyNum < 1)
        {
            buyNum = 1;
        }

        if (!isPc)
        {
            m_Txt_buyNum.text = buyNum.ToString();
        }
        else
        {
            m_ITxt_buyNum.text = buyNum.ToString();
        }

        // The callback fires even when clamping left the value unchanged.
        if (action != null)
        {
            action(buyNum);
        }
    }

    /// <summary>
    /// Increase by one, capped at maxNum. With maxNum 3 and a shown 3, the sum 4 is cut to 3. There
    /// is no lower check, so a shown 0 becomes 1.
    /// </summary>
    private void ClickAdd()
    {
        speedNum = 1;
        var buyNum = isPc ? m_ITxt_buyNum.text.ToInt() : m_Txt_buyNum.text.ToInt();
        buyNum += speedNum;
        if (buyNum > maxNum)
        {
            buyNum = maxNum;
        }

        if (!isPc)
        {
            m_Txt_buyNum.text = buyNum.ToString();
        }
        else
        {
            m_ITxt_buyNum.text = buyNum.ToString();
        }

        if (action != null)
        {
            action(buyNum);
        }
    }

    /// <summary>
    /// Jumps to maxNum but never above 999. With maxNum 1500 the quantity shown and reported is
    /// 999; with maxNum 40 it is 40.
    /// </summary>
    private void ClickMax()
    {
        var buyNum = maxNum;
        if (buyNum > 999)
        {
            buyNum = 999;
        }

        if (!isPc)
        {
            m_Txt_buyNum.text = buyNum.ToString();
        }
        else
        {
            m_ITxt_buyNum.text = buyNum.ToString();
        }

        if (action != null)
        {
            action(buyNum);
        }
    }

    #endregion

    #region 小键盘

    /// <summary>
    /// Keypad digit: appends to the current text as a string, then caps. With text "12", digit 5
    /// and maxNum 100, "125" exceeds the cap, so the text becomes "100".
    /// </summary>
    private void OnClickNum(int num)
    {
        var tempNum = m_Txt_buyNum.text + num;
        if (tempNum.ToInt() > maxNum)
        {
            m_Txt_buyNum.text = maxNum.ToString();
        }
        else
        {
            m_Txt_buyNum.text = tempNum;
        }

        if (action != null)
        {
            action(m_Txt_buyNum.text.ToInt());
        }
    }

    /// <summary>
    /// Keypad max button: sets the text to maxNum with no 999 ceiling, unlike ClickMax.
    /// </summary>
    private void OnClickMax()
    {
        m_Txt_buyNum.text = maxNum.ToString();
        if (action != null)
        {
            action(maxNum);
        }
    }

    /// <summary>
    /// Removes the last character if there is one. An already empty text changes nothing and fires
    /// no callback.
    /// </summary>
    private void OnClickDel()
    {
        var oldNum = m_Txt_buyNum.text;
        if (oldNum.Length > 0)
        {
            m_Txt_buyNum.text = oldNum.Substring(0, oldNum.Length - 1);
            if (action != null)
            {
                action(m_Txt_buyNum.text.ToInt());
            }
        }

    }

    /// <summary>
    /// When the keypad closes, an empty or "0" quantity is reset to 1 and reported. Any other value
    /// is left as typed without a further callback.
    /// </summary>
    private void OnCloseKeyBord()
    {
        if (string.IsNullOrEmpty(m_Txt_buyNum.text) || m_Txt_buyNum.text == "0")
        {
            m_Txt_buyNum.text = "1";
            if (action != null)
            {
                action(1);
            }
        }
    }

    #endregion

    #region 可输入

    /// <summary>
    /// Runs on every edit of the input field. Values above maxNum are capped and written back into
    /// the field; with maxNum 20, typing "25" shows 20 and reports 20.
    /// </summary>
    private void OnInputNum(string inputNum)
    {
        var buyNum = inputNum.ToInt();
        if (buyNum > maxNum)
        {
            buyNum = maxNum;
            m_ITxt_buyNum.text = buyNum.ToString();
        }
        else if (buyNum < 0)
        {
            // A negative parse is reported as 0 but the field text is left as typed. 0 is
            // tolerated while typing and corrected when editing ends.
            buyNum = 0;
        }

        if (action != null)
        {
            action(buyNum);
        }
    }

    /// <summary>
    /// On end of edit, anything below 1 (including the 0 allowed while typing) becomes 1, both in
    /// the field and in the reported value.
    /// </summary>
    private void OnInputNumEnd(string inputNum)
    {
        var buyNum = inputNum.ToInt();

        if (buyNum < 1)
        {
            buyNum = 1;
            m_ITxt_buyNum.text = buyNum.ToString();
        }

        if (action != null)
        {
            action(buyNum);
        }
    }

    #endregion
    /// <summary>
    /// 道具
    /// </summary>
    /// <param name="info">道具数据</param>
    /// <param name="callback">增减的回调</param>
    public void SetData(Proto_ItemData info, Action<Int32> callback, Int32 max = 0, bool ShowAppaisal = true, Int32 startNum = 1 , bool showScore = false)
    {
        // A max of 0 means one unit can be bought, so add and max settle at 1. Any other value
        // becomes the cap as given.
        if (max == 0)
        {
            this.maxNum = 1;
        }
        else
        {
            this.maxNum = max;
        }

        this.action = callback;
        // The icon shows the item, with the appraisal flag passed through. The shop path passes
        // false for ShowAppaisal, which also opens the stat block below regardless of the item's
        // appraisal flag.
        m_Com_Item.SetData(info, false, false, ShowAppaisal);
        //点击道具跳转详情
        m_Com_Item.m_Button.onClick.RemoveAllListeners();
        // Listeners from earlier SetData calls are removed just before this, so tapping the icon
        // opens details only for this info's Id.
        m_Com_Item.m_Button.onClick.AddListener(() =>
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(info.Id);
        });
        m_Txt_itemName.text = info.Name;
        // startNum goes into the active quantity widget without clamping to maxNum and without
        // firing the callback.
        if (!isPc)
        {
            m_Txt_buyNum.text = startNum.ToString();
        }
        else
        {
            m_ITxt_buyNum.text = startNum.ToString();
        }
        // Hides all 22 rows first, so rows from a previously shown item do not linger. Only rows
        // this item needs are turned back on below.
        foreach (var attrData in AttrDict)
        {
            attrData.Value.collector.gameObject.SetActive(false);
        }

        // Both flags can apply, and their labels are concatenated. With both set, the text holds
        // both labels, each followed by a space. With neither, the line is hidden.
        var drop = "";
        //道具绑定
        if (info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS))
        {
            drop = "绑定道具 ";
        }
        //登出消失
        if (info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS))
        {
            drop += "登出消失 ";
        }

        if (!string.IsNullOrEmpty(drop))
        {
            m_Txt_dropDescrib.text = drop;
            m_Txt_dropDescrib.gameObject.SetActive(true);
        }
        else
        {
            m_Txt_dropDescrib.gameObject.SetActive(false);
        }

        // Jewelry text is shown only when the item carries a non-empty Jewelry string.
        if (string.IsNullOrEmpty(info.Jewelry))
        {
            m_Txt_dropJewelry.gameObject.SetActive(false);
        }
        else
        {
            m_Txt_dropJewelry.gameObject.SetActive(true);
            m_Txt_dropJewelry.text = info.Jewelry;
        }

        // The description comes from Memo2 and is set before the stat block, so it is filled for
        // every item type.
        discribtion.text = info.Memo2;
        // Only item types below 23 get stat rows and a score badge. Other types keep every stat
        // row hidden and the badge off.
        if (info.Type < 23)
        {
            // Stats are shown if the item is appraised, or if the caller asked not to respect
            // appraisal by passing ShowAppaisal false.
            if (info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL) || !ShowAppaisal)
            {
                var equipData = info.Equip;
                // totalScore, attrValues and maxValues accumulate across all scored rows, and
                // GetEquipScoreLevel reads them once at the end. Scoring order follows row order 0
                // to 19.
                int totalScore = 0;
                var itemInfo = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().Get(info.Id);
                var attrValues = new List<float>();
                var maxValues = new List<int>();
                var weights = Manager<ItemManager>.Instance.m_EquipScoreWeight;
                // The gem table is looked up by the item's Jewelry and Type. When it yields null,
                // the scoring data keeps no gem range for any row.
                var materialInfo = Manager<ItemManager>.Instance.GetGemAttrConfig(info.Jewelry, info.Type);
                // Each stat row is visible only when the item's value for that stat is nonzero.
                // The same show, fill and score pattern repeats for rows 1 to 19 with their own
                // fields and weights.
                AttrDict[0].collector.gameObject.SetActive(equipData.AttackPower != 0);
                if (equipData.AttackPower != 0)
                {
                    AttrDict[0].SetData("攻击", equipData.AttackPower, info.Modify);
                    // A row is scored only when scores are requested and the config range is not
                    // fixed. When AttackMax equals AttackMin there is nothing to grade, so the
                    // perfect mark is hidden and totalScore is untouched.
                    if (showScore && itemInfo.AttackMax != itemInfo.AttackMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.AttackPower;
                        singleData.weight = weights[(int)EquipScoreType.Attact];
                        singleData.maxValue = itemInfo.AttackMax;
                        singleData.minValue = itemInfo.AttackMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.AttackFrom;
                            singleData.gemMax = materialInfo.AttackTo;
                            singleData.isPercent = materialInfo.AttackAddflg;
                        }
                        // The scorer gets this stat's value, weight, config range and optional gem
                        // range. It adds to totalScore through ref, receives the shared lists, and
                        // returns whether this row earns the perfect mark.
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[0].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[0].m_Obj_Perfect.SetActive(false);
                    }
                }
                
                AttrDict[1].collector.gameObject.SetActive(equipData.DefencePower != 0);
                if (equipData.DefencePower != 0)
                {
                    AttrDict[1].SetData("防御", equipData.DefencePower, info.Modify);
                    if (showScore && itemInfo.DefenceMax != itemInfo.DefenceMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.DefencePower;
                        singleData.weight = weights[(int)EquipScoreType.Defence];
                        singleData.maxValue = itemInfo.DefenceMax;
                        singleData.minValue = itemInfo.DefenceMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.DefenceFrom;
                            singleData.gemMax = materialInfo.DefenceTo;
                            singleData.isPercent = materialInfo.DefenceAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[1].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[1].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[2].collector.gameObject.SetActive(equipData.Agility != 0);
                if (equipData.Agility != 0)
                {
                    AttrDict[2].SetData("敏捷", equipData.Agility, info.Modify);
                    if (showScore && itemInfo.AgilityMax != itemInfo.AgilityMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Agility;
                        singleData.weight = weights[(int)EquipScoreType.Agility];
                        singleData.maxValue = itemInfo.AgilityMax;
                        singleData.minValue = itemInfo.AgilityMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.AgilityFrom;
                            singleData.gemMax = materialInfo.AgilityTo;
                            singleData.isPercent = materialInfo.AgilityAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[2].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[2].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[3].collector.gameObject.SetActive(equipData.MagicPower != 0);
                if (equipData.MagicPower != 0)
                {
                    AttrDict[3].SetData("精神", equipData.MagicPower, info.Modify);
                    if (showScore && itemInfo.MagicMax != itemInfo.MagicMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.MagicPower;
                        singleData.weight = weights[(int)EquipScoreType.Magic];
                        singleData.maxValue = itemInfo.MagicMax;
                        singleData.minValue = itemInfo.MagicMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.MagicFrom;
                            singleData.gemMax = materialInfo.MagicTo;
                            singleData.isPercent = materialInfo.MagicAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[3].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[3].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[4].collector.gameObject.SetActive(equipData.Recovery != 0);
                if (equipData.Recovery != 0)
                {
                    AttrDict[4].SetData("回复", equipData.Recovery, info.Modify);
                    if (showScore && itemInfo.RecoveryMax != itemInfo.RecoveryMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Recovery;
                        singleData.weight = weights[(int)EquipScoreType.Recover];
                        singleData.maxValue = itemInfo.RecoveryMax;
                        singleData.minValue = itemInfo.RecoveryMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.RecoveryFrom;
                            singleData.gemMax = materialInfo.RecoveryTo;
                            singleData.isPercent = materialInfo.RecoveryAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[4].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[4].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[5].collector.gameObject.SetActive(equipData.Poison != 0);
                if (equipData.Poison != 0)
                {
                    AttrDict[5].SetData("中毒", equipData.Poison, info.Modify);
                    if (showScore && itemInfo.PoisonMax != itemInfo.PoisonMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Poison;
                        singleData.weight = weights[(int)EquipScoreType.Poison];
                        singleData.maxValue = itemInfo.PoisonMax;
                        singleData.minValue = itemInfo.PoisonMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.PoisonFrom;
                            singleData.gemMax = materialInfo.PoisonTo;
                            singleData.isPercent = materialInfo.PoisonAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[5].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[5].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[6].collector.gameObject.SetActive(equipData.Sleep != 0);
                if (equipData.Sleep != 0)
                {
                    AttrDict[6].SetData("昏睡", equipData.Sleep, info.Modify);
                    if (showScore && itemInfo.SleepMax != itemInfo.SleepMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Sleep;
                        singleData.weight = weights[(int)EquipScoreType.Sleep];
                        singleData.maxValue = itemInfo.SleepMax;
                        singleData.minValue = itemInfo.SleepMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.SleepFrom;
                            singleData.gemMax = materialInfo.SleepTo;
                            singleData.isPercent = materialInfo.SleepAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[6].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[6].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[7].collector.gameObject.SetActive(equipData.Stone != 0);
                if (equipData.Stone != 0)
                {
                    AttrDict[7].SetData("石化", equipData.Stone, info.Modify);
                    if (showScore && itemInfo.StoneMax != itemInfo.StoneMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Stone;
                        singleData.weight = weights[(int)EquipScoreType.Petrifaction];
                        singleData.maxValue = itemInfo.StoneMax;
                        singleData.minValue = itemInfo.StoneMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.StoneFrom;
                            singleData.gemMax = materialInfo.StoneTo;
                            singleData.isPercent = materialInfo.StoneAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[7].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[7].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[8].collector.gameObject.SetActive(equipData.Drunk != 0);
                if (equipData.Drunk != 0)
                {
                    AttrDict[8].SetData("醉酒", equipData.Drunk, info.Modify);
                    if (showScore && itemInfo.DrunkMax != itemInfo.DrunkMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Drunk;
                        singleData.weight = weights[(int)EquipScoreType.Drunk];
                        singleData.maxValue = itemInfo.DrunkMax;
                        singleData.minValue = itemInfo.DrunkMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.DrunkFrom;
                            singleData.gemMax = materialInfo.DrunkTo;
                            singleData.isPercent = materialInfo.DrunkAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[8].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[8].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[9].collector.gameObject.SetActive(equipData.Confusion != 0);
                if (equipData.Confusion != 0)
                {
                    AttrDict[9].SetData("混乱", equipData.Confusion, info.Modify);
                    if (showScore && itemInfo.ConfusionMax != itemInfo.ConfusionMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Confusion;
                        singleData.weight = weights[(int)EquipScoreType.Chaos];
                        singleData.maxValue = itemInfo.ConfusionMax;
                        singleData.minValue = itemInfo.ConfusionMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.ConfusionFrom;
                            singleData.gemMax = materialInfo.ConfusionTo;
                            singleData.isPercent = materialInfo.ConfusionAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[9].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[9].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[10].collector.gameObject.SetActive(equipData.Amnesia != 0);
                if (equipData.Amnesia != 0)
                {
                    AttrDict[10].SetData("遗忘", equipData.Amnesia, info.Modify);
                    if (showScore && itemInfo.AmnesiaMax != itemInfo.AmnesiaMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Amnesia;
                        singleData.weight = weights[(int)EquipScoreType.Amnesia];
                        singleData.maxValue = itemInfo.AmnesiaMax;
                        singleData.minValue = itemInfo.AmnesiaMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.AmnesiaFrom;
                            singleData.gemMax = materialInfo.AmnesiaTo;
                            singleData.isPercent = materialInfo.AmnesiaAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[10].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[10].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[11].collector.gameObject.SetActive(equipData.ModCritical != 0);
                if (equipData.ModCritical != 0)
                {
                    AttrDict[11].SetData("必杀", equipData.ModCritical, info.Modify);
                    if (showScore && itemInfo.CriticalMax != itemInfo.CriticalMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.ModCritical;
                        singleData.weight = weights[(int)EquipScoreType.Must];
                        singleData.maxValue = itemInfo.CriticalMax;
                        singleData.minValue = itemInfo.CriticalMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.CriticalFrom;
                            singleData.gemMax = materialInfo.CriticalTo;
                            singleData.isPercent = materialInfo.CriticalAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[11].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[11].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[12].collector.gameObject.SetActive(equipData.ModCounter != 0);
                if (equipData.ModCounter != 0)
                {
                    AttrDict[12].SetData("反击", equipData.ModCounter, info.Modify);
                    if (showScore && itemInfo.CounterMax != itemInfo.CounterMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.ModCounter;
                        singleData.weight = weights[(int)EquipScoreType.Counter];
                        singleData.maxValue = itemInfo.CounterMax;
                        singleData.minValue = itemInfo.CounterMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.CounterFrom;
                            singleData.gemMax = materialInfo.CounterTo;
                            singleData.isPercent = materialInfo.CounterAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[12].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[12].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[13].collector.gameObject.SetActive(equipData.ModHitrate != 0);
                if (equipData.ModHitrate != 0)
                {
                    AttrDict[13].SetData("命中", equipData.ModHitrate, info.Modify);
                    if (showScore && itemInfo.HitrateMax != itemInfo.HitrateMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.ModHitrate;
                        singleData.weight = weights[(int)EquipScoreType.Hit];
                        singleData.maxValue = itemInfo.HitrateMax;
                        singleData.minValue = itemInfo.HitrateMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.HitrateFrom;
                            singleData.gemMax = materialInfo.HitrateTo;
                            singleData.isPercent = materialInfo.HitrateAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[13].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[13].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[14].collector.gameObject.SetActive(equipData.ModAvoid != 0);
                if (equipData.ModAvoid != 0)
                {
                    AttrDict[14].SetData("闪躲", equipData.ModAvoid, info.Modify);
                    if (showScore && itemInfo.AvoidMax != itemInfo.AvoidMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.ModAvoid;
                        singleData.weight = weights[(int)EquipScoreType.Dodge];
                        singleData.maxValue = itemInfo.AvoidMax;
                        singleData.minValue = itemInfo.AvoidMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.AvoidFrom;
                            singleData.gemMax = materialInfo.AvoidTo;
                            singleData.isPercent = materialInfo.AvoidAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[14].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[14].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[15].collector.gameObject.SetActive(equipData.Hp != 0);
                if (equipData.Hp != 0)
                {
                    AttrDict[15].SetData("生命", equipData.Hp, info.Modify);
                    if (showScore && itemInfo.HpMax != itemInfo.HpMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Hp;
                        singleData.weight = weights[(int)EquipScoreType.Hp];
                        singleData.maxValue = itemInfo.HpMax;
                        singleData.minValue = itemInfo.HpMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.HpFrom;
                            singleData.gemMax = materialInfo.HpTo;
                            singleData.isPercent = materialInfo.HpAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[15].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[15].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[16].collector.gameObject.SetActive(equipData.Forcepoint != 0);
                if (equipData.Forcepoint != 0)
                {
                    AttrDict[16].SetData("魔法", equipData.Forcepoint, info.Modify);
                    if (showScore && itemInfo.FpMax != itemInfo.FpMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Forcepoint;
                        singleData.weight = weights[(int)EquipScoreType.Mp];
                        singleData.maxValue = itemInfo.FpMax;
                        singleData.minValue = itemInfo.FpMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.ForcepointFrom;
                            singleData.gemMax = materialInfo.ForcepointTo;
                            singleData.isPercent = materialInfo.ForcepointAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[16].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[16].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[17].collector.gameObject.SetActive(equipData.FixCharm != 0);
                if (equipData.FixCharm != 0)
                {
                    AttrDict[17].SetData("魅力", equipData.FixCharm, info.Modify);
                    if (showScore && itemInfo.CharismaMax != itemInfo.CharismaMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.FixCharm;
                        singleData.weight = weights[(int)EquipScoreType.Charm];
                        singleData.maxValue = itemInfo.CharismaMax;
                        singleData.minValue = itemInfo.CharismaMin;
                        if (materialInfo != null)
                        {
                            singleData.gemMin = materialInfo.CharmFrom;
                            singleData.gemMax = materialInfo.CharmTo;
                            singleData.isPercent = materialInfo.CharmAddflg;
                        }
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[17].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[17].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[18].collector.gameObject.SetActive(equipData.Adm != 0);
                if (equipData.Adm != 0)
                {
                    AttrDict[18].SetData("魔攻", equipData.Adm, info.Modify);
                    if (showScore && itemInfo.AdmMax != itemInfo.AdmMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Adm;
                        singleData.weight = weights[(int)EquipScoreType.MagicAttack];
                        singleData.maxValue = itemInfo.AdmMax;
                        // Rows 18 and 19 fill no gem range even when materialInfo exists, so their
                        // scoring uses only the config range.
                        singleData.minValue = itemInfo.AdmMin;
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[18].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[18].m_Obj_Perfect.SetActive(false);
                    }
                }

                AttrDict[19].collector.gameObject.SetActive(equipData.Rss != 0);
                if (equipData.Rss != 0)
                {
                    AttrDict[19].SetData("魔抗", equipData.Rss, info.Modify);
                    if (showScore && itemInfo.RssMax != itemInfo.RssMin)
                    {
                        var singleData = new EquipSingleScoreData();
                        singleData.value = info.Equip.Rss;
                        singleData.weight = weights[(int)EquipScoreType.MagicDefence];
                        singleData.maxValue = itemInfo.RssMax;
                        singleData.minValue = itemInfo.RssMin;
                        var isPerfect = Manager<ItemManager>.Instance.CaculateEquipSingleScore(singleData, attrValues, maxValues, ref totalScore);
                        AttrDict[19].m_Obj_Perfect.SetActive(isPerfect);
                    }
                    else
                    {
                        AttrDict[19].m_Obj_Perfect.SetActive(false);
                    }
                }

                // The badge follows showScore. With showScore false, no row was scored, so
                // totalScore stays 0 and is not used.
                m_Img_ScoreLevel.gameObject.SetActive(showScore);
                if (showScore)
                {
                    // The level returned for the accumulated score is placed into the sprite file
                    // name, so each level needs a matching equipscore image.
                    var level = Manager<ItemManager>.Instance.GetEquipScoreLevel(totalScore, attrValues, maxValues);
                    m_Img_ScoreLevel.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/commoniconresource/equipscore{0}.png", level));
                }
            }
            else
            {
                // Unappraised items shown with ShowAppaisal true get no stats and no badge.
                m_Img_ScoreLevel.gameObject.SetActive(false);
            }
        }
        else
        {
            m_Img_ScoreLevel.gameObject.SetActive(false);
        }

        // Durability row (key 21) is turned on only when the current durability is above 0,
        // showing current/max. Otherwise it stays hidden from the reset loop.
        if (info.MinDurable > 0)
        {
            AttrDict[21].m_Txt_attrName.text = "耐久";
            AttrDict[21].m_Txt_attrNum.text = $"{info.MinDurable}/{info.MaxDurable}";
            AttrDict[21].collector.gameObject.SetActive(true);
        }

        // Level row (key 20) appears only for a positive level.
        if (info.Level > 0)
        {
            AttrDict[20].m_Txt_attrName.text = "等级";
            AttrDict[20].m_Txt_attrNum.text = info.Level.ToString();
            AttrDict[20].collector.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 限购道具
    /// </summary>
    /// <param name="data"></param>
    public void SetData(Proto_ShopItemData data, Action<int> callback, int max)
    {
        // Type 0 hides the limit label. Types 1, 2 and 3 show a daily, weekly or monthly
        // purchased/limit count with the numbers colored.
        m_Txt_limitBuyText.gameObject.SetActive(data.Type != 0);
        if (data.Type == 1)
        {
            m_Txt_limitBuyText.text = $"每日限购：<color=#F6DC64>{data.LimitNum}/{data.LimitMax}</color>";
        }
        else if (data.Type == 2)
        {
            m_Txt_limitBuyText.text = $"每周限购：<color=#F6DC64>{data.LimitNum}/{data.LimitMax}</color>";
        }
        else if (data.Type == 3)
        {
            m_Txt_limitBuyText.text = $"每月限购：<color=#F6DC64>{data.LimitNum}/{data.LimitMax}</color>";
        }

        // Only the first entry of data.Item decides the layout: Tp 1 shows a real item with
        // appraisal ignored, and Tp 3 shows a currency. The list must have at least one entry.
        if (data.Item[0].Tp == 1)
        {
            SetData(data.Item[0].Item, callback, max, false);
        }
        else if (data.Item[0].Tp == 3)
        {
            SetCurrencyData(data, callback, max);
        }

        // For rideCard entries the price block swaps to the pet-chip view and shows the price
        // item's icon and count instead of the common layout.
        if (data.FragmentType == "rideCard")
        {
            Int32 ItemNum = 0, ItemId = 0;
            m_Obj_PetChip.gameObject.SetActive(true);
            m_Obj_CommonItem.gameObject.SetActive(false);
            // Only Tp 1 price entries count, and when several exist the last one wins.
            foreach (var temp in data.PetPrice)
            {
                if (temp.Tp == 1)
                {
                    ItemNum = temp.Count;
                    ItemId = temp.Item.Id;
                    // When special prices exist, each Tp 1 special overrides the id, and a
                    // non-positive count falls back to the base count. Base count 5 with a special
                    // of count 0 and id 200 gives ItemNum 5 and ItemId 200.
                    if (data.PetSpecial != null && data.PetSpecial.Count > 0)
                    {
                        foreach (var pet in data.PetSpecial)
                        {
                            if (pet.Tp == 1)
                            {
                                ItemNum = pet.Count > 0 ? pet.Count : temp.Count;
                                ItemId = pet.Id;
                            }
                        }

                        // Skips the reassignment below so the special-price override is kept.
                        continue;
                    }

                    ItemNum = temp.Count;
                    ItemId = temp.Item.Id;
                }
            }

            // The chosen price item is looked up by id in the manager's item dictionary and stored
            // for callers.
            m_ItemData = Manager<ItemManager>.Instance.ItemDic[ItemId];
            m_ItemNum = ItemNum;

            // The icon uses the item's Imagenumber, and the amount text shows the chosen count.
            Manager<ItemManager>.Instance.LoadSprite(m_Com_Money.m_Img_MoneyIcon, (uint)Manager<ItemManager>.Instance.ItemDic[ItemId].Imagenumber);
            m_Com_Money.m_Txt_Money.text = ItemNum.ToString();
            // Returns early so the visibility swap below does not undo the pet-chip layout.
            return;
        }

        // Non-pet entries show the common price block and hide the pet-chip one.
        m_Obj_PetChip.gameObject.SetActive(false);
        m_Obj_CommonItem.gameObject.SetActive(true);
    }

    /// <summary>
    /// Currency variant of the item display: same quantity setup as the item SetData (0 becomes a
    /// cap of 1), but with no stats, no score and no drop lines.
    /// </summary>
    private void SetCurrencyData(Proto_ShopItemData data, Action<int> callback,Int32 max)
    {
        if (max == 0)
        {
            max = 1;
        }
        this.maxNum = max;

        this.action = callback;
        // The entry's Id is cast to the currency enum, so Tp 3 entries must carry a currency id.
        m_Com_Item.SetCurrencyData((PROTO_CURRENCY) data.Item[0].Id);
        // Removes any detail-opening listener left by an earlier item, so tapping a currency icon
        // does nothing.
        m_Com_Item.m_Button.onClick.RemoveAllListeners();
        m_Txt_dropDescrib.gameObject.SetActive(false);
        m_Txt_dropJewelry.gameObject.SetActive(false);
        
        // The title is the currency's configured name followed directly by the amount in the
        // entry, for example a name then 100 with no separator.
        var currencyInfo = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().DataMap[data.Item[0].Id];
        m_Txt_itemName.text = $"{currencyInfo.Name}{data.Item[0].Count}";
        // The quantity restarts at 1 and the callback is not fired.
        if (!isPc)
        {
            m_Txt_buyNum.text = "1";
        }
        else
        {
            m_ITxt_buyNum.text = "1";
        }
        foreach (var attrData in AttrDict)
        {
            attrData.Value.collector.gameObject.SetActive(false);
        }

        // The description comes from the shop entry rather than from item config.
        discribtion.text = data.Desc;
    }
    
    /// <summary>
    /// A goods known by its item id only (the score store): its icon and name from the item table,
    /// no attribute rows, and a quantity from 1 up to 999.
    /// </summary>
    public void SetSimpleData(Int32 itemId, Action<Int32> callback)
    {
        maxNum = 999;
        this.action = callback;
        m_Txt_limitBuyText.gameObject.SetActive(false);
        m_Txt_dropDescrib.gameObject.SetActive(false);
        // The icon is filled by id with a count of 1. Jewelry text and the score badge are left as
        // the previous display set them.
        m_Com_Item.SetDataById(itemId, 1, false, false, true);
        foreach (var attrData in AttrDict)
        {
            attrData.Value.collector.gameObject.SetActive(false);
        }
        var info = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().DataMap[itemId];
        m_Txt_itemName.text = info.Secretname;
        discribtion.text = "";
        // Writes the input field directly regardless of isPc, and does not fire the callback.
        m_ITxt_buyNum.text = "1";
    }

    /// <summary>
    /// 兑换道具
    /// </summary>
    /// <param name="limit">限制数量</param>
    /// <param name="award">道具数据</param>
    /// <param name="callback">回调</param>
    public void SetExchangeData(Int32 limit, cfg.Award_s award, Action<int> callback,Int32 buyNum)
    {
        //设置限购
        if (limit == 0)
        {
            // A limit of 0 means no purchase limit: the cap is 999 and the label is hidden.
            maxNum = 999;
            m_Txt_limitBuyText.gameObject.SetActive(false);
        }
        else
        {
            m_Txt_limitBuyText.gameObject.SetActive(true);
            // The cap is what remains of the limit. With limit 10 and buyNum 3 the cap is 7; with
            // limit 5 and buyNum 5 (or more) the cap falls back to 1.
            if ((limit - buyNum) > 0)
            {
                maxNum = limit - buyNum;
            }
            else
            {
                maxNum = 1;
            }

            // The label shows amount already bought against the limit, for example 3/10.
            m_Txt_limitBuyText.text = $"限购：<color=#F6DC64>{buyNum}/{limit}</color>";
        }

        this.action = callback;
        // The icon shows the award item with the award's count.
        m_Com_Item.SetDataById(award.Id, award.Count, false, false, true);
        if (!isPc)
        {
            m_Txt_buyNum.text = "1";
        }
        else
        {
            m_ITxt_buyNum.text = "1";
        }
        
        foreach (var attrData in AttrDict)
        {
            attrData.Value.collector.gameObject.SetActive(false);
        }

        // Hidden before the flags are checked, then shown again below only if a flag applies.
        m_Txt_dropDescrib.gameObject.SetActive(false);
        
        var info = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().DataMap[award.Id];
        // The description is a message-table entry whose key is the item config's Exp2, so that
        // key must exist in the message table.
        discribtion.text = Manager<cfg.ConfigManager>.Instance.GetTbMsgConfig().DataMap[info.Exp2].Msg;
        m_Txt_itemName.text = info.Secretname;
        var drop = "";
        //道具绑定
        if (info.Vanishatdrop)
        {
            // The same two labels as the item SetData are used, but they come from config booleans
            // rather than the item's runtime flags.
            drop = "绑定道具 ";
        }
        //登出消失
        if (info.Dropatlogout)
        {
            drop += "登出消失 ";
        }

        if (!string.IsNullOrEmpty(drop))
        {
            m_Txt_dropDescrib.text = drop;
            m_Txt_dropDescrib.gameObject.SetActive(true);
        }
        else
        {
            m_Txt_dropDescrib.gameObject.SetActive(false);
        }
        
        // Config-based stats: a row appears when either end of its min..max range is nonzero, and
        // it shows the range with Modflg. Keys 0 to 19 match those used in the item SetData. No
        // score is computed here.
        if (info.Type < 23)
        {
            AttrDict[0].collector.gameObject.SetActive(info.AttackMin != 0 || info.AttackMax != 0);
            if (info.AttackMin != 0 || info.AttackMax != 0)
            {
                AttrDict[0].SetData("攻击", info.AttackMin, info.AttackMax, info.Modflg);
            }

            AttrDict[1].collector.gameObject.SetActive(info.DefenceMin != 0 || info.DefenceMax != 0);
            if (info.DefenceMin != 0 || info.DefenceMax != 0)
            {
                AttrDict[1].SetData("防御", info.DefenceMin, info.DefenceMax, info.Modflg);
            }

            AttrDict[2].collector.gameObject.SetActive(info.AgilityMin != 0 || info.AgilityMax != 0);
            if (info.AgilityMin != 0 || info.AgilityMax != 0)
            {
                AttrDict[2].SetData("敏捷", info.AgilityMin, info.AgilityMax, info.Modflg);
            }

            AttrDict[3].collector.gameObject.SetActive(info.MagicMin != 0 || info.MagicMax != 0);
            if (info.MagicMin != 0 || info.MagicMax != 0)
            {
                AttrDict[3].SetData("精神", info.MagicMin, info.MagicMax, info.Modflg);
            }

            AttrDict[4].collector.gameObject.SetActive(info.RecoveryMin != 0 || info.RecoveryMax != 0);
            if (info.RecoveryMin != 0 || info.RecoveryMax != 0)
            {
                AttrDict[4].SetData("回复", info.RecoveryMin, info.RecoveryMax, info.Modflg);
            }

            AttrDict[5].collector.gameObject.SetActive(info.PoisonMin != 0 || info.PoisonMax != 0);
            if (info.PoisonMin != 0 || info.PoisonMax != 0)
            {
                AttrDict[5].SetData("中毒", info.PoisonMin, info.PoisonMax, info.Modflg);
            }

            AttrDict[6].collector.gameObject.SetActive(info.SleepMin != 0 || info.SleepMax != 0);
            if (info.SleepMin != 0 || info.SleepMax != 0)
            {
                AttrDict[6].SetData("昏睡", info.SleepMin, info.SleepMax, info.Modflg);
            }

            AttrDict[7].collector.gameObject.SetActive(info.StoneMin != 0 || info.StoneMax != 0);
            if (info.StoneMin != 0 || info.StoneMax != 0)
            {
                AttrDict[7].SetData("石化", info.StoneMin, info.StoneMax, info.Modflg);
            }

            AttrDict[8].collector.gameObject.SetActive(info.DrunkMin != 0 || info.DrunkMax != 0);
            if (info.DrunkMin != 0 || info.DrunkMax != 0)
            {
                AttrDict[8].SetData("醉酒", info.DrunkMin, info.DrunkMax, info.Modflg);
            }

            AttrDict[9].collector.gameObject.SetActive(info.ConfusionMin != 0 || info.ConfusionMax != 0);
            if (info.ConfusionMin != 0 || info.ConfusionMax != 0)
            {
                AttrDict[9].SetData("混乱", info.ConfusionMin, info.ConfusionMax, info.Modflg);
            }

            AttrDict[10].collector.gameObject.SetActive(info.AmnesiaMin != 0 || info.AmnesiaMax != 0);
            if (info.AmnesiaMin != 0 || info.AmnesiaMax != 0)
            {
                AttrDict[10].SetData("遗忘", info.AmnesiaMin, info.AmnesiaMax, info.Modflg);
            }

            AttrDict[11].collector.gameObject.SetActive(info.CriticalMin != 0 || info.CriticalMax != 0);
            if (info.CriticalMin != 0 || info.CriticalMax != 0)
            {
                AttrDict[11].SetData("必杀", info.CriticalMin, info.CriticalMax, info.Modflg);
            }

            AttrDict[12].collector.gameObject.SetActive(info.CounterMin != 0 || info.CounterMax != 0);
            if (info.CounterMin != 0 || info.CounterMax != 0)
            {
                AttrDict[12].SetData("反击", info.CounterMin, info.CounterMax, info.Modflg);
            }

            AttrDict[13].collector.gameObject.SetActive(info.HitrateMin != 0 || info.HitrateMax != 0);
            if (info.HitrateMin != 0 || info.HitrateMax != 0)
            {
                AttrDict[13].SetData("命中", info.HitrateMin, info.HitrateMax, info.Modflg);
            }

            AttrDict[14].collector.gameObject.SetActive(info.AvoidMin != 0 || info.AvoidMax != 0);
            if (info.AvoidMin != 0 || info.AvoidMax != 0)
            {
                AttrDict[14].SetData("闪躲", info.AvoidMin, info.AvoidMax, info.Modflg);
            }

            AttrDict[15].collector.gameObject.SetActive(info.HpMin != 0 || info.HpMax != 0);
            if (info.HpMin != 0 || info.HpMax != 0)
            {
                AttrDict[15].SetData("生命", info.HpMin, info.HpMax, info.Modflg);
            }

            AttrDict[16].collector.gameObject.SetActive(info.FpMin != 0 || info.FpMax != 0);
            if (info.FpMin != 0 || info.FpMax != 0)
            {
                AttrDict[16].SetData("魔法", info.FpMin, info.FpMax, info.Modflg);
            }

            AttrDict[17].collector.gameObject.SetActive(info.CharismaMin != 0 || info.CharismaMax != 0);
            if (info.CharismaMin != 0 || info.CharismaMax != 0)
            {
                AttrDict[17].SetData("魅力", info.CharismaMin, info.CharismaMax, info.Modflg);
            }

            AttrDict[18].collector.gameObject.SetActive(info.AdmMin != 0 || info.AdmMax != 0);
            if (info.AdmMin != 0 || info.AdmMax != 0)
            {
                AttrDict[18].SetData("魔攻", info.AdmMin, info.AdmMax, info.Modflg);
            }

            AttrDict[19].collector.gameObject.SetActive(info.RssMin != 0 || info.RssMax != 0);
            if (info.RssMin != 0 || info.RssMax != 0)
            {
                AttrDict[19].SetData("魔抗", info.RssMin, info.RssMax, info.Modflg);
            }
        }

        // Durability shows configured min/max, and the test here is on DurabilityMax rather than
        // on the current value used in the item SetData.
        if (info.DurabilityMax > 0)
        {
            AttrDict[21].m_Txt_attrName.text = "耐久";
            AttrDict[21].m_Txt_attrNum.text = $"{info.DurabilityMin}/{info.DurabilityMax}";
            AttrDict[21].collector.gameObject.SetActive(true);
        }

        // Level row from config, shown only for a positive level. Otherwise it stays hidden from
        // the earlier reset loop.
        if (info.Level > 0)
        {
            AttrDict[20].m_Txt_attrName.text = "等级";
            AttrDict[20].m_Txt_attrNum.text = info.Level.ToString();
            AttrDict[20].collector.gameObject.SetActive(true);
        }
    }
}
