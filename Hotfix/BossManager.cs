/*
 * Supports the boss suppression feature. RoleSuppressBossData wraps a PlayerData and reads its
 * currency through RoleManager. BossManager listens on the suppression-token protocol: each reply
 * opens ChallengeBossPanel if it is closed and then dispatches REFRESH_VIEW, and
 * RequestSuppressData sends requests on the same protocol. GetRoleData builds the list of roles
 * for the current solo or team setup, and GetOrSetInt is a small PlayerPrefs helper.
 */
using System;
using System.Collections.Generic;
using cfg.Activity;
using Hotfix;
using Hotfix.Core;
using Hotfix.Core.Attributes;
using UnityEngine;

public class RoleSuppressBossData
{
    public PlayerData PlayerData;

    /// <summary>
    /// Only type 3 is looked up, with id cast to PROTO_CURRENCY for this player's Uid; any other
    /// type returns 0.
    /// </summary>
    public int GetMoneyNum(int type, int id)
    {
        int num = 0;
        if (type == 3)
        {
            num = Manager<RoleManager>.Instance.GetCurrenyNum(PlayerData.Uid, (PROTO_CURRENCY)id);
        }

        return num;
    }

    public RoleSuppressBossData(PlayerData playerData)
    {
        PlayerData = playerData;
    }

}

public class BossManager : Manager<BossManager>
{

    public MEvent<BOSS_EVENT, object> OnEvent;
    public List<RoleSuppressBossData> RoleSuppressBossLst;

    public TbBossSuppressTokenBaseConfig BossSuppressTokenBaseConfig;//基本信息

