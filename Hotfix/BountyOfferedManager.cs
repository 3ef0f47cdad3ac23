/*
 * Routes server replies for the bounty, monster tower, hundred-layer dojo and gem trial features
 * to UI panels, and builds the matching outgoing requests. OnInit registers one callback per
 * protocol id with NetManager, and OnDestroy unregisters the same five. Each callback decodes the
 * bytes and branches on the reply's Type string. It either opens the matching panel with the reply
 * when that panel is not open, or dispatches the reply through OnEvent so an open panel can
 * refresh. The current tower floor and reward type, and a pending dojo settlement, are kept in
 * fields between replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cfg;
using cfg.Activity;
using cfg.Other;
using Google.Protobuf;
using Hotfix.Core;

public class BountyOfferedManager : Manager<BountyOfferedManager>
{
    /// <summary>
    /// Created in OnInit and nulled in OnDestroy; callbacks dispatch replies keyed by
    /// OtherFunctionType so each subscriber can filter by feature.
    /// </summary>
    public MEvent<OtherFunctionType, object> OnEvent;
    List<DungeonEnterConfig> m_dungronInfo;

    /// <summary>
    /// Lazily copies the dungeon enter config rows into a new list on first access; OnDestroy drops
    /// the copy, so the next access after a re-init rebuilds it.
    /// </summary>
    public List<DungeonEnterConfig> DungronInfo
    {
        get
        {
            if (m_dungronInfo == null)
            {
                m_dungronInfo = new List<DungeonEnterConfig>(Manager<ConfigManager>.Instance.GetTbDungeonEnterConfig().DataList);
            }

            return m_dungronInfo;
        }
    }


    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<OtherFunctionType, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TRUST_FUNC, OnBountyOfferedCallBack);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_DUNGEON_ENTER, OnDungeonEnterCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC, OnTowerEctypeCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_HUNDRED_LAYER_BATTLE, OnHunderdDoJoCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_LOOPY_TRIAL_FUNC, OnRubyTrialCallback);
        // The map must exist before InitTowerMapId fills it from config.
        m_TowerMapId = new Dictionary<int, int>();
        InitTowerMapId();
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TRUST_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_DUNGEON_ENTER);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_HUNDRED_LAYER_BATTLE);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_LOOPY_TRIAL_FUNC);
        if (m_dungronInfo != null)
        {
            m_dungronInfo.Clear();
            m_dungronInfo = null;
        }

        // Resetting tower state, the pending dojo result and the floor map lets a later OnInit
        // start from empty values.
        TowerNowFloor = 0;
        TowerMoneyType = 0;
        m_HunderdDoJoResult = null;
        m_TowerMapId.Clear();
        m_TowerMapId = null;
    }

    protected override void OnDisConnect()
    {
    }

    //------------------------------------- 悬赏 --------------------------------------------------
    private void OnBountyOfferedCallBack(byte[] rData)
    {
        // Open-or-dispatch: a closed panel is opened with the reply as its data, while an already
        // open panel receives the reply through OnEvent under BountyOffered, so the same reply
        // both first shows and later refreshes the panel.
        Proto_SC_Trust info = NetManager.ReadMsg<Proto_SC_Trust>(rData);
        BountyOfferedPanel panel = UIManager.GetUIPanel<BountyOfferedPanel>();
        if (panel.eUIState != EUIState.Opened)
        {
            panel.Open(info);
        }
        else
        {
            OnEvent.Dispatch(OtherFunctionType.BountyOffered, info);
        }
    }

    //-------------------------------各种副本--------------------------------------------------
    private void OnDungeonEnterCallback(byte[] rData)
    {
    }

    public void SendBountyOfferedC2S(Proto_CS_Trust rInfo)
    {
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRUST_FUNC, rInfo);
    }

    public void OpenBountyOffered(string uid)
    {
        // The reply to this request arrives through OnBountyOfferedCallBack on the same protocol
        // id.
        Proto_CS_Trust msg = new Proto_CS_Trust
        {
            Type = "获取信息", KUid = uid
        };
        SendBountyOfferedC2S(msg);
    }

    public void DungeonEnterC2S(string kuid, string Type, int id)
    {
        Proto_CS_DungeonEnter info = new Proto_CS_DungeonEnter
        {
            Type = Type, Id = id, KUid = kuid,
        };
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DUNGEON_ENTER, info);
    }

    //--------------------------------------------------------------魔晶塔--------------------------------------------------------------
    private void OnTowerEctypeCallback(byte[] rData)
    {
        Proto_SC_MonsterTower info = NetManager.ReadMsg<Proto_SC_MonsterTower>(rData);
        // "界面信息" opens or refreshes TowerEctypePanel, "副本信息" records floor state, "奖励展示" shows
        // rewards, and any other Type is only dispatched to listeners.
        if (info.Type == "界面信息")
        {
            TowerEctypePanel panel = UIManager.GetUIPanel<TowerEctypePanel>();
            if (panel.eUIState != EUIState.Opened)
            {
                panel.Open(info);
            }
            else
            {
                OnEvent.Dispatch(OtherFunctionType.TowerEctype, info);
            }
        }
        else if (info.Type == "副本信息")
        {
            // Stored before dispatching, so handlers of this event already read the new
            // TowerNowFloor and TowerMoneyType.
            TowerNowFloor = info.Cayer;
            TowerMoneyType = info.RewardType;
            OnEvent.Dispatch(OtherFunctionType.TowerEctype, info);
        }
        else if (info.Type == "奖励展示")
        {
            ShowAwardsPanel panel = UIManager.GetUIPanel<ShowAwardsPanel>();
            // An open award panel is closed and then opened again, so it shows this reply's items.
            if (panel.eUIState == EUIState.Opened)
            {
                panel.Close();
            }

            ShowAwardData showAwardData = new ShowAwardData();
            // awardType 1 marks the tower source, and all items form a single award group.
            showAwardData.awardType = 1;
            showAwardData.awardList.Add(info.Items.ToList());
            panel.Open(showAwardData);
        }
        else
        {
            OnEvent.Dispatch(OtherFunctionType.TowerEctype, info);
        }
    }

    /// <summary>
    /// Layer is sent as -1 when the caller passes no floor.
    /// </summary>
    public void TowerEctypeMsg(string uid, string type, int floor = -1)
    {
        Proto_CS_MonsterTower msg = new Proto_CS_MonsterTower
        {
            Type = type, Layer = floor, KUid = uid
        };
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC, msg);
    }

    /// <summary>
    /// Keyed by floor from the tower layer config, with each floor added once with value 1 by
    /// InitTowerMapId; OnDestroy clears it and sets it to null.
    /// </summary>
    public Dictionary<int, int> m_TowerMapId;

    /// <summary>
    /// Filters crystal reward rows whose Layer equals floor and flattens each row's Reward list
    /// into one entry per award, copying the row's Tag. For example, two rows for floor 3 holding 2
    /// and 1 rewards with tags 1 and 2 give three entries tagged 1, 1, 2. With no match, FindAll
    /// returns an empty list, so the result is empty.
    /// </summary>
    public List<TowerEctypeAwardsData> GetTowerCrystalAwardData(int floor)
    {
        List<MonsterTowerCrystalRewardConfig> list =
            Manager<ConfigManager>.Instance.GetTbMonsterTowerCrystalRewardConfig().DataList
                .FindAll(p => p.Layer == floor);
        List<TowerEctypeAwardsData> awardsList = new List<TowerEctypeAwardsData>();
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                List<Award_s> award_S = list[i].Reward;
                int tag = list[i].Tag;
                for (int j = 0; j < award_S.Count; j++)
                {
                    awardsList.Add(new TowerEctypeAwardsData { award = award_S[j], tagType = tag });
                }
            }
        }

        return awardsList;
    }

    /// <summary>
    /// Same flattening as GetTowerCrystalAwardData, but read from the gold reward table.
    /// </summary>
    public List<TowerEctypeAwardsData> GetTowerGoldAwardData(int floor)
    {
        List<MonsterTowerGoldRewardConfig> list =
            Manager<ConfigManager>.Instance.GetTbMonsterTowerGoldRewardConfig().DataList.FindAll(p => p.Layer == floor);
        List<TowerEctypeAwardsData> awardsList = new List<TowerEctypeAwardsData>();
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                List<Award_s> award_S = list[i].Reward;
                int tag = list[i].Tag;
                for (int j = 0; j < award_S.Count; j++)
                {
                    awardsList.Add(new TowerEctypeAwardsData { award = award_S[j], tagType = tag });
                }
            }
        }

        return awardsList;
    }

    //————————————————————————————————百人道场—————————————————————————————————————————

    public Proto_SC_HundredLayerBattle m_HunderdDoJoResult;

    /// <summary>
    /// Handles dojo replies: "百人道场" opens or refreshes HunderdDoJoPanel, entering or leaving
    /// dispatches HunderdDoJoFloor, and the settlement case stores the result for later display.
    /// </summary>
    private void OnHunderdDoJoCallback(byte[] rData)
    {
        Proto_SC_HundredLayerBattle info = NetManager.ReadMsg<Proto_SC_HundredLayerBattle>(rData);
        if (info.Type == "百人道场")
        {
            HunderdDoJoPanel panel = UIManager.GetUIPanel<HunderdDoJoPanel>();
            if (panel.eUIState != EUIState.Opened)
            {
                panel.Open(info);
            }
            else
            {
                OnEvent.Dispatch(OtherFunctionType.HunderdDoJo, info);
            }
        }
        else if (info.Type == "进入道场" || info.Type == "退出道场")
        {
            OnEvent.Dispatch(OtherFunctionType.HunderdDoJoFloor, info);
        }
        else if (info.Type == "通关结算")
        {
            // The settlement is kept in m_HunderdDoJoResult; during a battle it is not shown here,
            // so ShowDojoAwardPanel must be called later to display it.
            m_HunderdDoJoResult = info;
            if (!BattleDataHolder.IsInBattle)
            {
                ShowDojoAwardPanel();
            }
        }
    }

    /// <summary>
    /// Star, Nums and Raid are sent as 0 when the caller omits them.
    /// </summary>
    public void SendHunderdDoJoMsg(string type, string uid, int star = 0, int num = 0, int raid = 0)
    {
        Proto_CS_HundredLayerBattle msg = new Proto_CS_HundredLayerBattle
        {
            Type = type, KUid = uid, Star = star, Nums = num, Raid = raid
        };
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_HUNDRED_LAYER_BATTLE, msg);
    }

    /// <summary>
    /// Opens the star panel with the pending settlement but leaves the field set, unlike
    /// ShowDojoAwardPanel.
    /// </summary>
    public void ShowDoJoResult()
    {
        if (m_HunderdDoJoResult != null)
        {
            UIManager.GetUIPanel<HunderdDoJoStarPanel>().Open(m_HunderdDoJoResult);
        }
    }

    /// <summary>
    /// Requires m_HunderdDoJoResult to be set. Pass prizes form the first group under title1, and
    /// star prizes form a second group under title2 only when there are any. The field is cleared
    /// at the end, so one settlement is shown once.
    /// </summary>
    public void ShowDojoAwardPanel()
    {
        ShowAwardData showAwardData = new ShowAwardData();
        showAwardData.title1 = "通关奖励";
        showAwardData.awardList.Add(m_HunderdDoJoResult.PassPirze.ToList());
        if (m_HunderdDoJoResult.StarPirze != null && m_HunderdDoJoResult.StarPirze.Count > 0)
        {
            showAwardData.title2 = "挑战奖励";
            showAwardData.awardList.Add(m_HunderdDoJoResult.StarPirze.ToList());
        }

        showAwardData.awardType = 2;
        UIManager.GetUIPanel<ShowAwardsPanel>().Open(showAwardData);
        m_HunderdDoJoResult = null;
    }

    // —————————————————————————————————————宝石试炼—————————————————————————————————————
    public bool DontShowEctypeConfirm;

    /// <summary>
    /// Updated from "副本信息" tower replies and reset to 0 in OnDestroy.
    /// </summary>
    public int TowerNowFloor;

    public int TowerMoneyType;

    /// <summary>
    /// ContainsKey skips repeated floors, because Dictionary.Add throws on a duplicate key.
    /// </summary>
    private void InitTowerMapId()
    {
        List<MonsterTowerLayerConfig> configList = Manager<ConfigManager>.Instance.GetTbMonsterTowerLayerConfig().DataList;
        for (int i = 0; i < configList.Count; i++)
        {
            if (!m_TowerMapId.ContainsKey(configList[i].Floor))
            {
                m_TowerMapId.Add(configList[i].Floor, 1); //暂时资源路径
            }
        }
    }

    private void OnRubyTrialCallback(byte[] rData)
    {
        Proto_SC_LoopyTrial info = NetManager.ReadMsg<Proto_SC_LoopyTrial>(rData);
        // "同步数据" uses the open-or-dispatch pattern; every other Type is only dispatched under
        // RubyTrial.
        if (info.Type == "同步数据")
        {
            RubyTrialPanel panel = UIManager.GetUIPanel<RubyTrialPanel>();
            if (panel.eUIState != EUIState.Opened)
            {
                panel.Open(info);
            }
            else
            {
                OnEvent.Dispatch(OtherFunctionType.RubyTrial, info);
            }
        }
        else
        {
            OnEvent.Dispatch(OtherFunctionType.RubyTrial, info);
        }
    }

    /// <summary>
    /// Rank -1, an empty team name and Aid 0 are sent when the caller omits them.
    /// </summary>
    public void SendRubyTrialMsg(string type, string uid, int rank = -1, string teamName = "", int aid = 0)
    {
        Proto_CS_LoopyTrial msg = new Proto_CS_LoopyTrial
        {
            Type = type, Rank = rank, Name = teamName, Aid = aid, KUid = uid
        };
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LOOPY_TRIAL_FUNC, msg);
    }
}

/// <summary>
/// Carries award groups to ShowAwardsPanel; title1 and title2 pair by order with the first and
/// second entries of awardList.
/// </summary>
public class ShowAwardData
{
    public string title1;
    public string title2;
    public int awardType; //1 魔晶塔   2百人道场
    /// <summary>
    /// Each inner list is one group: the tower adds one, and the dojo adds one or two.
    /// </summary>
    public List<List<Proto_AwardData>> awardList = new List<List<Proto_AwardData>>();
}
