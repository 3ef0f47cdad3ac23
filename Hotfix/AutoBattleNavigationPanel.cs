/*
 * Builds the auto-battle navigation window, with a two-level list of level ranges and their battle
 * spots on one side and, for the chosen spot, a paged view of its monsters, recommended level,
 * element values and prerequisite task. InitItem turns TaskManager's AutoBattleNavigationConfig
 * into a tree, and LoopListView2 asks OnPageListChange for each visible tab item. A tab click runs
 * OnClickTree, then OnClickChildCallback, then ShowPetInfo, which also records m_Data, m_level and
 * m_task. The Go and Transmit buttons read those fields, so they rely on ShowPetInfo having run
 * for the current selection. Com_AutoBattleNavigationTemplate fills one monster card from the
 * enemy table and owns a character model for it.
 */
using System;
using System.Collections.Generic;
using cfg.Battle;
using cfg.Pet;
using cfg.Task;
using DG.Tweening;
using Proto;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI代码生成类，请不要手动修改！
/// UI名称：AutoBattleNavigationPanel
/// </summary>
public class AutoBattleNavigationPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/autobattlenavigationpanel.prefab";

    /// <summary>
    /// Source of every widget below; InitGeneralObjects reads its ReferenceMap by position, so the
    /// slot order in the prefab must match the indices used there.
    /// </summary>
    public ReferenceCollector collector;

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

    public ScrollRect m_Rollv_NameScrollView;

    public Com_AutoBattleNavPageBtn m_Com_AutoBattleNavPageBtn;

    public Com_AutoBattleNavPageSecondBtn m_Com_AutoBattleNavPageSecondBtn;

    public TextMeshProUGUI m_Txt_PeopleNum;

    public Image m_Img_AttributeFire;

    public TextMeshProUGUI m_Txt_Fire;

    public Image m_Img_AttributeWind;

    public TextMeshProUGUI m_Txt_Wind;

    public Image m_Img_AttributeEarth;

    public TextMeshProUGUI m_Txt_Earth;

    public Image m_Img_AttributeWater;

    public TextMeshProUGUI m_Txt_Water;

    public GameObject m_Obj_PredecessorTask;

    public TextMeshProUGUI m_Txt_PredecessorTask;

    public GameObject m_Obj_ScrollViewRoot;

    public ScrollRect m_Rollv_ScrollView;

    public RectTransform m_Tran_TemplateRoot;

    public Com_AutoBattleNavigationTemplate m_Com_AutoBattleNavigationTemplate;

    public RectTransform m_Tran_Raw;

    public Toggle m_Tog_Raw1;

    public Com_Empty m_Com_Empty;

    public CustomButton m_Btn_Go;

    public CustomButton m_Btn_Transmit;

    public TextMeshProUGUI m_Txt_Transmit;

    public Com_Currency m_Currency;

    /// <summary>
    /// List view that draws the tree tabs; its item count always comes from
    /// m_TreeView.GetTotalItemAndChildCount, which changes whenever a tab is expanded or collapsed.
    /// </summary>
    private LoopListView2 m_LoopListView;
    /// <summary>
    /// Wrappers for pooled first-level tab objects, keyed by the hash code of the pooled
    /// GameObject, so a recycled list item reuses its wrapper instead of binding a new one.
    /// </summary>
    private Dictionary<int, Com_AutoBattleNavPageBtn> m_BtnDict;
    /// <summary>
    /// Same caching scheme as m_BtnDict, for second-level tab items.
    /// </summary>
    private Dictionary<int, Com_AutoBattleNavPageSecondBtn> m_SecondBtnDict;
    /// <summary>
    /// Tree of level-range tabs, each holding its battle spots as children; it maps a flat list
    /// index to either a tab or a child.
    /// </summary>
    private TreeViewItemCountMgr<TreePageData> m_TreeView;

    /// <summary>
    /// Index of the selected level-range tab. It is also the position of the matching entry when
    /// AutoBattleNavigationConfig is enumerated, which ShowPetInfo depends on.
    /// </summary>
    private int m_SelectTreeIndex = 0;
    /// <summary>
    /// Index of the selected battle spot within the selected tab; it is reset to 0 whenever a tab
    /// is clicked.
    /// </summary>
    private int m_SelectChildIndex = 0;
    /// <summary>
    /// Pooled page containers, each cloned from m_Tran_TemplateRoot into the scroll content and
    /// holding up to three monster cards; they are hidden and reused, never destroyed.
    /// </summary>
    private List<Transform> m_TemplateList;
    /// <summary>
    /// Pooled monster cards indexed by the monster's position in MonsterID. Card k is created under
    /// page k / 3 and stays there, so reuse by index keeps each card on the right page.
    /// </summary>
    private List<Com_AutoBattleNavigationTemplate> m_AutoTemplateList;

    /// <summary>
    /// Pager on the scroll root; ShowPetInfo sets its page count and the page toggles tell it which
    /// page to move to.
    /// </summary>
    private SmoothMoveImage m_SmoothMoveImage;
    /// <summary>
    /// Pooled page-indicator toggles cloned from m_Tog_Raw1, one per page, all placed in the
    /// ToggleGroup on m_Tran_Raw.
    /// </summary>
    private List<Toggle> m_RawList;
    /// <summary>
    /// True when the player's level reaches the shown spot's first recommended level; Go and
    /// Transmit refuse to proceed while it is false.
    /// </summary>
    private bool m_level = false;
    /// <summary>
    /// True when the shown spot has no prerequisite task or that task is finished; it gates Go and
    /// Transmit like m_level.
    /// </summary>
    private bool m_task = false;
    /// <summary>
    /// Config of the shown spot's prerequisite task, used for its name in the tips; it is only set
    /// when the spot has a prerequisite.
    /// </summary>
    private MissionInfoConfig m_missConfig;
    /// <summary>
    /// Navigation entry currently shown; Go uses its WayId and Transmit sends its Id.
    /// </summary>
    private AutoBattleNavigation m_Data;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds every widget by fixed position in ReferenceMap. Nested components are wrapped in a new
    /// instance and bound from their own ExportUI, and ClearGeneralObjects releases those wrappers
    /// the same way.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var protoTypes = collector.ReferenceMap;

        this.m_Btn_Close = protoTypes[0] as CustomButton;
            
        this.m_Txt_Title = protoTypes[1] as TextMeshProUGUI;
            
        this.m_Obj_TabList = protoTypes[2] as GameObject;
            
        this.m_Tog_Tab_1 = protoTypes[3] as CustomToggle;
            
        this.m_Tog_Tab_2 = protoTypes[4] as CustomToggle;
            
        this.m_Tog_Tab_3 = protoTypes[5] as CustomToggle;
            
        this.m_Tog_Tab_4 = protoTypes[6] as CustomToggle;
            
        this.m_Tog_Tab_5 = protoTypes[7] as CustomToggle;
            
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(protoTypes[8] as ExportUI);
            
        this.m_Obj_Default = protoTypes[9] as GameObject;
            
        this.m_Rollv_NameScrollView = protoTypes[10] as ScrollRect;
            
        this.m_Com_AutoBattleNavPageBtn = new Com_AutoBattleNavPageBtn();
        this.m_Com_AutoBattleNavPageBtn.InitGeneralObjects(protoTypes[11] as ExportUI);
            
        this.m_Com_AutoBattleNavPageSecondBtn = new Com_AutoBattleNavPageSecondBtn();
        this.m_Com_AutoBattleNavPageSecondBtn.InitGeneralObjects(protoTypes[12] as ExportUI);
            
        this.m_Txt_PeopleNum = protoTypes[13] as TextMeshProUGUI;
            
        this.m_Img_AttributeFire = protoTypes[14] as Image;
            
        this.m_Txt_Fire = protoTypes[15] as TextMeshProUGUI;
            
        this.m_Img_AttributeWind = protoTypes[16] as Image;
            
        this.m_Txt_Wind = protoTypes[17] as TextMeshProUGUI;
            
        this.m_Img_AttributeEarth = protoTypes[18] as Image;
            
        this.m_Txt_Earth = protoTypes[19] as TextMeshProUGUI;
            
        this.m_Img_AttributeWater = protoTypes[20] as Image;
            
        this.m_Txt_Water = protoTypes[21] as TextMeshProUGUI;
            
        this.m_Obj_PredecessorTask = protoTypes[22] as GameObject;
            
        this.m_Txt_PredecessorTask = protoTypes[23] as TextMeshProUGUI;
            
        this.m_Obj_ScrollViewRoot = protoTypes[24] as GameObject;
            
        this.m_Rollv_ScrollView = protoTypes[25] as ScrollRect;
            
        this.m_Tran_TemplateRoot = protoTypes[26] as RectTransform;
            
        this.m_Com_AutoBattleNavigationTemplate = new Com_AutoBattleNavigationTemplate();
        this.m_Com_AutoBattleNavigationTemplate.InitGeneralObjects(protoTypes[27] as ExportUI);
            
        this.m_Tran_Raw = protoTypes[28] as RectTransform;
            
        this.m_Tog_Raw1 = protoTypes[29] as Toggle;
            
        this.m_Com_Empty = new Com_Empty();
        this.m_Com_Empty.InitGeneralObjects(protoTypes[30] as ExportUI);
            
        this.m_Btn_Go = protoTypes[31] as CustomButton;
            
        this.m_Btn_Transmit = protoTypes[32] as CustomButton;
            
        this.m_Txt_Transmit = protoTypes[33] as TextMeshProUGUI;
            
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(protoTypes[34] as ExportUI);
            
    }
    
    /// <summary>
    /// Mirrors InitGeneralObjects, calling ClearGeneralObjects on each nested wrapper before
    /// dropping it, so it needs a prior InitGeneralObjects call or those calls would hit null.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;

        this.m_Btn_Close = null;
        
        this.m_Txt_Title = null;
        
        this.m_Obj_TabList = null;
        
        this.m_Tog_Tab_1 = null;
        
        this.m_Tog_Tab_2 = null;
        
        this.m_Tog_Tab_3 = null;
        
        this.m_Tog_Tab_4 = null;
        
        this.m_Tog_Tab_5 = null;
        
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        
        this.m_Obj_Default = null;
        
        this.m_Rollv_NameScrollView = null;
        
        this.m_Com_AutoBattleNavPageBtn.ClearGeneralObjects();
        this.m_Com_AutoBattleNavPageBtn = null;
        
        this.m_Com_AutoBattleNavPageSecondBtn.ClearGeneralObjects();
        this.m_Com_AutoBattleNavPageSecondBtn = null;
        
        this.m_Txt_PeopleNum = null;
        
        this.m_Img_AttributeFire = null;
        
        this.m_Txt_Fire = null;
        
        this.m_Img_AttributeWind = null;
        
        this.m_Txt_Wind = null;
        
        this.m_Img_AttributeEarth = null;
        
        this.m_Txt_Earth = null;
        
        this.m_Img_AttributeWater = null;
        
        this.m_Txt_Water = null;
        
        this.m_Obj_PredecessorTask = null;
        
        this.m_Txt_PredecessorTask = null;
        
        this.m_Obj_ScrollViewRoot = null;
        
        this.m_Rollv_ScrollView = null;
        
        this.m_Tran_TemplateRoot = null;
        
        this.m_Com_AutoBattleNavigationTemplate.ClearGeneralObjects();
        this.m_Com_AutoBattleNavigationTemplate = null;
        
        this.m_Tran_Raw = null;
        
        this.m_Tog_Raw1 = null;
        
        this.m_Com_Empty.ClearGeneralObjects();
        this.m_Com_Empty = null;
        
        this.m_Btn_Go = null;
        
        this.m_Btn_Transmit = null;
        
        this.m_Txt_Transmit = null;
        
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
        
    }
    /// <summary>
    /// Registers the panel on the normal UI layer with the repel settings passed to the base class
    /// and its own repel group id.
    /// </summary>
    public AutoBattleNavigationPanel() : base(EUILayer.Normal, (EUIRepelType)60, (EUIRepelType)62, 0)
    {
        customRepelGroupId = 0x1FF;
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "挂 机";
        // Pools and caches are rebuilt on every show because OnDestroy clears them and sets them
        // to null.
        m_BtnDict = new Dictionary<int, Com_AutoBattleNavPageBtn>();
        m_SecondBtnDict = new Dictionary<int, Com_AutoBattleNavPageSecondBtn>();
        m_TemplateList = new List<Transform>();
        m_AutoTemplateList = new List<Com_AutoBattleNavigationTemplate>();
        m_RawList = new List<Toggle>();

        m_Btn_Go.onClick.AddListener(OnClickGoCallback);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Transmit.onClick.AddListener(OnClickTransmitCallback);

        m_level = false;
        m_task = false;

        // The tree must exist before the list view is initialised, since the initial item count is
        // read from it.
        InitItem();
        m_LoopListView = m_Rollv_NameScrollView.GetComponent<LoopListView2>();
        m_LoopListView.InitListView(m_TreeView.GetTotalItemAndChildCount(), OnPageListChange);

        // The first tab is selected one frame later, after the list view has built its items.
        Timer.AddFrameInvoke(1, TimeFrameCallback);

        // 刷新月卡按钮
        if (PlayerDataHolder.playerData.MonthCardOpen)
        {
            // With the month card active, the transmit button is offered as direct travel and the
            // note is green; otherwise it invites activation and the note is red.
            m_Btn_Transmit.Title.text = "传送前往";
            m_Txt_Transmit.text = "已激活月卡";
            m_Txt_Transmit.color = new Color32(30, 177, 35, 255);
        }
        else
        {
            m_Btn_Transmit.Title.text = "传送激活";
            m_Txt_Transmit.text = "激活月卡可享受一步直达";
            m_Txt_Transmit.color = new Color32(251, 0, 0, 255);
        }
    }
    
    /// <summary>
    /// Selecting tab 0 also selects its first spot through OnClickTree, which fills the monster
    /// pages and sets the gating flags.
    /// </summary>
    private void TimeFrameCallback()
    {
        OnClickTree(0);
    }

    /// <summary>
    /// Releases the tab and card wrappers, including each card's character model. Page containers
    /// and toggles are only dropped from the lists, because they are children of the panel's own
    /// objects.
    /// </summary>
    protected override void OnDestroy()
    {
        m_LoopListView = null;

        foreach (var item in m_BtnDict)
        {
            item.Value.ClearGeneralObjects();
        }
        m_BtnDict.Clear();
        m_BtnDict = null;
        foreach (var item in m_SecondBtnDict)
        {
            item.Value.ClearGeneralObjects();
        }
        m_SecondBtnDict.Clear();
        m_SecondBtnDict = null;
        m_TreeView.Clear();
        m_TreeView = null;
        m_SelectTreeIndex = 0;
        m_SelectChildIndex = 0;

        m_TemplateList.Clear();
        foreach (var item in m_AutoTemplateList)
        {
            item.ClearGeneralObjects();
        }
        m_AutoTemplateList.Clear();
        m_AutoTemplateList = null;
        m_RawList.Clear();
        m_RawList = null;
        
        m_missConfig = null;
    }

    /// <summary>
    /// Enumerates the config once, giving each level range a tab named from its bounds (a key of
    /// (11, 20) becomes "11-20级") and one child per navigation entry. Child indices restart at 0 in
    /// each tab, and fatherIndex records the tab. Only the (1, 10) range starts expanded; the
    /// deferred OnClickTree(0) then sets the expansion by selection.
    /// </summary>
    private void InitItem()
    {
        m_TreeView = new TreeViewItemCountMgr<TreePageData>();
        var data = Manager<TaskManager>.Instance.AutoBattleNavigationConfig;
        int index = 0;
        foreach (var item in data)
        {
            var petPageData = new TreePageData();
            petPageData.index = index;
            petPageData.name = $"{item.Key.x}-{item.Key.y}级";
            var petPageTreeItemData = m_TreeView.AddTreeItem(item.Value.Count, item.Key == new Vector2Int(1, 10), petPageData);
            int childIndex = 0;
            foreach (var navigation in item.Value)
            {
                var childData = new TreePageData();
                childData.index = childIndex;
                childData.fatherIndex = index;
                childData.name = navigation.Name;
                petPageTreeItemData.AddChildData(childData);
                childIndex++;
            }
            index++;
        }
    }

    /// <summary>
    /// Item provider for LoopListView2. It resolves the flat index to a tab or a child, takes a
    /// pooled item from the matching prefab, fetches or creates its cached wrapper, and refreshes
    /// its label, index, click callback and highlight. A negative index or an unresolved index
    /// returns null, which tells the list that no item exists there.
    /// </summary>
    private LoopListViewItem2 OnPageListChange(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }
        TreeViewItemCountData<TreePageData> itemData = m_TreeView.QueryTreeItemByTotalIndex(index);
        if (itemData == null)
        {
            return null;
        }
        if (!itemData.IsChild(index))
        {
            //创建一级页签
            LoopListViewItem2 item = listView.NewListViewItem("Com_AutoBattleNavPageBtn");
            int treeIndex = itemData.mTreeItemIndex;
            // The pooled GameObject's hash code is the cache key, so a recycled item finds the
            // wrapper bound to it on first use.
            int key = item.gameObject.GetHashCode();
            Com_AutoBattleNavPageBtn btn;
            if (m_BtnDict.ContainsKey(key))
            {
                btn = m_BtnDict[key];
            }
            else
            {
                btn = new Com_AutoBattleNavPageBtn();
                // The flag is set on first use so the item is marked as initialised; binding is
                // still guarded by the dictionary check.
                if (item.IsInitHandlerCalled == false)
                {
                    item.IsInitHandlerCalled = true;
                }
                btn.InitGeneralObjects(item.gameObject);
                m_BtnDict.Add(key, btn);
            }
            TreePageData data = itemData.mData;
            btn.SetData(data.name, treeIndex, OnClickTree);
            // Only the tab whose index matches m_SelectTreeIndex is drawn as selected;
            // RefreshAllShownItem re-runs this provider after each click.
            btn.SetSelected(m_SelectTreeIndex == treeIndex);
            return item;
        }
        //创建二级页签
        TreePageData childData = itemData.GetChildDataByIndex(index);
        int childIndex = itemData.GetChildIndex(index);
        LoopListViewItem2 childItem = listView.NewListViewItem("Com_AutoBattleNavPageSecondBtn");
        int childKey = childItem.gameObject.GetHashCode();
        Com_AutoBattleNavPageSecondBtn childBtn;
        if (m_SecondBtnDict.ContainsKey(childKey))
        {
            childBtn = m_SecondBtnDict[childKey];
        }
        else
        {
            childBtn = new Com_AutoBattleNavPageSecondBtn();
            if (childItem.IsInitHandlerCalled == false)
            {
                childItem.IsInitHandlerCalled = true;
            }
            childBtn.InitGeneralObjects(childItem.gameObject);
            m_SecondBtnDict.Add(childKey, childBtn);
        }
        childBtn.SetData(childData.name, childIndex, OnClickChildCallback);
        // Only the child index is compared, because OnClickTree leaves only the selected tab
        // expanded and so only its children are on screen.
        childBtn.SetSelected(m_SelectChildIndex == childIndex);
        return childItem;
    }

    /// <summary>
    /// 一级页签点击回调
    /// </summary>
    /// <param name="treeIndex">页签序号</param>
    private void OnClickTree(int treeIndex)
    {
        // The index is stored before the range check, so an out-of-range value still becomes the
        // selection even though nothing else is updated.
        m_SelectTreeIndex = treeIndex;
        if (treeIndex < 0 || treeIndex >= m_TreeView.TreeViewItemCount)
        {
            return;
        }
        for (int i = 0; i < m_TreeView.TreeViewItemCount; i++)
        {
            // Only the selected tab stays expanded, and all other tabs are collapsed.
            m_TreeView.SetItemExpand(i, i == treeIndex);
        }
        // The first spot of the new tab is selected, which rebuilds the monster pages and
        // refreshes the list so the expand and collapse take effect.
        OnClickChildCallback(0);
    }

    /// <summary>
    /// 二级页签点击回调
    /// </summary>
    /// <param name="childIndex">页签序号</param>
    private void OnClickChildCallback(int childIndex)
    {
        // Indices outside the selected tab's child count are stored but change nothing else. For
        // example, a tab with 3 spots accepts 0 to 2.
        m_SelectChildIndex = childIndex;
        if (childIndex < 0 || childIndex >= m_TreeView.GetTreeItem(m_SelectTreeIndex).mChildCount)
        {
            return;
        }
        //展示精灵信息
        ShowPetInfo();
        //刷新刷新列表
        m_LoopListView.SetListItemCount(m_TreeView.GetTotalItemAndChildCount(), true);
        m_LoopListView.RefreshAllShownItem();
    }

    /// <summary>
    /// 展示精灵信息
    /// </summary>
    private void ShowPetInfo()
    {
        var data = Manager<TaskManager>.Instance.AutoBattleNavigationConfig;
        int index = 0;
        foreach (var item in m_TemplateList)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var item in m_AutoTemplateList)
        {
            item.collector.gameObject.SetActive(false);
        }
        foreach (var item in m_RawList)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var temple in data)
        {
            // Dictionary enumeration is used as a positional lookup, relying on the same order
            // InitItem saw when it built the tabs.
            if (m_SelectTreeIndex != index)
            {
                index++;
                continue;
            }
            // Pages hold three monsters each, rounded up; for example, 7 monsters give CeilToInt(7
            // / 3.0) = 3 pages.
            var count = Mathf.CeilToInt(temple.Value[m_SelectChildIndex].MonsterID.Count / 3.0f);
            m_SmoothMoveImage = m_Obj_ScrollViewRoot.GetComponent<SmoothMoveImage>();
            m_SmoothMoveImage.SetPageNum(count);
            for (int i = 0; i < count; i++)
            {
                int v = i + 1;//warming:此处不能在事件回调里直接使用i,否则事件回调注册后,存在侦听函数中使用的i值和Raw本身与模版绑定的值不一致,原因是闭包,相应的设计模式就是观察者,发布者与订阅者之间通过传递数据来实现设计目标!

                RectTransform template;
                //同步模版
                if (i < m_TemplateList.Count)
                {
                    template = m_TemplateList[i] as RectTransform;
                }
                else
                {
                    // New pages are cloned into the scroll content, so the pool only grows to the
                    // largest page count seen while the panel is open.
                    template = GameObject.Instantiate<RectTransform>(m_Tran_TemplateRoot, m_Rollv_ScrollView.content);
                    m_TemplateList.Add(template);
                }
                template.gameObject.SetActive(true);
                //同步Raw
                Toggle Raw;
                if (i < m_RawList.Count)
                {
                    Raw = m_RawList[i];
                }
                else
                {
                    Raw = GameObject.Instantiate(m_Tog_Raw1, m_Tran_Raw);
                    m_RawList.Add(Raw);
                }

                Raw.gameObject.SetActive(true);
                // All page toggles share one ToggleGroup, so turning one on turns the previous one
                // off.
                Raw.group = m_Tran_Raw.GetComponent<ToggleGroup>();
                // Listeners are removed first because reused toggles would otherwise keep handlers
                // pointing at older page numbers.
                Raw.onValueChanged.RemoveAllListeners();
                Raw.onValueChanged.AddListener((bool ison) =>
                {
                    // The pager receives a 1-based page number, so the first toggle sends 1.
                    m_SmoothMoveImage.OnButtonClick(v);
                });
                /*粗暴的数据块切割!*/
                for (int j = 0; j < 3; j++)
                {
                    // Card slots are numbered across pages. With 7 monsters, page 2 gets petIndex
                    // 6 and stops at j = 1, because 7 is past the end.
                    var petIndex = i * 3 + j;
                    if (petIndex < 0 || petIndex >= temple.Value[m_SelectChildIndex].MonsterID.Count)
                    {
                        break;
                    }


                    Com_AutoBattleNavigationTemplate a_Template;
                    if (petIndex < m_AutoTemplateList.Count)
                    {
                        a_Template = m_AutoTemplateList[petIndex] as Com_AutoBattleNavigationTemplate;
                    }
                    else
                    {

                        a_Template = new Com_AutoBattleNavigationTemplate();
                        // A new card is cloned under the page being filled, which fixes its parent
                        // for the rest of the panel's life.
                        GameObject TemplateTemp = GameObject.Instantiate(m_Com_AutoBattleNavigationTemplate.collector.gameObject, template);
                        a_Template.InitGeneralObjects(TemplateTemp);
                        m_AutoTemplateList.Add(a_Template);
                    }

                    a_Template.collector.gameObject.SetActive(true);

                    var nav = temple.Value[m_SelectChildIndex];
                    a_Template.SetData(petIndex, nav);

                }
            }

            m_Data = temple.Value[m_SelectChildIndex];
            {
                // Only the first RecommendLevel value is shown and compared; reaching it colours
                // the text gold and allows travel, and falling short colours it red.
                m_Txt_PeopleNum.text = $"{m_Data.RecommendLevel[0]}级";
                if (PlayerDataHolder.playerData.level >= m_Data.RecommendLevel[0])
                {
                    m_Txt_PeopleNum.color = new Color32(255, 215, 62, 255);
                    m_level = true;
                }
                else
                {
                    m_Txt_PeopleNum.color = new Color32(255, 0, 0, 255);
                    m_level = false;
                }

                // All four element icons are hidden first, so an element missing from the new spot
                // does not keep the previous spot's value on screen.
                m_Img_AttributeWind.gameObject.SetActive(false);
                m_Img_AttributeWater.gameObject.SetActive(false);
                m_Img_AttributeFire.gameObject.SetActive(false);
                m_Img_AttributeEarth.gameObject.SetActive(false);

                if (m_Data.Element.ContainsKey("wind"))
                {
                    m_Img_AttributeWind.gameObject.SetActive(true);
                    m_Txt_Wind.text = $"{m_Data.Element["wind"]}";
                }

                if (m_Data.Element.ContainsKey("water"))
                {
                    m_Img_AttributeWater.gameObject.SetActive(true);
                    m_Txt_Water.text = $"{m_Data.Element["water"]}";
                }

                if (m_Data.Element.ContainsKey("fire"))
                {
                    m_Img_AttributeFire.gameObject.SetActive(true);
                    m_Txt_Fire.text = $"{m_Data.Element["fire"]}";
                }

                // The "land" key feeds the earth icon and text.
                if (m_Data.Element.ContainsKey("land"))
                {
                    m_Img_AttributeEarth.gameObject.SetActive(true);
                    m_Txt_Earth.text = $"{m_Data.Element["land"]}";
                }

                // A PredecessorTaskID above -1 names a prerequisite task; its config is looked up
                // by that id and the name is drawn light when finished or red when not.
                if (m_Data.PredecessorTaskID > -1)
                {
                    m_Obj_PredecessorTask.SetActive(true);
                    m_missConfig = Manager<cfg.ConfigManager>.Instance.GetTbMissionInfoConfig().DataMap[m_Data.PredecessorTaskID];
                    m_Txt_PredecessorTask.text = m_missConfig.Name??"";

                    if (MissionDataHolder.IsEnd(m_Data.PredecessorTaskID))
                    {
                        m_Txt_PredecessorTask.color = new Color32(251, 244, 225, 255);
                        m_task = true;
                    }
                    else
                    {
                        m_Txt_PredecessorTask.color = new Color32(255, 0, 0, 255);
                        m_task = false;
                    }
                }
                else
                {
                    m_Obj_PredecessorTask.SetActive(false);
                    m_task = true;
                }

                // Turning on the first page toggle selects page 1 in the group, which raises its
                // onValueChanged when the value changes and moves the pager there.
                m_RawList[0].isOn = true;

            }
            break;
        }
    }

    /// <summary>
    /// 任务跳转
    /// </summary>
    private void OnClickGoCallback()
    {
        if (!m_level)
        {
            Manager<NotifyManager>.Instance.Tip($"等级不足，请提升等级后前往");
            return;
        }
        if (!m_task)
        {
            // m_missConfig is set whenever m_task is false, because that only happens after a
            // prerequisite was looked up.
            Manager<NotifyManager>.Instance.Tip($"请完成{m_missConfig.Name}后前往");
            return;
        }
        Manager<TaskManager>.Instance.StartWayThMissionStepByID(PlayerDataHolder.MainPlayerUid, m_Data.WayId, new MapPoint());
        Close();
    }

    /// <summary>
    /// 传送按钮
    /// </summary>
    private void OnClickTransmitCallback()
    {
        if (PlayerDataHolder.playerData.MonthCardOpen)
        {
            // 发送请求等待回复
            if (Manager<TaskManager>.Instance.TransmitCount > 0)
            {
                Manager<NotifyManager>.Instance.Tip($"请{Manager<TaskManager>.Instance.TransmitCount}秒后重试");
                return;
            }
            // 10秒倒计时
            if (Manager<TaskManager>.Instance.TransmitTimer == null)
            {
                Manager<TaskManager>.Instance.TransmitTimer = Timer.Create(Manager<TaskManager>.Instance.OnTimeTransmitCall, 1, 10);
            }
            else
            {
                Manager<TaskManager>.Instance.TransmitTimer.SetLoop(10);
            }
            Manager<TaskManager>.Instance.TransmitTimer.ReStart();
            if (!m_level)
            {
                Manager<NotifyManager>.Instance.Tip($"等级不足，请提升等级后前往");
                return;
            }
            if (!m_task)
            {
                Manager<NotifyManager>.Instance.Tip($"请完成{m_missConfig.Name}后前往");
                return;
            }
            // Team members with UseFlag above 0 and a player set must each have a month card; the
            // first one without it stops the transmit with a tip naming that member.
            foreach (var item in PlayerDataHolder.teamData)
            {
                if (item.UseFlag > 0 && item.Player != null)
                {
                    var playerData = PlayerDataHolder.GetPlayerFromUid(item.Player.Uid);
                    if (!playerData.MonthCardOpen)
                    {
                        Manager<NotifyManager>.Instance.Tip($"{item.Player.Name}未激活月卡不能传送！");
                        return;
                    }
                }
            }
            // The request carries the navigation entry's Id rather than its WayId, which Go uses.
            Manager<TaskManager>.Instance.SendMisc(m_Data.Id);
            Close();
        }
        else
        {
            // The dialog is given Close as its callback, so the panel closes through the dialog.
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(3, "该角色尚未开通月卡功能", Close);
        }
    }
}

