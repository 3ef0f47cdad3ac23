/*
 * Shows one uid's crystal warehouse as ten horizontally snapping pages of item slots in a
 * LoopListView2, with page toggles that follow the snapped page. Open(info) copies the items into
 * m_ItemDatas before showing, then OnShow builds toggles, listeners and the list view.
 * OnGetItemByIndex fills each page's slots from m_ItemDatas, starting at pageIndex times the slots
 * per page. A slot click either opens one item's detail popup, whose take-out goes through
 * TakeOutItem, or, in multi-select mode, records list positions in multiTakeOutList. The confirm
 * buttons turn those positions into store Index values for ActivityManager. Luck_Crystal_WareHouse
 * events for the same uid update the data, redraw pages and drop selections.
 */
using cfg;
using Hotfix;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LuckCrystalWarehousePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/luckcrystalpanel/luckcrystalwarehousepanel.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Button m_Btn_Background;
    public CustomButton m_Btn_Close;
    public UnityEngine.UI.ScrollRect m_URollv_Warehouse;
    public Com_CardWarehousePage m_Com_CardWarehousePage;
    public UnityEngine.UI.Toggle m_UTog_page1;
    public UnityEngine.UI.Toggle m_UTog_page2;
    public UnityEngine.UI.Toggle m_UTog_page3;
    public UnityEngine.UI.Toggle m_UTog_page4;
    public UnityEngine.UI.Toggle m_UTog_page5;
    public UnityEngine.UI.Toggle m_UTog_page6;
    public UnityEngine.UI.Toggle m_UTog_page7;
    public UnityEngine.UI.Toggle m_UTog_page8;
    public UnityEngine.UI.Toggle m_UTog_page9;
    public UnityEngine.UI.Toggle m_UTog_page10;
    public UnityEngine.GameObject m_Obj_Nomal;
    public CustomButton m_Btn_ItemMore;
    public CustomButton m_Btn_TakeOutAll;
    public UnityEngine.GameObject m_Obj_More;
    public UnityEngine.UI.Button m_Btn_MoreBg;
    public CustomButton m_Btn_TakeOut;
    public CustomButton m_Btn_Del;
    public UnityEngine.GameObject m_Obj_MultiMode;
    public CustomButton m_Btn_Calcel;
    public CustomButton m_Btn_Sure;
    public CustomButton m_Btn_DelSure;

    /// <summary>
    /// Sets both the list view's item count and the valid snap range. m_PageTogs holds ten toggles,
    /// so pages past ten would have no dot, which UpdateAllDots checks for.
    /// </summary>
    private int maxPage = 10;
    private string m_Uid;
    private UnityEngine.UI.Toggle[] m_PageTogs;
    private int selectItemIndex = -1;
    private SuperScrollView.LoopListView2 mLoopListView;
    private List<Proto_CrystalHouseItem> m_ItemDatas;
    /// <summary>
    /// Keyed by the page GameObject's hash code, so a recycled page object reuses its
    /// Com_CardWarehousePage wrapper instead of being bound again.
    /// </summary>
    private Dictionary<int, Com_CardWarehousePage> pageDict;
    private Hotfix.Core.MEventHandle m_Event;
    /// <summary>
    /// True during both batch take-out and batch delete; which one is active shows only in whether
    /// m_Btn_Sure or m_Btn_DelSure is visible.
    /// </summary>
    private bool multiChose = false;
    /// <summary>
    /// Holds positions in m_ItemDatas, not store Index values; both confirm handlers translate them
    /// just before sending.
    /// </summary>
    private List<int> multiTakeOutList;
    /// <summary>
    /// Free bag slots counted on entering batch take-out. It caps the selection only while
    /// m_Btn_Sure is visible, so delete mode has no cap.
    /// </summary>
    int emptyBagCount;
    private GameObject m_SelectItem;
    private Proto_SC_CrystalHouse m_Info;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] _ref = collector.ReferenceMap;
        m_Btn_Background = _ref[0] as UnityEngine.UI.Button;
        m_Btn_Close = _ref[1] as CustomButton;
        m_URollv_Warehouse = _ref[2] as UnityEngine.UI.ScrollRect;
        ReferenceCollector Com_CardWarehousePage_collector = _ref[3] as ExportUI;
        m_Com_CardWarehousePage = new Com_CardWarehousePage();
        m_Com_CardWarehousePage.InitGeneralObjects(Com_CardWarehousePage_collector);
        m_UTog_page1 = _ref[4] as UnityEngine.UI.Toggle;
        m_UTog_page2 = _ref[5] as UnityEngine.UI.Toggle;
        m_UTog_page3 = _ref[6] as UnityEngine.UI.Toggle;
        m_UTog_page4 = _ref[7] as UnityEngine.UI.Toggle;
        m_UTog_page5 = _ref[8] as UnityEngine.UI.Toggle;
        m_UTog_page6 = _ref[9] as UnityEngine.UI.Toggle;
        m_UTog_page7 = _ref[10] as UnityEngine.UI.Toggle;
        m_UTog_page8 = _ref[11] as UnityEngine.UI.Toggle;
        m_UTog_page9 = _ref[12] as UnityEngine.UI.Toggle;
        m_UTog_page10 = _ref[13] as UnityEngine.UI.Toggle;
        m_Obj_Nomal = _ref[14] as UnityEngine.GameObject;
        m_Btn_ItemMore = _ref[15] as CustomButton;
        m_Btn_TakeOutAll = _ref[16] as CustomButton;
        m_Obj_More = _ref[17] as UnityEngine.GameObject;
        m_Btn_MoreBg = _ref[18] as UnityEngine.UI.Button;
        m_Btn_TakeOut = _ref[19] as CustomButton;
        m_Btn_Del = _ref[20] as CustomButton;
        m_Obj_MultiMode = _ref[21] as UnityEngine.GameObject;
        m_Btn_Calcel = _ref[22] as CustomButton;
        m_Btn_Sure = _ref[23] as CustomButton;
        m_Btn_DelSure = _ref[24] as CustomButton;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null;
        m_Btn_Close = null;
        m_URollv_Warehouse = null;
        m_Com_CardWarehousePage.ClearGeneralObjects();
        m_Com_CardWarehousePage = null;
        m_UTog_page1 = null;
        m_UTog_page2 = null;
        m_UTog_page3 = null;
        m_UTog_page4 = null;
        m_UTog_page5 = null;
        m_UTog_page6 = null;
        m_UTog_page7 = null;
        m_UTog_page8 = null;
        m_UTog_page9 = null;
        m_UTog_page10 = null;
        m_Obj_Nomal = null;
        m_Btn_ItemMore = null;
        m_Btn_TakeOutAll = null;
        m_Obj_More = null;
        m_Btn_MoreBg = null;
        m_Btn_TakeOut = null;
        m_Btn_Del = null;
        m_Obj_MultiMode = null;
        m_Btn_Calcel = null;
        m_Btn_Sure = null;
        m_Btn_DelSure = null;
    }
    public LuckCrystalWarehousePanel() : base(EUILayer.Layer2, EUIRepelType.None, EUIRepelType.GuideAndMainScenceUIAlphaSwitch_1_TimerOut_5, 0)
    {
    }

    /// <summary>
    /// Use this rather than the bare Open, so that m_Uid and m_ItemDatas exist before OnShow and
    /// OnGetItemByIndex read them. Null Items gives an empty list.
    /// </summary>
    public void Open(Proto_SC_CrystalHouse info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        m_ItemDatas = new List<Proto_CrystalHouseItem>();
        if(m_Info.Items != null)
        { 
            m_ItemDatas.AddRange(m_Info.Items); 
        }
  
        Open();
    }

    protected override void OnShow()
    {
        m_PageTogs = new UnityEngine.UI.Toggle[]
        {
            m_UTog_page1,
            m_UTog_page2,
            m_UTog_page3,
            m_UTog_page4,
            m_UTog_page5,
            m_UTog_page6,
            m_UTog_page7,
            m_UTog_page8,
            m_UTog_page9,
            m_UTog_page10
        };
        pageDict = new Dictionary<int, Com_CardWarehousePage>();
        m_Event = Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent);
        multiTakeOutList = new List<int>();
        for (int i = 0; i < m_PageTogs.Length; i++)
        {
            int index = i;
            // The copied index keeps each listener tied to its own page. Turning a toggle on snaps
            // the list to that page, unless the current page is out of range or is already that
            // page. Dots set while scrolling use SetIsOnWithoutNotify, so scrolling never loops
            // back into this listener.
            m_PageTogs[index].onValueChanged.AddListener((bool ison) =>
            {
                if (ison == true)
                {
                    int currentActivePageIndex = mLoopListView.CurSnapNearestItemIndex;
                    if (currentActivePageIndex < 0 || currentActivePageIndex >= maxPage)
                    {
                        return;
                    }
                    if (index == currentActivePageIndex)
                        return;
                    mLoopListView.SetSnapTargetItemIndex(index);
                }
            });
        }

        m_Btn_Background.onClick.AddListener(Close);

        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_MoreBg.onClick.AddListener(() => { m_Obj_More.SetActive(false); });
        m_Btn_ItemMore.onClick.AddListener(() => { m_Obj_More.SetActive(true); });
        // Take-out-all sends only the uid, with no index list.
        m_Btn_TakeOutAll.onClick.AddListener(() =>
        {
            Manager<ActivityManager>.Instance.SendLuckCrystalMsg("仓库取出", m_Uid);
        });

        // Has an effect only when no multi mode is active. A full bag (zero free cells) shows a
        // tip, closes the More menu and stays in normal mode. Otherwise it saves the free count as
        // the selection cap and swaps the normal bar for the multi bar with the take-out confirm
        // button.
        m_Btn_TakeOut.onClick.AddListener(() =>
        {  
            if(!multiChose)
            {
                emptyBagCount = GetEmptyCellCount();
                if (emptyBagCount == 0)
                {
                    Manager<NotifyManager>.Instance.Tip("背包已满，请先整理背包");
                    m_Obj_More.SetActive(false);
                    return;
                }
                multiChose = true;
                Manager<NotifyManager>.Instance.Tip("请选择要批量取出的道具");
                multiTakeOutList.Clear();
                m_Obj_More.SetActive(false);
                m_Obj_Nomal.SetActive(false);
                m_Obj_MultiMode.SetActive(true);
                m_Btn_DelSure.gameObject.SetActive(false);
                m_Btn_Sure.gameObject.SetActive(true);

            }

        });

        m_Btn_Del.onClick.AddListener(EnterMulitDelModel);
        m_Btn_DelSure.onClick.AddListener(OnClickDelSure);

        // Multi mode ends before the empty check, so confirming with nothing picked just returns
        // to the normal bar. Positions map to store Index values; positions [0, 5] send the Index
        // of the first and sixth entries.
        m_Btn_Sure.onClick.AddListener(() =>
        {
            multiChose = false;
            m_Obj_Nomal.SetActive(true);
            m_Obj_MultiMode.SetActive(false);
            if (multiTakeOutList.Count == 0)
                return;
            List<int> lst = new List<int>();
            for(int i = 0; i < multiTakeOutList.Count; i++)
            {
                lst.Add(m_ItemDatas[multiTakeOutList[i]].Index);
            }
            Manager<ActivityManager>.Instance.SendLuckCrystalMsg("仓库取出", m_Uid, whTakeOutList:lst);
            multiTakeOutList.Clear();
        });

        // Highlights are cleared on every cached page, on screen or not, only when something was
        // picked.
        m_Btn_Calcel.onClick.AddListener(() =>
        {
            multiChose = false;
            m_Obj_Nomal.SetActive(true);
            m_Obj_MultiMode.SetActive(false);
            if (multiTakeOutList.Count > 0)
            {
                CleanSelect();
            }
            multiTakeOutList.Clear();
        });

        SuperScrollView.LoopListViewInitParam initParam = SuperScrollView.LoopListViewInitParam.CopyDefaultInitParam();
        initParam.mSnapVecThreshold = 99999;
        mLoopListView = m_URollv_Warehouse.GetComponent<SuperScrollView.LoopListView2>();
        mLoopListView.mOnBeginDragAction = OnBeginDrag;
        mLoopListView.mOnDragingAction = OnDraging;
        mLoopListView.mOnEndDragAction = OnEndDrag;
        mLoopListView.mOnSnapNearestChanged = OnSnapNearestChanged;

        mLoopListView.InitListView(maxPage, OnGetItemByIndex, initParam);
        //下面这个函数，第一个参数是item的数量，第二个参数是是否重新定位所有item的位置
        mLoopListView.SetListItemCount(maxPage);
        //刷新所有的显示item
        mLoopListView.RefreshAllShownItem();
        // Lights the first dot without firing its listener, so the list is not asked to snap while
        // it is still being set up.
        ResetDots();
    }

    /// <summary>
    /// Hides any single-item highlight, clears the page wrappers, unsubscribes m_Event and resets
    /// the selection state. pageDict and m_ItemDatas are nulled, so showing again needs Open(info)
    /// and OnShow to rebuild them.
    /// </summary>
    protected override void OnDestroy()
    {
        if(m_SelectItem != null)
        {
            m_SelectItem.SetActive(false);
        }
        m_SelectItem = null;
        foreach(var data in pageDict)
        {
            data.Value.ClearGeneralObjects();
        }
        pageDict.Clear();
        pageDict = null;
        m_ItemDatas.Clear();
        m_ItemDatas = null;

        mLoopListView = null;
        Manager<ActivityManager>.Instance.OnEvent.Remove(m_Event);
        m_Event = null;
        selectItemIndex = -1;
        multiChose = false;
        multiTakeOutList.Clear();
    }
    private void OnBeginDrag()
    {

    }
    private void OnDraging()
    {

    }
    /// <summary>
    /// Picks the page to settle on after a drag. A release slower than 50 snaps back to the nearest
    /// page. A faster one uses the x of the nearest page's left-bottom corner in the viewport. With
    /// positive x and rightward velocity it goes back a page, e.g. nearest 3, x 20, velocity 300
    /// gives 2. With negative x and leftward velocity it goes forward a page. With x exactly 0 the
    /// velocity sign alone decides.
    /// </summary>
    private void OnEndDrag()
    {
        float velocity = mLoopListView.ScrollRect.velocity.x;

        int index = mLoopListView.CurSnapNearestItemIndex;
        //避免反弹  出现闪烁
        SuperScrollView.LoopListViewItem2 item = mLoopListView.GetShownItemByItemIndex(index);
        //超出左边界 是空 
        if (item == null)
        {
            mLoopListView.ClearSnapData();
            return;
        }
        if (Mathf.Abs(velocity) < 50)
        {
            mLoopListView.SetSnapTargetItemIndex(index);
        }
        else
        {
            Vector3 distanceFromCenter = mLoopListView.GetItemCornerPosInViewPort(item, SuperScrollView.ItemCornerEnum.LeftBottom);
            if (distanceFromCenter.x > 0)
            {
                if (velocity > 0)
                {
                    mLoopListView.SetSnapTargetItemIndex(index - 1);
                }
                else
                {
                    mLoopListView.SetSnapTargetItemIndex(index);
                }
            }
            else if (distanceFromCenter.x < 0)
            {
                if (velocity > 0)
                {
                    mLoopListView.SetSnapTargetItemIndex(index);
                }
                else
                {
                    mLoopListView.SetSnapTargetItemIndex(index + 1);
                }
            }
            else
            {
                if (velocity > 0)
                {
                    mLoopListView.SetSnapTargetItemIndex(index - 1);
                }
                else
                {
                    mLoopListView.SetSnapTargetItemIndex(index + 1);
                }
            }

        }
    }

    private void OnSnapNearestChanged(SuperScrollView.LoopListView2 listView, SuperScrollView.LoopListViewItem2 item)
    {
        UpdateAllDots();
    }
    /// <summary>
    /// Ignores a nearest index outside maxPage or past the toggle count; otherwise it turns that
    /// page's dot on without notifying.
    /// </summary>
    private void UpdateAllDots()
    {
        int toActiveDotIndex = mLoopListView.CurSnapNearestItemIndex;
        if (toActiveDotIndex < 0 || toActiveDotIndex >= maxPage)
        {
            return;
        }
        int totalToggle = m_PageTogs.Length;
        if (toActiveDotIndex >= totalToggle)
        {
            return;
        }
        RefreshAllDots(toActiveDotIndex);
    }

    private void RefreshAllDots(int selectedIndex)
    {
            m_PageTogs[selectedIndex].SetIsOnWithoutNotify(true);
    }

    private void ResetDots()
    {
        m_PageTogs[0].SetIsOnWithoutNotify(true);
    }
    /// <summary>
    /// Slot index is pageIndex * size + i; with 25 slots per page, page 2 slot 3 is item 53. Old
    /// click listeners are removed first because recycled page objects keep them. In multi mode
    /// each highlight is set from multiTakeOutList; outside it, highlights are left as they are.
    /// Slots past the data count are emptied and get no click handler.
    /// </summary>
    SuperScrollView.LoopListViewItem2 OnGetItemByIndex(SuperScrollView.LoopListView2 listView, int pageIndex)
    {
        if (pageIndex < 0 || pageIndex >= maxPage)
        {
            return null;
        }
        SuperScrollView.LoopListViewItem2 item = listView.NewListViewItem("Com_CardWarehousePage");
        Com_CardWarehousePage itemScript;
        int id = item.gameObject.GetHashCode();
        if (pageDict.ContainsKey(id))
        {
            itemScript = pageDict[id];
        }
        else
        {
            itemScript = new Com_CardWarehousePage();
            itemScript.InitGeneralObjects(item.gameObject);
            pageDict.Add(id, itemScript);
        }
        //如果是新创建的item
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
        }
        Com_Item[] pageItems = itemScript.com_Items;
        int size = pageItems.Length;
        int startIndex = pageIndex * size;
        for (int i = 0; i < size; ++i)
        {
            Com_Item elem = pageItems[i];
            elem.m_Button.onClick.RemoveAllListeners();
            int index = startIndex + i;
            if (multiChose)
            {
                if (multiTakeOutList.Contains(index))
                {
                    elem.m_Obj_Select.SetActive(true);
                }
                else
                {
                    elem.m_Obj_Select.SetActive(false);
                }
            }

            if (index < m_ItemDatas.Count)
            {
               Proto_ItemData itemData = m_ItemDatas[index].Item;
                elem.SetData(itemData, true);
                // In single mode the click hides the previous highlight, opens the popup with the
                // take-out and hide callbacks, highlights this slot and stores its store Index. In
                // multi mode it toggles the slot's membership. Adding is refused in take-out mode
                // once the selection reaches emptyBagCount; with 3 free cells, the fourth pick
                // shows a tip.
                elem.m_Button.onClick.AddListener(() =>
                {
                    if (!multiChose)
                    {
                        if (m_SelectItem != null)
                        {
                            m_SelectItem.SetActive(false);
                        }
                        Manager<ItemManager>.Instance.ShowItem(itemData, new Vector2(-440, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT, TakeOutItem, OnShowItemHideCallback);
                        m_SelectItem = elem.m_Obj_Select;
                        m_SelectItem.SetActive(true);
                        selectItemIndex = m_ItemDatas[index].Index;
                    }
                    else
                    {
                        if (!elem.m_Obj_Select.activeSelf)
                        {
                            if (m_Btn_Sure.gameObject.activeSelf && multiTakeOutList.Count >= emptyBagCount)
                            {
                                Manager<NotifyManager>.Instance.Tip("超出背包剩余容量");
                                return;
                            }
                            elem.m_Obj_Select.SetActive(true);
                            multiTakeOutList.Add(index);
                        }
                        else
                        {
                            elem.m_Obj_Select.SetActive(false);
                            if (multiTakeOutList.Contains(index))
                            {
                                multiTakeOutList.Remove(index);
                            }
                        }
                    }

                });
            }
            else
            {
                elem.SetEmpty(false);
            }
        }
        return item;
    }

    /// <summary>
    /// Runs when the detail popup hides; it clears only the highlight, not selectItemIndex.
    /// </summary>
    private void OnShowItemHideCallback()
    {
        if(m_SelectItem != null)
        {
            m_SelectItem.SetActive(false);
        }
        m_SelectItem = null;
    }

    /// <summary>
    /// A reply with Clear set replaces the list; otherwise its items are appended. Events for other
    /// uids are ignored.
    /// </summary>
    private void OnEvent(ACTIVITY_TYPE_EVENT type, object obj)
    {
        if(type == ACTIVITY_TYPE_EVENT.Luck_Crystal_WareHouse)
        {
            Proto_SC_CrystalHouse _info = obj as Proto_SC_CrystalHouse;
            if (_info.KUid != m_Uid)
                return;
            if(_info.Clear)
            {
                m_ItemDatas.Clear();
            }
            if (_info.Items != null)
            {
                m_ItemDatas.AddRange(_info.Items);
            }
            // Selections are cleared after every storehouse update since data positions may have
            // moved.
            multiTakeOutList.Clear();
            mLoopListView.RefreshAllShownItem();
            CleanSelect();
        }
    }

    private void TakeOutItem(ITEM_INFO_CLICK_TYPE type, int index)
    {
        // selectItemIndex is the store Index of the last clicked item, which an update does not
        // move; -1 means none was picked since the panel last opened.
        if (type == ITEM_INFO_CLICK_TYPE.TAKEOUT && selectItemIndex != -1)
        {
            Manager<ActivityManager>.Instance.SendLuckCrystalMsg("仓库取出", m_Uid, 0, new List<int> { selectItemIndex });
        }
    }

    /// <summary>
    /// Counts bag cells from PACK_ITEM_START_INDEX up to the player's itemGridNum that are null or
    /// have useFlag 0; if that range covers 30 cells and 5 are in use, the result is 25.
    /// </summary>
    public int GetEmptyCellCount()
    {
        List<ItemData> lst = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        int emptyCount = 0;
        for (int i = CharacterDefine.PACK_ITEM_START_INDEX; i < PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum; i++)
        {
            if (lst[i] == null || lst[i].useFlag == 0)
            {
                emptyCount += 1;
            }
        }
        return emptyCount;
    }

    /// <summary>
    /// Runs over every cached page wrapper, including pages that are off screen.
    /// </summary>
    private void CleanSelect()
    {
        foreach (var data in pageDict)
        {
            data.Value.CleanSelect();
        }
    }

    /// <summary>
    /// Same layout switch as batch take-out, but with no bag-space check, no cap on picks, and the
    /// delete confirm button shown instead.
    /// </summary>
    private void EnterMulitDelModel()
    {
        if (!multiChose)
        {
            multiChose = true;
            Manager<NotifyManager>.Instance.Tip("请选择要批量删除的道具");
            multiTakeOutList.Clear();
            m_Obj_More.SetActive(false);
            m_Obj_Nomal.SetActive(false);
            m_Obj_MultiMode.SetActive(true);
            m_Btn_DelSure.gameObject.SetActive(true);
            m_Btn_Sure.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Mirrors the take-out confirm: it leaves multi mode first, maps positions to store Index
    /// values, then sends the delete request and clears the selection.
    /// </summary>
    private void OnClickDelSure()
    {
        multiChose = false;
        m_Obj_Nomal.SetActive(true);
        m_Obj_MultiMode.SetActive(false);
        if (multiTakeOutList.Count == 0)
            return;
        List<int> lst = new List<int>();
        for (int i = 0; i < multiTakeOutList.Count; i++)
        {
            lst.Add(m_ItemDatas[multiTakeOutList[i]].Index);
        }
         Manager<ActivityManager>.Instance.SendLuckCrystalMsg("仓库删除", m_Uid, 0, lst);
        multiTakeOutList.Clear();
    }
}
