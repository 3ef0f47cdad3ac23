/*
 * Drives a pet encyclopedia panel. The panel has a scrolling tree of races with sub-types, a grid
 * of pet heads for the chosen sub-type, and a detail view. That view shows attributes, stat caps,
 * reset costs, capture and rarity icons, ride support and a 3D model with an outline or skin
 * toggle. Control flows from a tree row to a sub-type toggle to ShowPetHead, and then to a head
 * click that runs ShowPet. The tree state lives in the PetManager and is shared, so it outlives
 * this component. The selected player's uid, set through OnChangeUid, decides which heads are
 * greyed as locked, and events for other uids are ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
using TMPro;
using cfg.Pet;

public class Com_PetBook : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/com_petbook.prefab";
    public ReferenceCollector collector;
    // Generated
    public Com_PetRaceSecBtn m_Com_PetRaceSecBtn;
    public Com_PetRaceButton m_Com_PetRaceButton;
    public ScrollRect m_URollv_PetTypeList;
    public TextMeshProUGUI m_Txt_PetName;
    public Com_PetAnimator m_Com_PetAnimator;
    public Image m_Img_AttributeFire;
    public TextMeshProUGUI m_Txt_Fire;
    public Image m_Img_AttributeWind;
    public TextMeshProUGUI m_Txt_Wind;
    public Image m_Img_AttributeEarth;
    public TextMeshProUGUI m_Txt_Earth;
    public Image m_Img_AttributeWater;
    public TextMeshProUGUI m_Txt_Water;
    public Com_Race m_Com_Race;
    public CustomButton m_Btn_Tip;
    public Image m_Img_petType;
    public Image m_Img_petFlg;
    public GameObject m_Obj_CanRide;
    public CustomButton m_Btn_GetWay;
    public ScrollRect m_URollv_HeadList;
    public Com_PetHead m_Com_PetHead;
    public CustomButton m_Btn_OpenOutline;
    public Image m_Img_Select;
    public TextMeshProUGUI m_Txt_Describe;
    public CustomToggle m_Tog_Base;
    public CustomToggle m_Tog_Advance;
    public GameObject m_Obj_Base;
    public TextMeshProUGUI m_Txt_TotleNum;
    public Com_PetTempAttr m_Com_PetTempAttrvital;
    public Com_PetTempAttr m_Com_PetTempAttrstr;
    public Com_PetTempAttr m_Com_PetTempAttrtgh;
    public Com_PetTempAttr m_Com_PetTempAttrquick;
    public Com_PetTempAttr m_Com_PetTempAttrmagic;
    public GameObject m_Obj_ResetCost;
    public Com_Money m_Com_Reset;
    public GameObject m_Obj_CannotReset;
    public TextMeshProUGUI m_Txt_ResetCost;
    public Com_Money m_Com_ResetBase;
    public GameObject m_Obj_CanNotResetBase;
    public GameObject m_Obj_Advance;
    public TextMeshProUGUI m_Txt_Fatal;
    public TextMeshProUGUI m_Txt_Counterattack;
    public TextMeshProUGUI m_Txt_Hit;
    public TextMeshProUGUI m_Txt_Dodge;
    public TextMeshProUGUI m_Txt_Skill;
    public TextMeshProUGUI m_Txt_Forget;
    public TextMeshProUGUI m_Txt_RefreshPrice;
    public TextMeshProUGUI m_Txt_Poisoning;
    public TextMeshProUGUI m_Txt_Unconscious;
    public TextMeshProUGUI m_Txt_Petrification;
    public TextMeshProUGUI m_Txt_Drunk;
    public TextMeshProUGUI m_Txt_Chaos;
    public GameObject m_Obj_Tips;
    public GameObject m_Obj_GetWay;
    public Button m_Btn_GetWaiBg;
    public CustomButton m_Btn_Store;
    public CustomButton m_Btn_Catch;
    public CustomButton m_Btn_Activity;
    public CustomButton m_Btn_Mission;
    public CustomButton m_Btn_SuperMarket;
    public CustomButton m_Btn_Convert;
    // Generated

        // ss init
    LoopListView2 mLoopListView;
    /// <summary>
    /// This is read once, when the object is built, from the manager singleton. Its expand state
    /// persists after this component is cleared, which is why OnClear restores it.
    /// </summary>
    TreeViewItemCountMgr<TreePageData> m_BookTreeView = Manager<PetManager>.Instance.PetBookTreeView;
    /// <summary>
    /// Keys are the hash codes of recycled list-item GameObjects. Each pooled row gets one wrapper,
    /// built on first use and reused after that.
    /// </summary>
    Dictionary<int, Com_PetRaceButton> petRaceBtnDict;
    Dictionary<int, Com_PetRaceSecBtn> petClassifyDict;
    /// <summary>
    /// Keys are positions in the head grid, not pet ids. Position i keeps the same head object
    /// across sub-types, and only its data changes.
    /// </summary>
    Dictionary<int, Com_PetHead> petHeadDict;

    // member value
    Com_PetRaceButton nowSelectTree;
    TreePageData nowPageItemData;
    /// <summary>
    /// This holds the index that OnClickTree last received, or -1 when no tree row has been
    /// clicked. OnPageListChange compares it with list indices to decide which header row is
    /// highlighted.
    /// </summary>
    int m_selectTreeIndex = -1;
    /// <summary>
    /// This is the key in petHeadDict of the highlighted head, or -1 before any head has been
    /// shown. OnClickGetWay returns early on -1.
    /// </summary>
    int m_SelectPetHead =-1;
    int m_ResetItemId = Manager<cfg.ConfigManager>.Instance.GetTbPetResetBaseConfig().StoneItemId;
    /// <summary>
    /// This stays true from OnInit until the first sub-type row is rendered. That row then turns
    /// its toggle on, which selects a sub-type automatically when the panel opens.
    /// </summary>
    bool isOpen = false;

    MEventHandle m_EventHandle;
    string m_Uid;
    UICharacterEntity mCharacterEntity;

    // 获取道具
    Dictionary<int, CustomButton> m_GetWayBtn;

    /// <summary>
    /// This runs at the end of InitGeneralObjects, after every reference has been assigned, because
    /// it reads those references. It sets the list's initial item count from the shared tree and
    /// subscribes to PetManager events; OnClear removes that handle.
    /// </summary>
    void OnInit()
    {
        isOpen = true;
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        petRaceBtnDict = new Dictionary<int, Com_PetRaceButton>();
        petClassifyDict = new Dictionary<int, Com_PetRaceSecBtn>();
        petHeadDict = new Dictionary<int, Com_PetHead>();
        m_GetWayBtn = new Dictionary<int, CustomButton>()
        {
            { 0, m_Btn_Store },
            { 4, m_Btn_Mission },
            { 5, m_Btn_Activity },
            { 6, m_Btn_Catch },
            { 7, m_Btn_SuperMarket },
            {11, m_Btn_Convert },
        };
        mLoopListView = m_URollv_PetTypeList.GetComponent<LoopListView2>();
        // The count includes expanded children, so it must be recomputed whenever the expansion
        // changes, as OnClickTree does.
        mLoopListView.InitListView(m_BookTreeView.GetTotalItemAndChildCount(), OnPageListChange);
        m_EventHandle = Manager<PetManager>.Instance.OnEvent.Add(OnEvent);
        m_Btn_Tip.onClick.AddListener(() =>
        {
            m_Obj_Tips.gameObject.SetActive(true);
        });
        m_Btn_GetWay.onClick.AddListener(OnClickGetWay);
        m_Btn_OpenOutline.onClick.AddListener(OnClickOpenOutlineCallback);
        // The outline flag starts off on every open, and the selection marker follows it.
        isOpenOutline = false;
        m_Img_Select.gameObject.SetActive(isOpenOutline);

        // Both toggles react only when turned on, so turning one off does not hide anything. The
        // one being turned on decides which panel is visible.
        m_Tog_Base.onValueChanged.AddListener((bool ison) => { if (ison) { ShowBaseAttr(true); } });
        m_Tog_Advance.onValueChanged.AddListener((bool ison) => { if (ison) { ShowBaseAttr(false); } });
    }

    /// <summary>
    /// This is the reverse of OnInit, and ClearGeneralObjects calls it before it nulls the
    /// references it uses. It returns the shared tree to a state where item 0 is expanded, releases
    /// the model and every cached row or head wrapper, unsubscribes from events, and resets the
    /// selection indices to -1.
    /// </summary>
    void OnClear()
    {
        // The tree belongs to PetManager, so its expansion would otherwise carry over into the
        // next opening of this panel.
        if (!m_BookTreeView.IsTreeItemExpand(0))
        {
            m_BookTreeView.SetOtherUnExpand(0);
        }
        mCharacterEntity.Destroy();
        mCharacterEntity = null;

        foreach (var item in petRaceBtnDict)
        {
            item.Value.ClearGeneralObjects();
        }
        petRaceBtnDict.Clear();
        petRaceBtnDict = null;

        foreach (var item in petClassifyDict)
        {
            item.Value.ClearGeneralObjects();
        }
        petClassifyDict.Clear();
        petClassifyDict = null;

        foreach (var item in petHeadDict)
        {
            item.Value.ClearGeneralObjects();
        }
        petHeadDict.Clear();
        petHeadDict = null;

        Manager<PetManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;

        nowSelectTree = null;
        isOpen = false;
        m_selectTreeIndex = -1;
        m_SelectPetHead = -1;

        m_GetWayBtn.Clear();
        m_GetWayBtn = null;

        changeSkin = false;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// If the GameObject has no ReferenceCollector, nothing is initialised and OnInit does not run.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var temprefer = collectorObj.GetComponent<ReferenceCollector>();
        if (temprefer != null)
        {
            InitGeneralObjects(temprefer);
        }
    }

    /// <summary>
    /// References are taken by position in the collector's ReferenceMap, so indices 0 to 60 must
    /// match the prefab's export order. Entries that are sub-components get their own wrapper,
    /// which is initialised from the ExportUI at that slot.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var ObjectArry = collector.ReferenceMap;
        m_Com_PetRaceSecBtn = new Com_PetRaceSecBtn();
        m_Com_PetRaceSecBtn.InitGeneralObjects(ObjectArry[0] as ExportUI);
        m_Com_PetRaceButton = new Com_PetRaceButton();
        m_Com_PetRaceButton.InitGeneralObjects(ObjectArry[1] as ExportUI);
        m_URollv_PetTypeList = ObjectArry[2] as ScrollRect;
        m_Txt_PetName = ObjectArry[3] as TextMeshProUGUI;
        m_Com_PetAnimator = new Com_PetAnimator();
        m_Com_PetAnimator.InitGeneralObjects(ObjectArry[4] as ExportUI);
        m_Img_AttributeFire = ObjectArry[5] as Image;
        m_Txt_Fire = ObjectArry[6] as TextMeshProUGUI;
        m_Img_AttributeWind = ObjectArry[7] as Image;
        m_Txt_Wind = ObjectArry[8] as TextMeshProUGUI;
        m_Img_AttributeEarth = ObjectArry[9] as Image;
        m_Txt_Earth = ObjectArry[10] as TextMeshProUGUI;
        m_Img_AttributeWater = ObjectArry[11] as Image;
        m_Txt_Water = ObjectArry[12] as TextMeshProUGUI;
        m_Com_Race = new Com_Race();
        m_Com_Race.InitGeneralObjects(ObjectArry[13] as ExportUI);
        m_Btn_Tip = ObjectArry[14] as CustomButton;
        m_Img_petType = ObjectArry[15] as Image;
        m_Img_petFlg = ObjectArry[16] as Image;
        m_Obj_CanRide = ObjectArry[17] as GameObject;
        m_Btn_GetWay = ObjectArry[18] as CustomButton;
        m_URollv_HeadList = ObjectArry[19] as ScrollRect;
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(ObjectArry[20] as ExportUI);
        m_Btn_OpenOutline = ObjectArry[21] as CustomButton;
        m_Img_Select = ObjectArry[22] as Image;
        m_Txt_Describe = ObjectArry[23] as TextMeshProUGUI;
        m_Tog_Base = ObjectArry[24] as CustomToggle;
        m_Tog_Advance = ObjectArry[25] as CustomToggle;
        m_Obj_Base = ObjectArry[26] as GameObject;
        m_Txt_TotleNum = ObjectArry[27] as TextMeshProUGUI;
        m_Com_PetTempAttrvital = new Com_PetTempAttr();
        m_Com_PetTempAttrvital.InitGeneralObjects(ObjectArry[28] as ExportUI);
        m_Com_PetTempAttrstr = new Com_PetTempAttr();
        m_Com_PetTempAttrstr.InitGeneralObjects(ObjectArry[29] as ExportUI);
        m_Com_PetTempAttrtgh = new Com_PetTempAttr();
        m_Com_PetTempAttrtgh.InitGeneralObjects(ObjectArry[30] as ExportUI);
        m_Com_PetTempAttrquick = new Com_PetTempAttr();
        m_Com_PetTempAttrquick.InitGeneralObjects(ObjectArry[31] as ExportUI);
        m_Com_PetTempAttrmagic = new Com_PetTempAttr();
        m_Com_PetTempAttrmagic.InitGeneralObjects(ObjectArry[32] as ExportUI);
        m_Obj_ResetCost = ObjectArry[33] as GameObject;
        m_Com_Reset = new Com_Money();
        m_Com_Reset.InitGeneralObjects(ObjectArry[34] as ExportUI);
        m_Obj_CannotReset = ObjectArry[35] as GameObject;
        m_Txt_ResetCost = ObjectArry[36] as TextMeshProUGUI;
        m_Com_ResetBase = new Com_Money();
        m_Com_ResetBase.InitGeneralObjects(ObjectArry[37] as ExportUI);
        m_Obj_CanNotResetBase = ObjectArry[38] as GameObject;
        m_Obj_Advance = ObjectArry[39] as GameObject;
        m_Txt_Fatal = ObjectArry[40] as TextMeshProUGUI;
        m_Txt_Counterattack = ObjectArry[41] as TextMeshProUGUI;
        m_Txt_Hit = ObjectArry[42] as TextMeshProUGUI;
        m_Txt_Dodge = ObjectArry[43] as TextMeshProUGUI;
        m_Txt_Skill = ObjectArry[44] as TextMeshProUGUI;
        m_Txt_Forget = ObjectArry[45] as TextMeshProUGUI;
        m_Txt_RefreshPrice = ObjectArry[46] as TextMeshProUGUI;
        m_Txt_Poisoning = ObjectArry[47] as TextMeshProUGUI;
        m_Txt_Unconscious = ObjectArry[48] as TextMeshProUGUI;
        m_Txt_Petrification = ObjectArry[49] as TextMeshProUGUI;
        m_Txt_Drunk = ObjectArry[50] as TextMeshProUGUI;
        m_Txt_Chaos = ObjectArry[51] as TextMeshProUGUI;
        m_Obj_Tips = ObjectArry[52] as GameObject;
        m_Obj_GetWay = ObjectArry[53] as GameObject;
        m_Btn_GetWaiBg = ObjectArry[54] as Button;
        m_Btn_Store = ObjectArry[55] as CustomButton;
        m_Btn_Catch = ObjectArry[56] as CustomButton;
        m_Btn_Activity = ObjectArry[57] as CustomButton;
        m_Btn_Mission = ObjectArry[58] as CustomButton;
        m_Btn_SuperMarket = ObjectArry[59] as CustomButton;
        m_Btn_Convert = ObjectArry[60] as CustomButton;
        OnInit();
    }

    /// <summary>
    /// OnClear must run first, because it still uses the model entity and the dictionaries that are
    /// released below.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_PetRaceSecBtn.ClearGeneralObjects();
        m_Com_PetRaceSecBtn = null;
        m_Com_PetRaceButton.ClearGeneralObjects();
        m_Com_PetRaceButton = null;
        m_URollv_PetTypeList = null;
        m_Txt_PetName = null;
        m_Com_PetAnimator.ClearGeneralObjects();
        m_Com_PetAnimator = null;
        m_Img_AttributeFire = null;
        m_Txt_Fire = null;
        m_Img_AttributeWind = null;
        m_Txt_Wind = null;
        m_Img_AttributeEarth = null;
        m_Txt_Earth = null;
        m_Img_AttributeWater = null;
        m_Txt_Water = null;
        m_Com_Race.ClearGeneralObjects();
        m_Com_Race = null;
        m_Btn_Tip = null;
        m_Img_petType = null;
        m_Img_petFlg = null;
        m_Obj_CanRide = null;
        m_Btn_GetWay = null;
        m_URollv_HeadList = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Btn_OpenOutline = null;
        m_Img_Select = null;
        m_Txt_Describe = null;
        m_Tog_Base = null;
        m_Tog_Advance = null;
        m_Obj_Base = null;
        m_Txt_TotleNum = null;
        m_Com_PetTempAttrvital.ClearGeneralObjects();
        m_Com_PetTempAttrvital = null;
        m_Com_PetTempAttrstr.ClearGeneralObjects();
        m_Com_PetTempAttrstr = null;
        m_Com_PetTempAttrtgh.ClearGeneralObjects();
        m_Com_PetTempAttrtgh = null;
        m_Com_PetTempAttrquick.ClearGeneralObjects();
        m_Com_PetTempAttrquick = null;
        m_Com_PetTempAttrmagic.ClearGeneralObjects();
        m_Com_PetTempAttrmagic = null;
        m_Obj_ResetCost = null;
        m_Com_Reset.ClearGeneralObjects();
        m_Com_Reset = null;
        m_Obj_CannotReset = null;
        m_Txt_ResetCost = null;
        m_Com_ResetBase.ClearGeneralObjects();
        m_Com_ResetBase = null;
        m_Obj_CanNotResetBase = null;
        m_Obj_Advance = null;
        m_Txt_Fatal = null;
        m_Txt_Counterattack = null;
        m_Txt_Hit = null;
        m_Txt_Dodge = null;
        m_Txt_Skill = null;
        m_Txt_Forget = null;
        m_Txt_RefreshPrice = null;
        m_Txt_Poisoning = null;
        m_Txt_Unconscious = null;
        m_Txt_Petrification = null;
        m_Txt_Drunk = null;
        m_Txt_Chaos = null;
        m_Obj_Tips = null;
        m_Obj_GetWay = null;
        m_Btn_GetWaiBg = null;
        m_Btn_Store = null;
        m_Btn_Catch = null;
        m_Btn_Activity = null;
        m_Btn_Mission = null;
        m_Btn_SuperMarket = null;
        m_Btn_Convert = null;
    }

    /// <summary>
    /// This is the LoopListView2 item provider. It maps a flat list index to either a tree header
    /// (a race button) or one of that header's children (a sub-type toggle), using the shared
    /// tree's total-index lookup. It returns null for negative or unknown indices. Because rows are
    /// pooled, each call rebinds data, selection state and callbacks onto whatever wrapper belongs
    /// to the recycled GameObject.
    /// </summary>
    LoopListViewItem2 OnPageListChange(LoopListView2 listView, int index)
    {
        if (index < 0)
            return null;

        var countData = m_BookTreeView.QueryTreeItemByTotalIndex(index);
        if (countData == null)
        {
            return null;
        }
        if (!countData.IsChild(index))
        {
            //index 位置是 TreeView Item
            LoopListViewItem2 item = listView.NewListViewItem("Com_PetRaceButton");
            // The GameObject's hash code identifies a pooled row across calls. A returning row
            // therefore reuses its wrapper instead of being initialised again.
            int refItemId = item.gameObject.GetHashCode();
            Com_PetRaceButton itemScriptCache;
            if (petRaceBtnDict.ContainsKey(refItemId))
            {
                itemScriptCache = petRaceBtnDict[refItemId];
            }
            else
            {
                itemScriptCache = new Com_PetRaceButton();
                if (!item.IsInitHandlerCalled)
                {
                    item.IsInitHandlerCalled = true;
                }
                itemScriptCache.InitGeneralObjects(item.gameObject);
                petRaceBtnDict.Add(refItemId, itemScriptCache);
            }
            var data = countData.mData;
            itemScriptCache.SetData(data.name, data.index);

            if (m_selectTreeIndex != index)
            {
                itemScriptCache.SetSelected(false);
            }
            else
            {
                itemScriptCache.SetSelected(true);
            }
            // The callback captures the tree item index of this header, not the flat list index.
            // Clicking the header therefore opens the right branch wherever it currently sits in
            // the list.
            itemScriptCache.SetClickCallBack(raceId =>
            {
                OnClickTree(countData.mTreeItemIndex);
            });

            // While nothing has been chosen, the first header this method renders becomes the
            // highlighted one.
            if (nowSelectTree == null && m_selectTreeIndex == -1)
            {
                nowSelectTree = itemScriptCache;
                nowSelectTree.SetSelected(true);
            }
            return item;
        }
        //子类型
        else
        {
            var pageChild = countData.GetChildDataByIndex(index);

            LoopListViewItem2 item = listView.NewListViewItem("Com_PetRaceSecBtn");
            int refItemId = item.gameObject.GetHashCode();
            Com_PetRaceSecBtn itemScriptCache;
            if (petClassifyDict.ContainsKey(refItemId))
            {
                itemScriptCache = petClassifyDict[refItemId];
            }
            else
            {
                itemScriptCache = new Com_PetRaceSecBtn();
                if (!item.IsInitHandlerCalled)
                {
                    item.IsInitHandlerCalled = true;
                }
                itemScriptCache.InitGeneralObjects(item.gameObject);
                petClassifyDict.Add(refItemId, itemScriptCache);
            }

            itemScriptCache.SetData(pageChild);
            // The toggle is set without invoking its listener, so rendering a row never triggers a
            // selection. Only the row whose data equals the current sub-type shows as on.
            if (!pageChild.Equals(nowPageItemData))
            {
                itemScriptCache.m_Toggle.SetIsOnWithoutInvoke(false);
            }
            else
            {
                itemScriptCache.m_Toggle.SetIsOnWithoutInvoke(true);
            }
            // Clearing first is needed because the row is recycled. Otherwise the listeners from
            // earlier data would also fire and select stale sub-types.
            itemScriptCache.m_Toggle.onValueChanged.RemoveAllListeners();
            itemScriptCache.m_Toggle.onValueChanged.AddListener((ison) =>
            {
                if (ison)
                {
                    itemScriptCache.m_Toggle.SetIsOnWithoutInvoke(true);
                    OnClickClassify(pageChild);
                }
                else
                {
                    itemScriptCache.m_Toggle.SetIsOnWithoutInvoke(false);
                }
            });

            if (isOpen)
            {
                // IsOn is assigned here, unlike the silent setters above, so the listener does
                // fire. That runs OnClickClassify, then ShowPetHead, which clicks the first head
                // and shows its details.
                itemScriptCache.m_Toggle.IsOn = true;
                isOpen = false;
            }

            return item;
        }
    }

    /// <summary>
    /// index is the petHeadDict key of the clicked head, and it moves the selection marker there.
    /// The rest fills the detail view from petData and the config tables.
    /// </summary>
    private void ShowPet(int index, EnemyCommBaseConfig petData)
    {
        if (m_SelectPetHead != -1)
        {
            petHeadDict[m_SelectPetHead].m_Img_Select.gameObject.SetActive(false);
        }
        m_SelectPetHead = index;
        petHeadDict[index].m_Img_Select.gameObject.SetActive(true);

        m_Txt_PetName.text = petData.ETNAME;
        m_Com_Race.SetData(petData.ETTRIBE);
        // Each element icon is shown only for a positive value, and the text is the value divided
        // by 10 with integer division. For example, 35 shows "3", and 0 hides the icon with text
        // "0".
        m_Img_AttributeFire.gameObject.SetActive(petData.ETFIREAT > 0);
        m_Txt_Fire.text = $"{petData.ETFIREAT / 10}";
        m_Img_AttributeEarth.gameObject.SetActive(petData.ETEARTHAT > 0);
        m_Txt_Earth.text = $"{petData.ETEARTHAT / 10}";
        m_Img_AttributeWind.gameObject.SetActive(petData.ETWINDAT > 0);
        m_Txt_Wind.text = $"{petData.ETWINDAT / 10}";
        m_Img_AttributeWater.gameObject.SetActive(petData.ETWATERAT > 0);
        m_Txt_Water.text = $"{petData.ETWATERAT / 10}";

        // This equals the sum of the five caps shown below, since each adds 2 to its base and 5 ×
        // 2 = 10. With all bases at 20, each cap reads 22 and the total reads 110.
        m_Txt_TotleNum.text = (petData.ETBASEVITAL + petData.ETBASESTR + petData.ETBASETGH + petData.ETBASEQUICK + petData.ETBASEMAGIC + 10).ToString();
        m_Com_PetTempAttrvital.SetData("体力上限", petData.ETBASEVITAL + 2);
        m_Com_PetTempAttrstr.SetData("力量上限", petData.ETBASESTR + 2);
        m_Com_PetTempAttrtgh.SetData("强度上限", petData.ETBASETGH + 2);
        m_Com_PetTempAttrquick.SetData("速度上限", petData.ETBASEQUICK + 2);
        m_Com_PetTempAttrmagic.SetData("魔法上限", petData.ETBASEMAGIC + 2);

        m_Txt_Fatal.text = petData.ETCRITICAL.ToString();
        m_Txt_Counterattack.text = petData.ETCOUNTER.ToString();
        m_Txt_Hit.text = petData.ETHITRATE.ToString();
        m_Txt_Dodge.text = petData.ETAVOIDRATE.ToString();
        m_Txt_Skill.text = petData.ETSLOT.ToString();
        m_Txt_Forget.text = petData.ETAMNESIA.ToString();

        m_Txt_Poisoning.text = petData.ETPOISON.ToString();
        m_Txt_Unconscious.text = petData.ETSLEEP.ToString();
        m_Txt_Petrification.text = petData.ETSTONE.ToString();
        m_Txt_Drunk.text = petData.ETDRUNK.ToString();
        m_Txt_Chaos.text = petData.ETCONFUSION.ToString();
       
        // With the outline mode on, a pet that has a matching skin entry is shown in that skin
        // without an outline. Any other pet goes through SetPetData with the flag on. changeSkin
        // records which of the two happened, so that toggling off can restore the normal model.
        if (isOpenOutline)
        {
            var pefectSkinConfig = Manager<cfg.ConfigManager>.Instance.GetTbPefectPetSkinConfig().GetOrDefault(petData.ETIMGNUMBER);
            if (pefectSkinConfig != null)
            {
                mCharacterEntity.UIDisplaySys.SetAnimId((uint)pefectSkinConfig.SkinId);
                mCharacterEntity.UIDisplaySys.PlayIdle();
                mCharacterEntity.UIDisplaySys.SetOutline(false);
                changeSkin = true;
            }
            else
            {
                mCharacterEntity.SetPetData(petData, isOpenOutline);
                changeSkin = false;
            }
        }
        else
        {
            mCharacterEntity.SetPetData(petData, isOpenOutline);
        }
        
        var petBook = Manager<cfg.ConfigManager>.Instance.GetTbPetBookConfig().GetOrDefault(petData.ETTEMPNO);
        // Config text stores line breaks as a literal backslash followed by n. Those are turned
        // into real newlines here.
        if (petBook != null)
            m_Txt_Describe.text = petBook.Desc.Replace("\\n", "\n");
        else
            m_Txt_Describe.text = "";

        #region 洗点
        var resetCost = Manager<cfg.ConfigManager>.Instance.GetTbPetResetPriceConfig().GetOrDefault(petData.ETTEMPNO);
        // Without a price entry, only the "cannot reset" object is shown. With one, Flg chooses
        // between the plain text and the cost widget.
        if (resetCost == null)
        {
            m_Obj_CannotReset.gameObject.SetActive(true);
            m_Com_Reset.collector.gameObject.SetActive(false);
        }
        else
        {
            m_Obj_CannotReset.gameObject.SetActive(false);
            m_Com_Reset.collector.gameObject.SetActive(true);
            if (resetCost.Flg)
            {
                m_Txt_ResetCost.gameObject.SetActive(true);
                m_Obj_ResetCost.SetActive(false);
            }
            else
            {
                var cost = resetCost.GroomCost;
                // Only the item and currency cost types fill the widget. For any other type,
                // m_Com_Reset keeps whatever the previously shown pet set.
                if (cost.Type == (int)ItemAwardType.Item)
                {
                    m_Com_Reset.SetItem(cost.Id, cost.Count, "#5BA028", "#FF7E56",true,m_Uid);
                }
                else if (cost.Type == (int)ItemAwardType.Currency)
                {
                    m_Com_Reset.SetData(PlayerDataHolder.SelectPlayerUid, (PROTO_CURRENCY)cost.Id, cost.Count, false, "#8E460F", "#FF7E56");
                }
                m_Txt_ResetCost.gameObject.SetActive(false);
                m_Obj_ResetCost.SetActive(true);
            }
        }

        // The base-point reset always uses coins at the single configured amount, whatever pet is
        // selected.
        var baseResetCost = Manager<cfg.ConfigManager>.Instance.GetTbPetResetBaseConfig().ResetBasePointCost;
        m_Com_ResetBase.SetData(PlayerDataHolder.SelectPlayerUid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, baseResetCost, false, "#8E460F", "#FF7E56");
        #endregion

        // 图鉴上是否捕获
        if (petData.ETALBUMCANPETFLG == 0)
        {
            // Any capture flag value other than 0 gets the second sprite.
            SpriteLoaderExtension.LoadSpriteFromProject(m_Img_petFlg, "assets/res/art/ui/atlastex/CommonIconResource/nocatch.png");
        }
        else
        {
            SpriteLoaderExtension.LoadSpriteFromProject(m_Img_petFlg, "assets/res/art/ui/atlastex/CommonIconResource/catch.png");
        }

        // 宠物类型
        if (petData.ETRARE == 0)
        {
            // Rarity 0 and 1 have their own card sprites, and every other value, including
            // negatives, falls through to the third one.
            SpriteLoaderExtension.LoadSpriteFromProject(m_Img_petType, "assets/res/art/ui/atlastex/CommonIconResource/card_pu.png");
        }
        else if (petData.ETRARE == 1)
        {
            SpriteLoaderExtension.LoadSpriteFromProject(m_Img_petType, "assets/res/art/ui/atlastex/CommonIconResource/card_yin.png");
        }
        else
        {
            SpriteLoaderExtension.LoadSpriteFromProject(m_Img_petType, "assets/res/art/ui/atlastex/CommonIconResource/card_jin.png");
        }
        // 是否能上坐骑
        var rideList = Manager<cfg.ConfigManager>.Instance.GetTbPetRideConfig().DataList;
        bool isRide = false;
        for (int i = 0; i < rideList.Count; i++)
        {
            if (rideList[i].PetId == petData.ETTEMPNO)
            {
                isRide = true;
                break;
            }
        }
        m_Obj_CanRide.SetActive(isRide);
    }

    /// <summary>
    /// Only heads that are currently visible are updated, and hidden heads keep their old grey
    /// state until ShowPetHead sets it again. A pet counts as unlocked when its template number is
    /// a key in the unlock data for m_Uid.
    /// </summary>
    public void RefreshHeadState()
    {
        var unLockList = Manager<PetManager>.Instance.GetPetBoodUnlockData(m_Uid);
        foreach (var item in petHeadDict.Values)
        {
            if (item.collector.gameObject.activeSelf)
            {
                var petId = item.m_PetConfig.ETTEMPNO;
                item.SetHeadGrey(!unLockList.ContainsKey(petId));
            }
        }
    }

    /// <summary>
    /// Only BOOK events are handled. A payload for another uid is ignored, so updates for one
    /// character never grey or ungrey the heads of another.
    /// </summary>
    void OnEvent(PET_TYPE_EVENT type, object _obj)
    {
        if (type == PET_TYPE_EVENT.BOOK)
        {
            if ((_obj as Proto_SC_PetBook).KUid != m_Uid)
            {
                return;
            }
            RefreshHeadState();
        }
    }

    // 切角色
    // 页签索引，只在打开页面时使用
    public  void OnChangeUid(string uid,int findPet = -1)
    {
        m_Uid = uid;
        if (findPet != -1)
        {
            var enemyConfig = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(findPet);
            if (enemyConfig != null)
            {
                // Tree item 0 is collapsed first, so that only the pet's race branch is open once
                // OnClickTree runs.
                if (m_BookTreeView.IsTreeItemExpand(0))
                {
                    m_BookTreeView.SetItemExpand(0, false);
                }
                OnClickTree(enemyConfig.ETTRIBE);

                //找类型
                var childs = m_BookTreeView.GetTreeItem(enemyConfig.ETTRIBE).childDataList;
                for (int i = 0; i < childs.Count; i++)
                {
                    TreePageData childdata = childs[i];
                    bool exit = false;
                    if (childdata.index == enemyConfig.PetTypes)
                    {
                        // Only sub-type rows that have already been rendered, and so cached, are
                        // searched. Setting IsOn fires the listener, which rebuilds the heads for
                        // that sub-type.
                        foreach (var item in petClassifyDict.Values)
                        {
                            if (item.m_Data.Equals(childdata))
                            {
                                item.m_Toggle.IsOn = true;
                                exit = true;
                                break;
                            }
                        }
                    }
                    if (exit)
                    {
                        break;
                    }
                }

                // Invoking the head's click runs ShowPet for the requested pet, just like a user
                // tap.
                foreach (var item in petHeadDict.Values)
                {
                    if (item.m_PetConfig.ETTEMPNO == enemyConfig.ETTEMPNO)
                    {
                        item.Button.onClick.Invoke();
                    }
                }
            }
        }
        else
        {
            // nowPageItemData still equals its default until a sub-type has been chosen. In that
            // case there are no heads to refresh.
            if (nowPageItemData.Equals(default(TreePageData)))
            {
                return;
            }

            RefreshHeadState();
        }
    }

    /// <summary>
    /// The index is stored before the range check, so an out-of-range value is still recorded and
    /// affects header highlighting. The list count is then recomputed because opening a branch
    /// changes how many rows exist, and the view scrolls to that index.
    /// </summary>
    void OnClickTree(int treeIndex)
    {
        m_selectTreeIndex = treeIndex;
        if (treeIndex < 0 || treeIndex >= m_BookTreeView.TreeViewItemCount)
            return;

        m_BookTreeView.SetOtherUnExpand(treeIndex);
        mLoopListView.SetListItemCount(m_BookTreeView.GetTotalItemAndChildCount());
        mLoopListView.MovePanelToItemIndex(m_selectTreeIndex, 0);
    }

    void OnClickClassify(TreePageData pagedata)
    {
        nowPageItemData = pagedata;
        ShowPetHead();
    }

    /// <summary>
    /// This hides every head first and then shows only as many as the current list needs. Heads
    /// beyond that count stay hidden for reuse. New heads are cloned from the template head into
    /// the scroll content, and each one is rebound to its pet.
    /// </summary>
    void ShowPetHead()
    {
        foreach (var item in petHeadDict.Values)
        {
            item.collector.gameObject.SetActive(false);
        }
        // The list is looked up by the parent index and then the sub-type index, both taken from
        // the chosen tree page.
        var showPetList = Manager<PetManager>.Instance.petBookData[nowPageItemData.fatherIndex][nowPageItemData.index];
        var unLockList = Manager<PetManager>.Instance.GetPetBoodUnlockData(m_Uid);
        for (int i = 0; i < showPetList.Count; i++)
        {
            var petData = showPetList[i];
            // A for loop shares one i across all iterations, so this copy is what gives each click
            // closure its own position. Without it, every head would call ShowPet with the final
            // value of i.
            var index = i;

            Com_PetHead itemInstance;
            if (petHeadDict.ContainsKey(index))
            {
                itemInstance = petHeadDict[index];
            }
            else
            {
                itemInstance = new Com_PetHead();
                GameObject obj = GameObject.Instantiate(m_Com_PetHead.collector.gameObject, m_URollv_HeadList.content);
                itemInstance.InitGeneralObjects(obj);
                petHeadDict.Add(index, itemInstance);
            }
            itemInstance.collector.gameObject.SetActive(true);
            itemInstance.SetData(petData, true);
            itemInstance.SetHeadGrey(!unLockList.ContainsKey(petData.ETTEMPNO));
            // The same head object serves different pets across sub-types, so old listeners must
            // go before binding this pet.
            itemInstance.Button.onClick.RemoveAllListeners();
            itemInstance.Button.onClick.AddListener(() =>
            {
                ShowPet(index, petData);
            });

            // Clicking the first head automatically keeps the detail view in step with the newly
            // chosen sub-type.
            if (index == 0)
            {
                itemInstance.Button.onClick.Invoke();
            }
        }
    }

    void ShowBaseAttr(bool showbase)
    {
        m_Obj_Base.SetActive(showbase);
        m_Obj_Advance.SetActive(!showbase);
    }

    /// <summary>
    /// Every get-way button is hidden first. Then only those whose source id appears among the
    /// pet's configured resources are shown and bound. The popup opens only when the pet has a book
    /// config entry, so without one nothing appears.
    /// </summary>
    void OnClickGetWay()
    {
        if (m_SelectPetHead == -1)
        {
            return;
        }
        var petData = petHeadDict[m_SelectPetHead].m_PetConfig;
        var get = Manager<cfg.ConfigManager>.Instance.GetTbPetBookConfig().GetOrDefault(petData.ETTEMPNO);
        foreach (var item in m_GetWayBtn.Values)
        {
            item.gameObject.SetActive(false);
        }
        if (get != null)
        {
            var ids = get.GetWay;
            var resources = Manager<cfg.ConfigManager>.Instance.GetTbItemResourceConfig().DataMap;
            for (int i = 0; i < ids.Count; i++)
            {
                cfg.Item.ItemResourceConfig sorce;
                // sorce is declared inside the loop, so each closure below captures its own
                // resource and its own Id.
                if (resources.TryGetValue(ids[i],out sorce))
                {
                    if (m_GetWayBtn.ContainsKey(sorce.SourceId))
                    {
                        var btn = m_GetWayBtn[sorce.SourceId];
                        btn.onClick.RemoveAllListeners();
                        btn.onClick.AddListener(() => { OnClickGoto(sorce.Id); });
                        m_GetWayBtn[sorce.SourceId].gameObject.SetActive(true);
                    }
                }
            }
            m_Obj_GetWay.SetActive(true);
        }
    }

    /// <summary>
    /// The Id passed in is handed to the item manager, and the pet book panel is then closed.
    /// </summary>
    void OnClickGoto(int sourceId)
    {
        Manager<ItemManager>.Instance.GoToSource(sourceId);
        UIManager.GetUIPanel<PetBookPanel>().Close();
    }

    bool isOpenOutline = false;
    bool changeSkin = false;

    /// <summary>
    /// Turning the mode on either swaps to the pet's matching skin, remembered in changeSkin, or
    /// else turns on the outline. Turning it off reverses whichever of those happened: it restores
    /// the animation id from ETIMGNUMBER or removes the outline. The model is not reloaded in
    /// either case.
    /// </summary>
    void OnClickOpenOutlineCallback()
    {
        isOpenOutline = !isOpenOutline;

        var petData = petHeadDict[m_SelectPetHead].m_PetConfig;

        if (isOpenOutline)
        {
            var pefectSkinConfig = Manager<cfg.ConfigManager>.Instance.GetTbPefectPetSkinConfig().GetOrDefault(petData.ETIMGNUMBER);
            if (pefectSkinConfig != null)
            {
                mCharacterEntity.UIDisplaySys.SetAnimId((uint)pefectSkinConfig.SkinId);
                mCharacterEntity.UIDisplaySys.PlayIdle();
                changeSkin = true;
            }
            else
            {
                mCharacterEntity.UIDisplaySys.SetOutline(isOpenOutline);
            }
        }
        else
        {
            if (changeSkin)
            {
                changeSkin = false;
                mCharacterEntity.UIDisplaySys.SetAnimId((uint)petData.ETIMGNUMBER);
                mCharacterEntity.UIDisplaySys.PlayIdle();
                mCharacterEntity.UIDisplaySys.SetOutline(false);
            }
            else
            {
                mCharacterEntity.UIDisplaySys.SetOutline(isOpenOutline);
            }
        }

        m_Img_Select.gameObject.SetActive(isOpenOutline);
    }
}
