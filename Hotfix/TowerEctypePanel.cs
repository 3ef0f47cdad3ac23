/*
 * Drives the monster tower dungeon panel: a two-level list of difficulties and their floors on the
 * left, and on the right the chosen floor's details, rewards, boss, remaining attempts and the
 * enter and buy buttons, plus a strategy popup and a buy confirmation popup. Open(info) stores the
 * server's tower state in m_Info, then OnShow wires every listener, builds the difficulty/floor
 * tree from config and hands its item count to the loop list. The list's item callback clicks the
 * first header and first floor it builds while nothing is selected, so a floor is picked and the
 * right side filled without user input. Clicking a header expands it and resizes the list;
 * clicking a floor records m_SelectedLevel and redraws the right side. Requests go out through
 * BountyOfferedManager.TowerEctypeMsg with the uid from the character selector, and replies arrive
 * through OnEvent, which updates attempt counts or closes the panel.
 */
using System.Collections.Generic;
using cfg;
using cfg.Activity;
using cfg.Pet;
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
using UObject = UnityEngine.Object;

public class TowerEctypePanel : UIPanel, IUIGeneral
{
    #region UI组件字段

    public const string RESPATH = "assets/res/prefabs/ui/panels/towerectypepanel/towerectypepanel.prefab";
    public ReferenceCollector collector; //收集吧
    public Button m_Btn_Background; //背景区域
    public CustomButton m_Btn_Close; //关闭按钮
    public TMPro.TextMeshProUGUI m_Txt_Title; //标题
    public Com_TipBtn m_Com_TipBtn; //规则_右上角
    public GameObject m_Obj_TabList; //左边页签列表
    public CustomToggle m_Tog_Tab_1; //页签_普通
    public CustomToggle m_Tog_Tab_2; //页签_挑战
    public CustomToggle m_Tog_Tab_3; //页签_困难
    public CustomToggle m_Tog_Tab_4; //页签_折磨
    public CustomToggle m_Tog_Tab_5; //页签_噩梦
    public Com_Mulit m_Com_Mulit; //组件_进入精灵复制面板
    public GameObject m_Obj_Default;
    public Com_RedPageBtn m_Com_RedPageBtn; //组件_普通
    public Com_PageSecondBtn m_Com_PageSecondBtn; //组件_第二层按钮
    public ScrollRect m_URollv_LeftScrollView; //ScrollRec列表组件_OnegridScroll
    public TMPro.TextMeshProUGUI m_Txt_DungeonName; //文本框_副本名称
    public TMPro.TextMeshProUGUI m_Txt_PlayerNum; //文本框_推荐玩家数量
    public TMPro.TextMeshProUGUI m_Txt_PlayerLevel; //文本框_推荐玩家等级
    public LoopGridScroll m_GRoll_DungeonReward; //奇物精灵展示列表
    public Com_PetAndItem m_Com_RewardPetAndItem; //组件_显示精灵+神器+道具
    public Com_UICharacterDisplay m_Com_BossFigure; //组件_Boss展示
    public TMPro.TextMeshProUGUI m_Txt_BossName; //文本框_Boss名字
    public TMPro.TextMeshProUGUI m_Txt_EnterNum; //文本框_进入次数
    public CustomButton m_Btn_RaceBuff; //按钮_攻略
    public CustomButton m_Btn_Enter; //按钮_进入
    public CustomButton m_Btn_BuyNum; //按钮_购买次数
    public CustomButton m_Btn_BuyNumTeam; //按钮_队伍购买次数
    public Com_Currency m_Currency; //道具栏
    public GameObject m_Obj_Strategy; //攻略界面
    public Button m_Btn_StrategyBg; //攻略界面背景
    public Com_Race m_Com_Stronger1; //精灵头像组件1
    public Com_Race m_Com_Stronger2; //精灵头像组件2
    public Com_Race m_Com_Stronger3; //精灵头像组件3
    public Com_Race m_Com_Normal1; //精灵头像组件1
    public Com_Race m_Com_Normal2; //精灵头像组件2
    public Com_Race m_Com_Normal3; //精灵头像组件3
    public Com_Race m_Com_Weaker1; //精灵头像组件1
    public Com_Race m_Com_Weaker2; //精灵头像组件2
    public Com_Race m_Com_Weaker3; //精灵头像组件3
    public Com_PetHead m_Com_PetHead; //精灵头像组件_不拖弱属性
    public LoopGridScroll m_GRoll_NotWeakPet; //不拖弱属性精灵列表
    public GameObject m_Obj_BuyTimesConfirm; //二次确认_购买次数
    public Button m_Btn_BuyTimesBg; //背景_购买次数
    public CustomButton m_Btn_BuyConfirmClose; //按钮_购买二次确认关闭
    public TMPro.TextMeshProUGUI m_Txt_CardNum; //文本框_月卡时间
    public Toggle m_Tog_Selected; //勾选框_不再显示
    public CustomButton m_Btn_Cancel; //按钮_取消
    public CustomButton m_Btn_Confirm; //按钮_确认