    public System.Collections.Concurrent.ConcurrentDictionary<string, int> PlayerBossTimeDic;//玩家的挑战boss次数
    public System.Collections.Concurrent.ConcurrentDictionary<string, int> MinusTimePlayerDic;//玩家可以扣减BOSS挑战次数的玩家


    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<BOSS_EVENT, object>.Create();
        MinusTimePlayerDic = new System.Collections.Concurrent.ConcurrentDictionary<string, int>();
        RoleSuppressBossLst = new List<RoleSuppressBossData>();
        BossSuppressTokenBaseConfig = Manager<cfg.ConfigManager>.Instance.GetTbBossSuppressTokenBaseConfig();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BOSS_SUPPRESS_TOKEN_FUNC,
          InitSuppressData);
    }


    public void InitSuppressData(byte[] rData)
    {
        var data = NetManager.ReadMsg<Proto_SC_BossSuppressToken>(rData);
        // The panel is opened first so that it exists when REFRESH_VIEW is dispatched.
        if (!UIManager.IsPanleOpen<ChallengeBossPanel>())
        {
            UIManager.GetUIPanel<ChallengeBossPanel>().Open();
        }
        OnEvent.Dispatch(BOSS_EVENT.REFRESH_VIEW, 0);

    }

    /// <summary>
    /// 更新虚无镇压挑战次数
    /// </summary>
    /// <param name="playerData"></param>
    public void RefreshSuppressBoss(PlayerData playerData)
    {
        if (UIManager.IsPanleOpen<ChallengeBossPanel>())
        {
            UIManager.GetUIPanel<ChallengeBossPanel>().RefreshPanel();
        }
    }


    /// <summary>
    /// Returns a new wrapper on each call, so callers do not share instances with
    /// RoleSuppressBossLst.
    /// </summary>
    public RoleSuppressBossData GetCurRoleData(string uid)
    {
        var playerData = PlayerDataHolder.GetPlayerFromUid(uid);
        return new RoleSuppressBossData(playerData);
    }

    /// <summary>
    /// 购买的价格类型
    /// </summary>
    /// <returns></returns>
    public List<cfg.Award_s> GetBuyPriceLst()
    {

        // The two prices are returned in order BuyPrice1, BuyPrice2.
        TbBossSuppressTokenBaseConfig basecfg = Manager<cfg.ConfigManager>.Instance.GetTbBossSuppressTokenBaseConfig();

        List<cfg.Award_s> priceList = new List<cfg.Award_s>();

        priceList.Add(basecfg.BuyPrice1);
        priceList.Add(basecfg.BuyPrice2);
        return priceList;
    }

    /// <summary>
    /// Clears and refills the shared RoleSuppressBossLst and returns that same instance, so a list
    /// returned earlier changes too. Solo play (no team data, an empty first slot, or UseFlag 0)
    /// gives one entry for SelectPlayerUid. Otherwise the list follows team order, keeping only
    /// members in use whose Uid is among the loaded players.
    /// </summary>
    public List<RoleSuppressBossData> GetRoleData()
    {
        RoleSuppressBossLst.Clear();

        if (PlayerDataHolder.teamData == null || PlayerDataHolder.teamData[0] == null || PlayerDataHolder.teamData[0].UseFlag == 0)
        {
            RoleSuppressBossData data1 =
                new RoleSuppressBossData(PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid));
            RoleSuppressBossLst.Add(data1);
        }
        else
        {
            Dictionary<string, PlayerData> allPlayers = PlayerDataHolder.GetAllPlayers();

            // 建立一个从 Uid 到 PlayerData 的映射
            Dictionary<string, PlayerData> uidToPlayerData = new Dictionary<string, PlayerData>();
            foreach (var pair in allPlayers)
            {
                if (pair.Value.Uid != null)
                {
                    // Assignment by indexer means a repeated Uid keeps the last PlayerData seen
                    // instead of throwing.
                    uidToPlayerData[pair.Value.Uid] = pair.Value;
                }
            }

            // 遍历 PlayerDataHolder.teamData
            foreach (var proto_teamInfo in PlayerDataHolder.teamData)
            {
                if (proto_teamInfo.UseFlag != 0)
                {
                    string uid = proto_teamInfo.Player.Uid;
                    // A team member whose Uid is not among the loaded players is skipped, so the
                    // list can be shorter than the team.
                    if (uidToPlayerData.TryGetValue(uid, out PlayerData playerData))
                    {
                        RoleSuppressBossData data2 = new RoleSuppressBossData(playerData);
                        RoleSuppressBossLst.Add(data2);
                    }
                }
            }
        }



        return RoleSuppressBossLst;
    }

    /// <summary>
    /// 虚无镇压请求
    /// </summary>
    /// <param name="type"></param>
    /// <param name="priceType"></param>
    /// <param name="team"></param>
    /// <param name="bossIndex"></param>
    /// <param name="uid"></param>
    public void RequestSuppressData(string type, int priceType, int team, int bossIndex, string uid)
    {
        Proto_CS_BossSuppressToken proto = new Proto_CS_BossSuppressToken();
        proto.Type = type;
        proto.PriceType = priceType;
        proto.Team = team;
        proto.BossIndex = bossIndex;
        proto.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BOSS_SUPPRESS_TOKEN_FUNC, proto);
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        PlayerBossTimeDic = null;
        MinusTimePlayerDic = null;
        RoleSuppressBossLst = null;

        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BOSS_SUPPRESS_TOKEN_FUNC);
    }

    /// <summary>
    /// 获取或设置int
    /// </summary>
    public int GetOrSetInt(string type, string key, int value = 0)
    {

        // "Get" returns the stored value, or 0 when the key is missing; "Set" stores and saves at
        // once and returns value; any other type returns 0. Example: ("Set", "k", 5) returns 5,
        // and a later ("Get", "k") returns 5.
        if (string.IsNullOrEmpty(key))
        {
            Debug.LogError("不能为空或空字符串.");
            return 0;
        }

        if (type == "Get")
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return 0;
            }
            return PlayerPrefs.GetInt(key);
        }
        else if (type == "Set")
        {
            PlayerPrefs.SetInt(key, value);
            // PlayerPrefs.Save flushes to disk right away instead of waiting for the application
            // to quit.
            PlayerPrefs.Save();
            return value;
        }

        return 0;
    }

    protected override void OnDisConnect()
    {

    }

}
