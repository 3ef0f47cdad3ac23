/*
 * Drives the boss challenge screen. On show it loads the boss configs into a recycled grid of
 * ChallengeBossItem views, fills two currency buttons from the boss manager's buy prices and
 * restores the last chosen currency. The multi-role selector then sets which role's data and
 * currency are shown. Tapping a boss checks every role's remaining challenge count, then either
 * sends the challenge request or opens SuppressBossHintPanel with the names of roles that have
 * none. Buying challenges opens the same hint panel in confirm mode; its callback sends the
 * purchase for one role or for all roles, depending on m_IsAllBuy. OnDestroy releases the cached
 * item views and the map-load subscription made in OnShow.
 */
using System.Collections.Generic;
using cfg;
using cfg.Activity;
using cfg.Award;
using cfg.Task;
using cfg.Window;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeBossPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/boss/suppressboss/challengebosspanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public GameObject m_Obj_TaskRedDot;
    public TextMeshProUGUI m_Txt_TaskCanGetNum;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public LoopGridScroll m_GRoll_ItemList;
    public SuppressMoneyItem m_SuppressMoneyItem1;
    public SuppressMoneyItem m_SuppressMoneyItem2;
    public CustomButton m_Btn_Select;
    public GameObject m_Obj_Select;
    public CustomButton m_Btn_Buy;
    public TextMeshProUGUI m_Txt_ChallengeNum;
    public TextMeshProUGUI m_Txt_Desc;
    public Com_Currency m_Currency;

    /// <summary>
    /// Role uid last reported by m_Com_Mulit, passed with every request to the boss manager.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Either 0 or 1, and indexes both m_BuyPriceLst and m_SuppressMoneyItemLst. It is saved
    /// through the boss manager, so the choice is restored on the next show.
    /// </summary>
    private int m_SelectMoneyIdx;
    private List<Award_s> m_BuyPriceLst;
    private List<BossSuppressTokenMonsterConfig> m_BossConfig;
    private Dictionary<int, ChallengeBossItem> m_BossItemDic;
    private List<SuppressMoneyItem> m_SuppressMoneyItemLst;
    private RoleSuppressBossData m_RoleData;
    private MEventHandle onMapBeginLoadedHandle;
    /// <summary>
    /// 0 means buy for all roles and 1 means buy for one. The select button flips it, and OnDestroy
    /// resets it to 0.
    /// </summary>
    private int m_IsAllBuy;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// The fixed index order must match the prefab's ReferenceCollector. An entry of another type
    /// becomes null through the as cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Btn_Bg = objects[0] as Button;
        m_Btn_Close = objects[1] as CustomButton;
        m_Txt_Title = objects[2] as TextMeshProUGUI;
        m_Obj_TabList = objects[3] as GameObject;
        m_Tog_Tab_1 = objects[4] as CustomToggle;
        m_Tog_Tab_2 = objects[5] as CustomToggle;
        m_Obj_TaskRedDot = objects[6] as GameObject;
        m_Txt_TaskCanGetNum = objects[7] as TextMeshProUGUI;
        m_Tog_Tab_3 = objects[8] as CustomToggle;
        m_Tog_Tab_4 = objects[9] as CustomToggle;
        m_Tog_Tab_5 = objects[10] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objects[11] as ExportUI);
        m_Obj_Default = objects[12] as GameObject;
        m_GRoll_ItemList = objects[13] as LoopGridScroll;
        m_SuppressMoneyItem1 = new SuppressMoneyItem();
        m_SuppressMoneyItem1.InitGeneralObjects(objects[14] as ExportUI);
        m_SuppressMoneyItem2 = new SuppressMoneyItem();
        m_SuppressMoneyItem2.InitGeneralObjects(objects[15] as ExportUI);
        m_Btn_Select = objects[16] as CustomButton;
        m_Obj_Select = objects[17] as GameObject;
        m_Btn_Buy = objects[18] as CustomButton;
        m_Txt_ChallengeNum = objects[19] as TextMeshProUGUI;
        m_Txt_Desc = objects[20] as TextMeshProUGUI;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objects[21] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Obj_TaskRedDot = null;
        m_Txt_TaskCanGetNum = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_GRoll_ItemList = null;
        m_SuppressMoneyItem1.ClearGeneralObjects();
        m_SuppressMoneyItem1 = null;
        m_SuppressMoneyItem2.ClearGeneralObjects();
        m_SuppressMoneyItem2 = null;
        m_Btn_Select = null;
        m_Obj_Select = null;
        m_Btn_Buy = null;
        m_Txt_ChallengeNum = null;
        m_Txt_Desc = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
    
    public ChallengeBossPanel() : base(EUILayer.Lv2, EUIRepelType.RepelOther, EUIRepelType.CustomGroup)
    {
        // Group id used with the CustomGroup repel type passed to the base constructor.
        customRepelGroupId = 511;
    }

    public void Open( Proto_SC_BattlePassAdventure info)
    {
        Open();
    }

    protected override void OnShow()
    {
        // These lists are built before InitEvent and InitBasisShow, which both index
        // m_SuppressMoneyItemLst.
        m_BossItemDic = new Dictionary<int, ChallengeBossItem>();
        m_BossConfig = Manager<ConfigManager>.Instance.GetTbBossSuppressTokenMonsterConfig().DataList;
        m_SuppressMoneyItemLst = new List<SuppressMoneyItem> {m_SuppressMoneyItem1, m_SuppressMoneyItem2};
        m_BuyPriceLst = Manager<BossManager>.Instance.GetBuyPriceLst();
        onMapBeginLoadedHandle = EventCenter.Instance.BeginLoadMap.Add(OnMapBeginLoad);
        InitEvent();
        InitBasisShow();
        // Restores the stored currency choice. OnClickMoneySelect writes it back and toggles the
        // two selection marks.
        OnClickMoneySelect(Manager<BossManager>.Instance.GetOrSetInt("Get", "ChallengeBoss"));
        m_GRoll_ItemList.OnCellValid = OnCellValid;
        m_GRoll_ItemList.Load(m_BossConfig.Count);
        // Init runs last. Its callback OnChangeUid sets m_RoleData, which RefreshPanel reads.
        m_Com_Mulit.Init(OnChangeUid);
    }

    private void InitEvent()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Buy.onClick.AddListener(OnClickBuyChallengeNum);
        m_Btn_Select.onClick.AddListener(() =>
        {
            // Flips between 0 and 1: |0-1| = 1 and |1-1| = 0. The select mark shows only in
            // all-roles mode (0).
            m_IsAllBuy = Mathf.Abs(m_IsAllBuy - 1);
            m_Obj_Select.SetActive(m_IsAllBuy == 0);
        });
        for (var i = 0; i < m_SuppressMoneyItemLst.Count; i++)
        {
            // Copied on each iteration so each lambda captures its own index, 0 or 1, rather than
            // the loop variable.
            var index = i;
            m_SuppressMoneyItemLst[i].m_Btn_Buy.onClick.AddListener(() => { OnClickMoneySelect(index); });
        }
    }

    private void InitBasisShow()
    {
        // Needs no more prices than the two money items, since each price is written into the item
        // at the same index.
        for (var i = 0; i < m_BuyPriceLst.Count; i++)
        {
            var config = m_BuyPriceLst[i];
            m_SuppressMoneyItemLst[i].m_Com_ExpendItem.SetData(config);
        }

        m_Obj_Select.SetActive(m_IsAllBuy == 0);

        //文本提示
        var config2 = Manager<ConfigManager>.Instance.GetTbWindowsTipsConfig().GetOrDefault(38);
        m_Txt_Desc.text = config2.Msg;
    }

    private void OnMapBeginLoad(int floor)
    {
        var mapId = GameManagerHotfix.instance.mapProcesser.CurServerMapId;
        // Closes the panel only when both the floor passed by the event and the current server map
        // id equal these values.
        if (floor == 36002 && mapId == 4)
        {
            //进入地图
            Close();
        }
    }

    public void RefreshPanel()
    {
        // Shows the selected role's remaining challenge count from its player data, followed by a
        // count suffix.
        m_Txt_ChallengeNum.text = $"{m_RoleData.PlayerData.BossSuppressTokenExpireTime}次";
    }

    #region Tab操作

    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);
        m_RoleData = Manager<BossManager>.Instance.GetCurRoleData(m_Uid);
        RefreshPanel();
    }

    #endregion

    #region listView

    /// <summary>
    /// Same recycling scheme as ChallengeBossItem: one wrapper per cell instance id, rebound to the
    /// boss config at the given index.
    /// </summary>
    private void OnCellValid(int index, GameObject obj)
    {
        var id = obj.GetInstanceID();
        if (!m_BossItemDic.TryGetValue(id, out var com_PetAndItem))
        {
            com_PetAndItem = new ChallengeBossItem();
            com_PetAndItem.InitGeneralObjects(obj);
            m_BossItemDic.Add(id, com_PetAndItem);
        }

        var data = m_BossConfig[index];
        com_PetAndItem.SetData(data);
        // Listeners are removed first so a recycled cell does not keep the handler for the boss it
        // showed before.
        com_PetAndItem.m_Btn_Challenge.onClick.RemoveAllListeners();
        com_PetAndItem.m_Btn_Challenge.onClick.AddListener(() => { OnClickBossChallenge(index); });
    }

    #endregion

    private void OnClickMoneySelect(int type)
    {
        m_SelectMoneyIdx = type;
        Manager<BossManager>.Instance.GetOrSetInt("Set", "ChallengeBoss", type);
        m_SuppressMoneyItemLst[0].m_Obj_Select.SetActive(m_SelectMoneyIdx == 0);
        m_SuppressMoneyItemLst[1].m_Obj_Select.SetActive(m_SelectMoneyIdx == 1);
    }

    //点击Boss讨伐
    private void OnClickBossChallenge(int idx)
    {
        var noBossSuppressTokenRoleName = "";
        var roleData = Manager<BossManager>.Instance.GetRoleData();
        // Collects the names of roles with no challenges left (a count of 0 or less). A separator
        // follows each name unless that role is the last in roleData.
        for (var i = 0; i < roleData.Count; i++)
        {
            var data = roleData[i];
            if (data.PlayerData.BossSuppressTokenExpireTime <= 0)
            {
                var tips = $"{data.PlayerData.name}{(i + 1 == roleData.Count ? "" : "、")}";
                noBossSuppressTokenRoleName += tips;
            }
        }

        // The challenge is sent only when no role is short. For example, with roles A(2), B(1),
        // C(0), the string becomes "C", so the hint opens instead.
        if (noBossSuppressTokenRoleName.Length == 0)
        {
            //挑战boss
            var config = m_BossConfig[idx];
            // Sends the boss config's Index with the current uid. The two zeros take the place of
            // the currency and mode values that OnRequestBuyChallengeNum sends.
            Manager<BossManager>.Instance.RequestSuppressData("挑战BOSS", 0, 0, config.Index, m_Uid);
        }
        else
        {
            //讨伐次数不足无法挑战
            var desc = $"<color=#FFD73E>{noBossSuppressTokenRoleName}</color>没有讨伐次数无法挑战BOSS";
            // Type 0 opens the notice layout with no callback and no award.
            UIManager.GetUIPanel<SuppressBossHintPanel>().Open(0, desc, null, null,"你将花费");
        }
    }

    //点击购买讨伐次数
    private void OnClickBuyChallengeNum()
    {
        // In all-roles mode the count is the number of roles, so 3 roles gives the "each buys"
        // wording and the per-role cost label. Otherwise the count is 1.
        var num = m_IsAllBuy == 0 ? Manager<BossManager>.Instance.GetRoleData().Count : 1;
        string desc;
        string expenDesc;
        if (num == 1)
        {
            desc = $"<color=#35D5D7>{num}</color>个角色购买<color=#FFD73E>1次</color>讨伐次数？";
            expenDesc = $"花费";
        }
        else
        {
            desc = $"<color=#35D5D7>{num}</color>个角色各购买<color=#FFD73E>1次</color>讨伐次数？";
            expenDesc = $"每个花费";
        }

        // The cost shown is the selected currency's price. The purchase runs only if the player
        // confirms.
        var config = m_BuyPriceLst[m_SelectMoneyIdx];
        UIManager.GetUIPanel<SuppressBossHintPanel>().Open(1, desc, OnRequestBuyChallengeNum, config, expenDesc);
    }

    private void OnRequestBuyChallengeNum()
    {
        // The currency index is sent 1-based, so the second currency sends 2. The mode is sent as
        // 1 for all roles and 0 for one role, the reverse of m_IsAllBuy.
        var type = m_IsAllBuy == 0 ? 1 : 0;
        Manager<BossManager>.Instance.RequestSuppressData("购买次数", m_SelectMoneyIdx + 1, type, 0, m_Uid);
    }

    protected override void OnDestroy()
    {
        // Releases each cached boss item, which in turn clears its reward cells and model.
        foreach (var kv in m_BossItemDic)
        {
            kv.Value.ClearGeneralObjects();
        }

        m_RoleData = null;
        m_BossItemDic = null;
        m_BuyPriceLst = null;
        m_SuppressMoneyItemLst = null;
        m_IsAllBuy = 0;
        // The handle was created in OnShow; destroying it stops OnMapBeginLoad calls after the
        // panel is gone.
        onMapBeginLoadedHandle.Destroy();
        onMapBeginLoadedHandle = null;
    }
}
