/*
 * Holds land-boss challenge state built from server messages and sends challenge requests. OnInit
 * registers a handler for the LAND_BOOS protocol. The "挑战信息" message type builds a LandBossData:
 * one BossLevelData per config fight level, with stars and best time taken from server maps keyed
 * by 1-based level. That message also opens the panel if it is closed, and every message
 * dispatches REFRESH_VIEW. OnRequestChallenge sends on the same protocol id.
 */
using cfg;
using cfg.Boos;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BossLevelData
{
    /// <summary>
    /// Seconds; 0 means no recorded finish.
    /// </summary>
    private int m_FinishTime;
    public int CurStar;
    public CSLandBoosFighterConfig LandBoosFighterConfig;

    public string GetFinishTime()
    {
        // With no recorded time, the fixed no-record text is returned instead of a duration.
        if (m_FinishTime == 0)
        {
            return "无";
        }

        // For example, 135 seconds gives 2 minutes 15 seconds.
        int min = m_FinishTime / 60;
        int sec = m_FinishTime % 60;
        return string.Format("{0}分钟{1}秒", min, sec);
    }

    public BossLevelData(int levelId, int curStar = 0, int finishTime = 0)
    {
        CurStar = curStar;
        m_FinishTime = finishTime;
        // levelId is a fighter config key taken from the NPC config's LvFights.
        LandBoosFighterConfig = Manager<cfg.ConfigManager>.Instance.GetTbCSLandBoosFighterConfig().Get(levelId);
    }
}

public class LandBossData
{
    public int BossId;
    public List<BossLevelData> BossLevelLst;
    public CSLandBoosNpcConfig LandBoosNpcConfig;
    public Proto_SC_LandBoos Proto_SC_LandBoos;
    public LandBossData(Proto_SC_LandBoos bossData)
    {
        BossId = bossData.Id;
        Proto_SC_LandBoos = bossData;
        BossLevelLst = new List<BossLevelData>();
        LandBoosNpcConfig = Manager<cfg.ConfigManager>.Instance.GetTbCSLandBoosNpcConfig().Get(BossId);
        int lv = 0;

        // Levels are numbered from 1 by their position in LvFights and used as keys into Pass
        // (stars) and Secs (seconds); missing levels default to 0.
        foreach (var item in LandBoosNpcConfig.LvFights)
        {
            lv++;
            int curStar = bossData.Pass.ContainsKey(lv) ? bossData.Pass[lv] : 0;
            int finishTime = bossData.Secs.ContainsKey(lv) ? bossData.Secs[lv] : 0;

            BossLevelData levelData = new BossLevelData(item, curStar, finishTime);
            BossLevelLst.Add(levelData);
        }
    }
}

public class LandBossManager : Manager<LandBossManager>
{
    public LandBossData LandBossData;
    public MEvent<LAND_BOSS_EVENT, object> OnEvent;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<LAND_BOSS_EVENT, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CS_LAND_BOOS, OnMonsterBreedCallback);
    }

    private void OnMonsterBreedCallback(byte[] data)
    {
        Proto_SC_LandBoos msg = NetManager.ReadMsg<Proto_SC_LandBoos>(data);

        // Only this message type replaces LandBossData; other types just trigger a redraw.
        if (msg.Type == "挑战信息")
        {
            LandBossData = new LandBossData(msg);

            if (!UIManager.IsPanleOpen<LandBossPanel>())
            {
                UIManager.GetUIPanel<LandBossPanel>().Open();
            }
        }

        OnEvent.Dispatch(LAND_BOSS_EVENT.REFRESH_VIEW, 0);
    }

    public void OnRequestChallenge(int id, int star)
    {
        Proto_CS_LandBoos msg = new Proto_CS_LandBoos();
        msg.Type = "确定挑战";
        msg.Id = id;
        msg.Star = star;
        // The request is tagged with the currently selected player's uid.
        msg.KUid = PlayerDataHolder.SelectPlayerUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CS_LAND_BOOS, msg);
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        LandBossData = null;
    }

    protected override void OnDisConnect()
    {

    }
}