    /// <summary>
    /// Looks up the ReferenceCollector on the given object and does nothing when there is none, so
    /// the fields stay unset.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Binds every field by its fixed position in ReferenceMap, 0 to 47, so the order of the
    /// references in the prefab's collector must match these indices exactly. Composite parts are
    /// wrapped in new Com_ objects that bind themselves from their ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        m_Btn_Background = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[3] as ExportUI);
        m_Obj_TabList = objs[4] as GameObject;
        m_Tog_Tab_1 = objs[5] as CustomToggle;
        m_Tog_Tab_2 = objs[6] as CustomToggle;
        m_Tog_Tab_3 = objs[7] as CustomToggle;
        m_Tog_Tab_4 = objs[8] as CustomToggle;
        m_Tog_Tab_5 = objs[9] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[10] as ExportUI);
        m_Obj_Default = objs[11] as GameObject;
        m_Com_RedPageBtn = new Com_RedPageBtn();
        m_Com_RedPageBtn.InitGeneralObjects(objs[12] as ExportUI);
        m_Com_PageSecondBtn = new Com_PageSecondBtn();
        m_Com_PageSecondBtn.InitGeneralObjects(objs[13] as ExportUI);
        m_URollv_LeftScrollView = objs[14] as ScrollRect;
        m_Txt_DungeonName = objs[15] as TMPro.TextMeshProUGUI;
        m_Txt_PlayerNum = objs[16] as TMPro.TextMeshProUGUI;
        m_Txt_PlayerLevel = objs[17] as TMPro.TextMeshProUGUI;
        m_GRoll_DungeonReward = objs[18] as LoopGridScroll;
        m_Com_RewardPetAndItem = new Com_PetAndItem();
        m_Com_RewardPetAndItem.InitGeneralObjects(objs[19] as ExportUI);
        m_Com_BossFigure = new Com_UICharacterDisplay();
        m_Com_BossFigure.InitGeneralObjects(objs[20] as ExportUI);
        m_Txt_BossName = objs[21] as TMPro.TextMeshProUGUI;
        m_Txt_EnterNum = objs[22] as TMPro.TextMeshProUGUI;
        m_Btn_RaceBuff = objs[23] as CustomButton;
        m_Btn_Enter = objs[24] as CustomButton;
        m_Btn_BuyNum = objs[25] as CustomButton;
        m_Btn_BuyNumTeam = objs[26] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[27] as ExportUI);
        m_Obj_Strategy = objs[28] as GameObject;
        m_Btn_StrategyBg = objs[29] as Button;
        m_Com_Stronger1 = new Com_Race();
        m_Com_Stronger1.InitGeneralObjects(objs[30] as ExportUI);
        m_Com_Stronger2 = new Com_Race();
        m_Com_Stronger2.InitGeneralObjects(objs[31] as ExportUI);
        m_Com_Stronger3 = new Com_Race();
        m_Com_Stronger3.InitGeneralObjects(objs[32] as ExportUI);
        m_Com_Normal1 = new Com_Race();
        m_Com_Normal1.InitGeneralObjects(objs[33] as ExportUI);
        m_Com_Normal2 = new Com_Race();
        m_Com_Normal2.InitGeneralObjects(objs[34] as ExportUI);
        m_Com_Normal3 = new Com_Race();
        m_Com_Normal3.InitGeneralObjects(objs[35] as ExportUI);
        m_Com_Weaker1 = new Com_Race();
        m_Com_Weaker1.InitGeneralObjects(objs[36] as ExportUI);
        m_Com_Weaker2 = new Com_Race();
        m_Com_Weaker2.InitGeneralObjects(objs[37] as ExportUI);
        m_Com_Weaker3 = new Com_Race();
        m_Com_Weaker3.InitGeneralObjects(objs[38] as ExportUI);
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(objs[39] as ExportUI);
        m_GRoll_NotWeakPet = objs[40] as LoopGridScroll;
        m_Obj_BuyTimesConfirm = objs[41] as GameObject;
        m_Btn_BuyTimesBg = objs[42] as Button;
        m_Btn_BuyConfirmClose = objs[43] as CustomButton;
        m_Txt_CardNum = objs[44] as TMPro.TextMeshProUGUI;
        m_Tog_Selected = objs[45] as Toggle;
        m_Btn_Cancel = objs[46] as CustomButton;
        m_Btn_Confirm = objs[47] as CustomButton;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Calls ClearGeneralObjects on each wrapped component before dropping it, so it must only run
    /// after InitGeneralObjects has created them; otherwise the first wrapped call throws.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Background = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Com_RedPageBtn.ClearGeneralObjects();
        m_Com_RedPageBtn = null;
        m_Com_PageSecondBtn.ClearGeneralObjects();
        m_Com_PageSecondBtn = null;
        m_URollv_LeftScrollView = null;
        m_Txt_DungeonName = null;
        m_Txt_PlayerNum = null;
        m_Txt_PlayerLevel = null;
        m_GRoll_DungeonReward = null;
        m_Com_RewardPetAndItem.ClearGeneralObjects();
        m_Com_RewardPetAndItem = null;
        m_Com_BossFigure.ClearGeneralObjects();
        m_Com_BossFigure = null;
        m_Txt_BossName = null;
        m_Txt_EnterNum = null;
        m_Btn_RaceBuff = null;
        m_Btn_Enter = null;
        m_Btn_BuyNum = null;
        m_Btn_BuyNumTeam = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
        m_Obj_Strategy = null;
        m_Btn_StrategyBg = null;
        m_Com_Stronger1.ClearGeneralObjects();
        m_Com_Stronger1 = null;
        m_Com_Stronger2.ClearGeneralObjects();
        m_Com_Stronger2 = null;
        m_Com_Stronger3.ClearGeneralObjects();
        m_Com_Stronger3 = null;
        m_Com_Normal1.ClearGeneralObjects();
        m_Com_Normal1 = null;
        m_Com_Normal2.ClearGeneralObjects();
        m_Com_Normal2 = null;
        m_Com_Normal3.ClearGeneralObjects();
        m_Com_Normal3 = null;
        m_Com_Weaker1.ClearGeneralObjects();
        m_Com_Weaker1 = null;
        m_Com_Weaker2.ClearGeneralObjects();
        m_Com_Weaker2 = null;
        m_Com_Weaker3.ClearGeneralObjects();
        m_Com_Weaker3 = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_GRoll_NotWeakPet = null;
        m_Obj_BuyTimesConfirm = null;
        m_Btn_BuyTimesBg = null;
        m_Btn_BuyConfirmClose = null;
        m_Txt_CardNum = null;
        m_Tog_Selected = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;
    }

    #endregion

    /// <summary>
    /// Index of the selected difficulty header in the tree; -1 means none yet and makes the list
    /// callback auto-click the next header it builds.
    /// </summary>
    private int m_SelectedTree = -1;
    /// <summary>
    /// Id of the selected floor; -1 means none yet and makes the list callback auto-click the next
    /// floor item it builds. RefreshReward and the enter request both read it.
    /// </summary>
    private int m_SelectedLevel = -1;

    private LoopListView2 mLoopListView; //外层循环列表
    /// <summary>
    /// Header and floor wrappers keyed by the hash code of their GameObject, so a recycled list
    /// item reuses the wrapper made for it the first time.
    /// </summary>
    private Dictionary<int, Com_RedPageBtn> m_DiffBtn;
    private Dictionary<int, Com_PageSecondBtn> m_LevelBtn;
    private Com_RedPageBtn recordSelectedTree; //记录选中的大页签对象
    private Com_PageSecondBtn recordSecondBtn;
    private TreeViewItemCountMgr<TreePageData> m_LevelDataTreeView; //第一级页面数据
    private TbMonsterTowerMonsterConfig m_FloorConfig; //配置_楼层表
    private Proto_SC_MonsterTower m_Info; //怪物塔详细信息

    /// <summary>
    /// Same per-GameObject caching for reward cells and for pet head cells in the strategy popup.
    /// </summary>
    private Dictionary<int, Com_PetAndItem> m_rewardDic;
    private Dictionary<int, Com_PetHead> m_PetHeadDic;

    private List<TowerEctypeAwardsData> rewardListData; //本层掉落+最高纪录掉落，只需要存储1个数组

    private string m_Uid; //选中的精灵uid

    private UICharacterDisplay mBossFigureAnimEnity;

    /// <summary>
    /// Three Race slots each for boosted, weakened and plain pets, filled in order by
    /// OnClickRaceBuff.
    /// </summary>
    private Com_Race[] stronger;
    private Com_Race[] weaker;
    private Com_Race[] normal;
    private List<int> notWeakPet;
    /// <summary>
    /// True from Open(info) until the end of OnShow; while set, OnChangeUid does not ask the server
    /// for player data.
    /// </summary>
    private bool isOpen;
    private int unLockedDiff;
    public TowerEctypePanel() : base(EUILayer.Normal, EUIRepelType.HideBackgroundPanel,
        EUIRepelType.NavPanel)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// Must be used instead of the plain Open, because OnShow and every refresh read m_Info.
    /// </summary>
    public void Open(Proto_SC_MonsterTower info)
    {
        m_Info = info;
        isOpen = true;
        Open();
    }

    /// <summary>
    /// The steps run in a needed order: the floor config, the button and reward dictionaries, and
    /// the boss display must all exist before InitListView, since the list callback builds items
    /// and auto-clicks a header and a floor, which reaches OnClickLevelBtn and RefreshRightInfo.
    /// </summary>
    protected override void OnShow()
    {
        var name = Manager<ConfigManager>.Instance.GetTbMonsterTowerBaseConfig().EctypeName;
        m_Txt_Title.text = name;
        mBossFigureAnimEnity = UICharacterDisplay.Create(m_Com_BossFigure, true);
        m_Btn_Background.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_FloorConfig = Manager<ConfigManager>.Instance.GetTbMonsterTowerMonsterConfig();
        // Replies and link opens from BountyOfferedManager arrive through OnEvent for as long as
        // the panel holds this handle.
        TrustEventHandle(Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnEvent));
        m_DiffBtn = new Dictionary<int, Com_RedPageBtn>();
        m_LevelBtn = new Dictionary<int, Com_PageSecondBtn>();

        m_rewardDic = new Dictionary<int, Com_PetAndItem>();
        m_PetHeadDic = new Dictionary<int, Com_PetHead>();

        stronger = new[] {m_Com_Stronger1, m_Com_Stronger2, m_Com_Stronger3};
        weaker = new[] {m_Com_Weaker1, m_Com_Weaker2, m_Com_Weaker3};
        normal = new[] {m_Com_Normal1, m_Com_Normal2, m_Com_Normal3};
        m_GRoll_DungeonReward.OnCellValid = OnItemByIndex;
        m_GRoll_NotWeakPet.OnCellValid = OnPetCellValid;
        mLoopListView = m_URollv_LeftScrollView.GetComponent<LoopListView2>();
        // Builds m_LevelDataTreeView, whose total item count the next call needs.
        InitLevelData();

        mLoopListView.InitListView(m_LevelDataTreeView.GetTotalItemAndChildCount(), OnPageListChange);
        m_Btn_Enter.onClick.AddListener(OnClickEnterCallback);
        m_Btn_BuyNum.onClick.AddListener(OnClickBuyNumCallback);
        m_Btn_BuyNumTeam.onClick.AddListener(OnClickBuyNumTeamCallback);
        m_Btn_RaceBuff.onClick.AddListener(OnClickRaceBuff);

        m_Btn_Cancel.onClick.AddListener(() =>
        {
            m_Obj_BuyTimesConfirm.SetActive(false);
        });
        m_Btn_BuyConfirmClose.onClick.AddListener(() =>
        {
            m_Obj_BuyTimesConfirm.SetActive(false);
        });
        m_Btn_Confirm.onClick.AddListener(OnBuyTimesConfirm);
        m_Tog_Selected.onValueChanged.AddListener((bool ison) =>
        {
            // The tick box writes straight to the manager flag, so the choice to skip the buy
            // confirmation outlives this panel.
            Manager<BountyOfferedManager>.Instance.DontShowEctypeConfirm = ison;
        });
        // Any uid change reported during this call sees isOpen still true and skips the player
        // data request; resetting the flag right after lets later changes send it.
        m_Com_Mulit.Init(OnChangeUid, m_Uid, true);
        isOpen = false;
    }

    /// <summary>
    /// Releases each cached wrapper so recycled list items and cells hold no bindings, and resets
    /// both selections to -1 so a later show starts with auto-selection again.
    /// </summary>
    protected override void OnDestroy()
    {
        m_GRoll_NotWeakPet.OnCellValid = null;
        m_GRoll_DungeonReward.OnCellValid = null;
        mBossFigureAnimEnity.Destroy();
        mBossFigureAnimEnity = null;
        foreach (var pair in m_DiffBtn.Values)
        {
            pair.ClearGeneralObjects();
        }

        m_DiffBtn.Clear();
        m_DiffBtn = null;

        foreach (var pair in m_LevelBtn.Values)
        {
            pair.ClearGeneralObjects();
        }

        m_LevelBtn.Clear();
        m_LevelBtn = null;
        foreach (var com in m_rewardDic.Values)
        {
            com.ClearGeneralObjects();
        }

        m_rewardDic.Clear();
        m_rewardDic = null;
        foreach (var com in m_PetHeadDic.Values)
        {
            com.ClearGeneralObjects();
        }

        m_PetHeadDic.Clear();
        m_PetHeadDic = null;
        m_FloorConfig = null;
        notWeakPet = null;
        rewardListData?.Clear();
        rewardListData = null;
        m_LevelDataTreeView.Clear();
        m_SelectedTree = -1;
        m_SelectedLevel = -1;
        recordSelectedTree = null;
        recordSecondBtn = null;
    }

    //CD:目标uid改变
    private void OnChangeUid(string uid)
    {
        // Stores the uid used by every later request and checks, and points the currency bar at
        // the same uid.
        m_Uid = uid;
        m_Currency.SetUid(uid);
        if (!isOpen)
        {
            Manager<BountyOfferedManager>.Instance.TowerEctypeMsg(uid, "玩家数据");
        }
    }

    //CD:刷新右侧面板信息
    private void RefreshRightInfo(MonsterTowerMonsterConfig rInfo)
    {
        // Fills the floor text from the floor config, then the rewards for m_SelectedLevel and the
        // boss model and name from the common enemy table by BossId.
        m_Txt_DungeonName.text = rInfo.FloorName;
        m_Txt_PlayerNum.text = rInfo.AdviceMenber;
        m_Txt_PlayerLevel.text = $"Lv.{rInfo.AdviceLevel}";
        RefreshReward();
        var bossConfig = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(rInfo.BossId);
        mBossFigureAnimEnity.SetCharacter((uint)bossConfig.ETIMGNUMBER);
        m_Txt_BossName.text = bossConfig.ETNAME;
        m_Txt_EnterNum.text = $"今日剩余挑战：{m_Info.Times}次";
        // The enter button shows only while attempts remain; the buy buttons take its place when
        // attempts reach 0 or less.
        m_Btn_Enter.gameObject.SetActive(m_Info.Times > 0);
        // Grays the button when the floor lies beyond the player's progress, e.g. Layer 5 and
        // floor Id 7 gives gray, floor Id 5 gives normal.
        if (m_Info.Layer < rInfo.Id)
        {
            m_Btn_Enter.SetGray();
        }
        else
        {
            m_Btn_Enter.SetNormal();
        }
        m_Btn_BuyNum.gameObject.SetActive(m_Info.Times <= 0);
        // The team buy button also needs m_Uid to be in a team and to lead it.
        m_Btn_BuyNumTeam.gameObject.SetActive(m_Info.Times <= 0 && Manager<TeamManager>.Instance.IsTeam(m_Uid) && Manager<TeamManager>.Instance.IsLeader(m_Uid));
    }

    //刷新奖励列表
    private void RefreshReward()
    {
        // Replaces the cached list before Load so OnItemByIndex indexes the current floor's
        // rewards.
        rewardListData = Manager<BountyOfferedManager>.Instance.GetTowerCrystalAwardData(m_SelectedLevel);
        m_GRoll_DungeonReward.Load(rewardListData.Count);
    }

    /// <summary>
    /// Called by the grid for each visible reward cell; it creates a Com_PetAndItem only for a cell
    /// object not seen before, then sets the drop tag and the award.
    /// </summary>
    private void OnItemByIndex(int rIndex, GameObject rObj)
    {
        var vo = rewardListData[rIndex];
        var hashCode = rObj.GetHashCode();
        Com_PetAndItem com;
        if (m_rewardDic.ContainsKey(hashCode))
        {
            com = m_rewardDic[hashCode];
        }
        else
        {
            com = new Com_PetAndItem();
            com.InitGeneralObjects(rObj);
            m_rewardDic.Add(hashCode, com);
        }

        com.SetDropTag(vo.tagType);
        var v = vo.award;
        com.SetData(v);
    }
    #region 通过链接打开

    //接收通过链接打开
    private void OnEvent(OtherFunctionType type, object obj)
    {
        // Events of other function types are ignored.
        if (type != OtherFunctionType.TowerEctype)
            return;
        var p = obj as Proto_SC_MonsterTower;
        // A player data reply updates only the attempt count and the enter and buy buttons,
        // leaving the rest of the right side as it is.
        if (p.Type == "玩家数据")
        {
            m_Info.Times = p.Times;
            m_Txt_EnterNum.text = $"当日挑战剩余次数：{m_Info.Times}次";
            m_Btn_Enter.gameObject.SetActive(m_Info.Times > 0);
            m_Btn_BuyNum.gameObject.SetActive(m_Info.Times <= 0);
            m_Btn_BuyNumTeam.gameObject.SetActive(m_Info.Times <= 0 && Manager<TeamManager>.Instance.IsTeam(m_Uid) && Manager<TeamManager>.Instance.IsLeader(m_Uid));
            return;
        }

        // A dungeon info reply closes the panel.
        if (p.Type == "副本信息")
        {
            Close();
            return;
        }
    }
    #endregion
    //CD：开启挑战
    private void OnClickEnterCallback()
    {
        // With attempts left, the player must be in a team whose slot 0 is in use and be that
        // slot's player; with 0 or fewer attempts these checks are skipped and the request goes
        // out directly.
        if (m_Info.Times > 0)
        {
            if (PlayerDataHolder.teamData == null || PlayerDataHolder.teamData[0] == null || PlayerDataHolder.teamData[0].UseFlag == 0)
            {
                Manager<NotifyManager>.Instance.Tip("需要组队才能进入", false);
                return;
            }
            if (PlayerDataHolder.teamData[0].Player.Uid != m_Uid)
            {
                Manager<NotifyManager>.Instance.Tip("队长才可以确认进入", false);
                return;
            }
        }
        // Sends the chosen floor id, so this depends on a floor having been selected first.
        Manager<BountyOfferedManager>.Instance.TowerEctypeMsg(m_Uid, "开启挑战", m_SelectedLevel);
    }

    //CD:购买次数(单人)
    private void OnClickBuyNumCallback()
    {
        // When the player has ticked the skip box, the attempt purchase is sent at once without
        // the popup.
        if (Manager<BountyOfferedManager>.Instance.DontShowEctypeConfirm)
        {
            Manager<BountyOfferedManager>.Instance.TowerEctypeMsg(m_Uid, "激活次数");
            return;
        }
        TbMonsterTowerBaseConfig cfg = Manager<ConfigManager>.Instance.GetTbMonsterTowerBaseConfig();
        // Shows the configured month card cost in days in the confirmation text.
        m_Txt_CardNum.text = $"您是否消耗<color=#F6DC64>{cfg.VipCardCost}</color>天月卡时间增加挑战次数？";
        m_Obj_BuyTimesConfirm.SetActive(true);
    }

    //CD:购买次数(队伍)
    private void OnClickBuyNumTeamCallback()
    {
        // The team purchase always asks through a message box, and only BuyNumTeam on confirmation
        // sends the request.
        TbMonsterTowerBaseConfig cfg = Manager<ConfigManager>.Instance.GetTbMonsterTowerBaseConfig();
        string msg = $"是否全队消耗<color=#F6DC64>{cfg.VipCardCost}</color>天月卡时间增加挑战次数？";
        Manager<NotifyManager>.Instance.ShowMessageBox(msg, "", BuyNumTeam);
    }

    private void BuyNumTeam()
    {
        Manager<BountyOfferedManager>.Instance.TowerEctypeMsg(m_Uid, "队伍激活");
    }
    //CD:打开攻略
    private void OnClickRaceBuff()
    {
        // Reads the strategy data for the current cycle from m_Info.Cycle; without a config, the
        // slots keep earlier data and only the pet list below is shown.
        MonsterTowerAttrCycleConfig config = Manager<ConfigManager>.Instance.GetTbMonsterTowerAttrCycleConfig().GetOrDefault(m_Info.Cycle);
        if (config != null)
        {
            //加成
            int i = 0;
            // Fills at most three slots in dictionary key order; the third assignment triggers the
            // break, so extra keys are ignored and unused slots keep their earlier data.
            foreach (var petId in config.Add.Keys)
            {
                stronger[i].SetData(petId);
                i++;
                if (i >= stronger.Length)
                    break;
            }
            //减成
            i = 0;
            foreach (var petId in config.Dec.Keys)
            {
                weaker[i].SetData(petId);
                i++;
                if (i >= weaker.Length)
                    break;
            }
            //普通加成 = 已解锁的除了减减的种族
            i = 0; //第几个精灵
            // Treats pet ids as running from 1 to the number of pet book entries and takes the
            // first three found in neither table. With Add {2}, Dec {4} and six entries, the slots
            // get 1, 3 and 5.
            int petNum = Manager<PetManager>.Instance.petBookData.Count;
            for (int petId = 1; petId <= petNum; petId++)
            {
                if (!config.Add.ContainsKey(petId) && !config.Dec.ContainsKey(petId))
                {
                    normal[i].SetData(petId);
                    i++;
                    if (i >= normal.Length)
                        break;
                }
            }
            //不克制展示队伍
            notWeakPet = config.Except;
        }
        // Falls back to an empty list so Load gets a count of 0 instead of failing on null.
        if(notWeakPet == null)
        {
            notWeakPet = new List<int>();
        }
        m_GRoll_NotWeakPet.Load(notWeakPet.Count);
        m_Obj_Strategy.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills a pet head cell from the common enemy table by pet id; the old click listener is
    /// removed first because cells are recycled, then one opening that pet's template is added.
    /// </summary>
    private void OnPetCellValid(int index, GameObject obj)
    {
        var petId = notWeakPet[index];
        Com_PetHead bib;
        var hashCode = obj.GetHashCode();
        if (m_PetHeadDic.ContainsKey(hashCode))
        {
            bib = m_PetHeadDic[hashCode];
        }
        else
        {
            bib = new Com_PetHead();
            bib.InitGeneralObjects(obj);
            m_PetHeadDic.Add(hashCode, bib);
        }
        EnemyCommBaseConfig config = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(petId);
        bib.SetData(config);
        bib.Button.onClick.RemoveAllListeners();
        bib.Button.onClick.AddListener(() =>
        {
            Manager<PetManager>.Instance.ShowPetTemplate(petId, Close);
        });
    }
    //购买次数二次确认
    private void OnBuyTimesConfirm()
    {
        Manager<BountyOfferedManager>.Instance.TowerEctypeMsg(m_Uid, "激活次数");
        m_Obj_BuyTimesConfirm.SetActive(false);
    }
    #region 列表

    /// <summary>
    /// Groups config rows into one header per Lv and one child per row, so rows must come sorted by
    /// Lv. For Lv values 0, 0, 1 the tree gets header 0 with two floors and header 1 with one.
    /// </summary>
    private void InitLevelData()
    {
        m_LevelDataTreeView = new TreeViewItemCountMgr<TreePageData>();
        var dataList = Manager<ConfigManager>.Instance.GetTbMonsterTowerLayerConfig().DataList;
        List<string> diffNameList = Manager<ConfigManager>.Instance.GetTbMonsterTowerBaseConfig().DiffName;
        var fatherIndex = -1;
        var childCount = 0;
        TreeViewItemCountData<TreePageData> fatherData = null;
        for (int i = 0; i < dataList.Count; i++)
        {
            var levelconfig = dataList[i];
            // A new Lv closes the previous group: its child count is written, then a header named
            // from DiffName at index Lv is added.
            if (fatherIndex != levelconfig.Lv)
            {
                if (fatherIndex != -1)
                {
                    m_LevelDataTreeView.SetItemChildCount(fatherIndex, childCount);
                }

                fatherIndex = levelconfig.Lv;
                childCount = 0;
                var tmp = new TreePageData
                {
                    index = fatherIndex,
                    name = diffNameList[fatherIndex],
                };
                fatherData = m_LevelDataTreeView.AddTreeItem(1, false, tmp);
            }

            var childdata = new TreePageData
            {
                index = levelconfig.Id,
                fatherIndex = fatherIndex,
                name = levelconfig.LayerName,
            };
            childCount++;
            fatherData.AddChildData(childdata);
        }

        // The last group has no following row to close it, so its count is written here.
        m_LevelDataTreeView.SetItemChildCount(fatherIndex, childCount);
    }

    /// <summary>
    /// Maps the list's flat index to a header or one of its floors through the tree; an index below
    /// 0 or one the tree cannot place yields no item.
    /// </summary>
    private LoopListViewItem2 OnPageListChange(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }

        TreeViewItemCountData<TreePageData> countData = m_LevelDataTreeView.QueryTreeItemByTotalIndex(index);
        if (countData == null)
        {
            return null;
        }

        bool isChild = countData.IsChild(index);

        if (isChild)
        {
            // Floor items use the "Com_PageSecondBtn" prefab and reuse the wrapper cached for the
            // recycled GameObject.
            var item = listView.NewListViewItem("Com_PageSecondBtn");
            Com_PageSecondBtn com;
            var hashCode = item.gameObject.GetHashCode();
            if (m_LevelBtn.ContainsKey(hashCode))
            {
                com = m_LevelBtn[hashCode];
            }
            else
            {
                com = new Com_PageSecondBtn();
                if (!item.IsInitHandlerCalled)
                {
                    item.IsInitHandlerCalled = true;
                }

                com.InitGeneralObjects(item.gameObject);
                m_LevelBtn.Add(hashCode, com);
            }

            var childData = countData.GetChildDataByIndex(index);
            com.SetName(childData.name);
            // Remembers the item showing the selected floor so a later click can unmark it.
            if (m_SelectedLevel == childData.index)
            {
                recordSecondBtn = com;
                com.SetItemSelected(true);
            }
            else
            {
                com.SetItemSelected(false);
            }
            // Marks the floor locked when its id is above the player's reached Layer.
            com.SetLocked(childData.index > m_Info.Layer);
            com.m_ChildDataIndex = childData.index;
            // Recycled items would keep the listener for their previous floor, so it is replaced
            // before adding one bound to this floor.
            com.m_button.onClick.RemoveAllListeners();
            com.m_button.onClick.AddListener(() =>
            {
                if (recordSecondBtn != null)
                {
                    recordSecondBtn.SetItemSelected(false);
                }
                recordSecondBtn = com;
                com.SetItemSelected(true);
                OnClickLevelBtn(childData.index);
            });
            // While no floor is selected, the first floor item built selects itself, which sets
            // m_SelectedLevel and fills the right side.
            if (m_SelectedLevel == -1)
            {
                com.m_button.onClick.Invoke();
            }
            return item;
        }

        {
            // Header items use the "Com_RedPageBtn" prefab with the same wrapper caching.
            var item = listView.NewListViewItem("Com_RedPageBtn");
            Com_RedPageBtn com;
            var hashCode = item.gameObject.GetHashCode();
            if (m_DiffBtn.ContainsKey(hashCode))
            {
                com = m_DiffBtn[hashCode];
            }
            else
            {
                com = new Com_RedPageBtn();
                if (!item.IsInitHandlerCalled)
                {
                    item.IsInitHandlerCalled = true;
                }

                com.InitGeneralObjects(item.gameObject);
                m_DiffBtn.Add(hashCode, com);
            }

            var fatherdata = countData.mData;
            com.SetName(fatherdata.name);
            var childleveldata = countData.GetChildData(0); //3个第0层一定是解锁状态
            // A header is locked when its first floor lies beyond the reached Layer, e.g. Layer 10
            // and first floor id 11 gives locked.
            com.SetLock(childleveldata.index > m_Info.Layer); //解锁id就是我解锁到第几层了
            if (m_SelectedTree == countData.mTreeItemIndex)
            {
                com.SetItemSelected(true);
                recordSelectedTree = com;
            }
            else
            {
                com.SetItemSelected(false);
            }
            com.m_Button.onClick.RemoveAllListeners();
            com.m_Button.onClick.AddListener(() =>
            {
                if (recordSelectedTree != null)
                {
                    recordSelectedTree.SetItemSelected(false);
                }
                com.SetItemSelected(true);
                recordSelectedTree = com;
                OnClickTree(countData.mTreeItemIndex);
            });

            // While no header is selected, the first header built clicks itself, expanding it so
            // its floors appear and get auto-selected.
            if (m_SelectedTree == -1)
            {
                com.m_Button.onClick.Invoke();
            }

            return item;
        }
    }

    #endregion

    /// <summary>
    /// Ignores indices outside the tree, then toggles the header's expansion, so clicking an open
    /// header collapses it.
    /// </summary>
    private void OnClickTree(int treeIndex)
    {
        if (treeIndex < 0 || treeIndex >= m_LevelDataTreeView.TreeViewItemCount)
        {
            return;
        }

        m_SelectedTree = treeIndex;
        m_LevelDataTreeView.ToggleItemExpand(treeIndex);
        // The flat count changes with the expansion, so the list is resized to show or hide that
        // header's floors.
        mLoopListView.SetListItemCount(m_LevelDataTreeView.GetTotalItemAndChildCount());
    }

    /// <summary>
    /// Records the floor before the lookup so RefreshReward reads the new id; an id missing from
    /// the floor table leaves the right side as it was.
    /// </summary>
    private void OnClickLevelBtn(int level)
    {
        m_SelectedLevel = level;
        var levelConfig = m_FloorConfig.GetOrDefault(level);
        if (levelConfig != null)
        {
            RefreshRightInfo(levelConfig);
        }
    }
}