/// <summary>
/// UI代码生成类，请不要手动修改！
/// UI名称：Com_AutoBattleNavigationTemplate
/// </summary>
public class Com_AutoBattleNavigationTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/com_autobattlenavigationtemplate.prefab";

    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Name;

    public Image m_Img_AttributeFire;

    public TextMeshProUGUI m_Txt_Fire;

    public Image m_Img_AttributeWind;

    public TextMeshProUGUI m_Txt_Wind;

    public Image m_Img_AttributeEarth;

    public TextMeshProUGUI m_Txt_Earth;

    public Image m_Img_AttributeWater;

    public TextMeshProUGUI m_Txt_Water;

    public Com_PetAnimator m_Com_PetAnimator;

    public TextMeshProUGUI m_Txt_Level;

    /// <summary>
    /// Character model shown in the card; it is built from the pet animator's displayer and must be
    /// destroyed through OnClear.
    /// </summary>
    UICharacterEntity mCharacterEntity;
    /// <summary>
    /// Needs m_Com_PetAnimator to be bound already, which is why InitGeneralObjects calls it last.
    /// </summary>
    private void OnInit()
    {
        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
    }
    /// <summary>
    /// Runs before the references are nulled so the model is destroyed while its displayer still
    /// exists.
    /// </summary>
    private void OnClear()
    {
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
    }
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var protoTypes = collector.ReferenceMap;

        this.m_Txt_Name = protoTypes[0] as TextMeshProUGUI;

        this.m_Img_AttributeFire = protoTypes[1] as Image;

        this.m_Txt_Fire = protoTypes[2] as TextMeshProUGUI;

        this.m_Img_AttributeWind = protoTypes[3] as Image;

        this.m_Txt_Wind = protoTypes[4] as TextMeshProUGUI;

        this.m_Img_AttributeEarth = protoTypes[5] as Image;

        this.m_Txt_Earth = protoTypes[6] as TextMeshProUGUI;

        this.m_Img_AttributeWater = protoTypes[7] as Image;

        this.m_Txt_Water = protoTypes[8] as TextMeshProUGUI;

        this.m_Com_PetAnimator = new Com_PetAnimator();
        this.m_Com_PetAnimator.InitGeneralObjects(protoTypes[9] as ExportUI);

        this.m_Txt_Level = protoTypes[10] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;

        this.m_Txt_Name = null;

        this.m_Img_AttributeFire = null;

        this.m_Txt_Fire = null;

        this.m_Img_AttributeWind = null;

        this.m_Txt_Wind = null;

        this.m_Img_AttributeEarth = null;

        this.m_Txt_Earth = null;

        this.m_Img_AttributeWater = null;

        this.m_Txt_Water = null;

        this.m_Com_PetAnimator.ClearGeneralObjects();
        this.m_Com_PetAnimator = null;

        this.m_Txt_Level = null;

    }

    /// <summary>
    /// Reads the enemy config for MonsterID[index] and shows its name, model and level range, using
    /// MonsterLevel[index] from the same position. Each element icon shows only when its value is
    /// above 0, and the text is the value divided by 10 with integer division, so 35 is shown as 3
    /// and 5 as 0.
    /// </summary>
    public void SetData(int index, AutoBattleNavigation data)
    {
        EnemyCommBaseConfig enemyConfig = Manager<PetManager>.Instance.EnemyData[data.MonsterID[index]];
        m_Txt_Name.text = enemyConfig.ETNAME;
        m_Img_AttributeFire.gameObject.SetActive(enemyConfig.ETFIREAT > 0);
        m_Txt_Fire.text = $"{enemyConfig.ETFIREAT / 10}";
        m_Img_AttributeEarth.gameObject.SetActive(enemyConfig.ETEARTHAT > 0);
        m_Txt_Earth.text = $"{enemyConfig.ETEARTHAT / 10}";
        m_Img_AttributeWind.gameObject.SetActive(enemyConfig.ETWINDAT > 0);
        m_Txt_Wind.text = $"{enemyConfig.ETWINDAT / 10}";
        m_Img_AttributeWater.gameObject.SetActive(enemyConfig.ETWATERAT > 0);
        m_Txt_Water.text = $"{enemyConfig.ETWATERAT / 10}";
        // The model is set from the enemy's image number, with false and -1 passed as fixed
        // arguments.
        mCharacterEntity.SetData(enemyConfig.ETIMGNUMBER,false,-1);
        // The level range is shown as the x and y of this monster's MonsterLevel entry, for
        // example (5, 8) as "5-8级".
        m_Txt_Level.text = $"{data.MonsterLevel[index].x}-{data.MonsterLevel[index].y}级";
    }
}
