/*
 * Tracks the sky-drop red pack activity over one protocol id whose reply Type picks the action.
 * "天降红包" rebuilds RedPackDataLst from the message map and dispatches REFRESH_VIEW, "开启红包" forwards
 * the result list (or null when it is empty) as OPEN_RED_PACK, and "查询红包" opens DropRedPackPanel.
 * Every reply also resets CurServerTime to the server's NowSec and restarts a timer that advances
 * it until OffSec is passed. RedPackData.GetTimeDesc formats countdowns against that clock.
 */
using System.Collections.Generic;
using Hotfix.Core;
using Life.UICommon;
using cfg;
using System;
using MoleMole;

public class RedPackData
{
    public int RedId;
    public Proto_SkyRedPackStatus Proto_SkyRedPackStatus;

    public string GetTimeDesc(int curTime)
    {
        // Once the end time Sec is reached, the description is an empty string.
        if(curTime >= this.Proto_SkyRedPackStatus.Sec)
        {
            return "";
        }
        int offsetTime = 0;
        // Before OnceSec it counts down to opening, and after that to the end. With OnceSec 1000
        // and Sec 1600, time 875 gives "02:05开启", and time 1200 gives 400 seconds, shown as
        // "06:40结束".
        bool isOpen = curTime <= this.Proto_SkyRedPackStatus.OnceSec;
        if (isOpen)
        {
            offsetTime = this.Proto_SkyRedPackStatus.OnceSec - curTime;
        }
        else
        {
            offsetTime = this.Proto_SkyRedPackStatus.Sec - curTime;
        }
        string desc = isOpen ? "开启" : "结束";
        int min = offsetTime / 60;
        int second = offsetTime % 60;
        // Minutes are not capped at 59, so 3700 seconds shows as "61:40".
        return string.Format("{0:D2}:{1:D2}{2}", min, second, desc);
    }

    public RedPackData(int redId, Proto_SkyRedPackStatus data)
    {
        RedId = redId;
        Proto_SkyRedPackStatus = data;
    }
}

public class RedPackManager : Manager<RedPackManager>
{
    /// <summary>
    /// Stays -1 until the first reply arrives and is reset to -1 on destroy.
    /// </summary>
    public int CurServerTime = -1;
    private Timer m_RedPackTime;

    public List<RedPackData> RedPackDataLst;
    public Proto_SC_SkyDropRedPack Proto_SkyDropRedPack;
    public RedPackData SelectRedPack;
    public MEvent<RED_PACK, object> OnEvent;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<RED_PACK, object>.Create();
        RedPackDataLst = new List<RedPackData>();
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_SKY_DORP_RED_PACK, UpdateBasisData);
    }

    public void UpdateBasisData(byte[] rData)
    {
        Proto_SC_SkyDropRedPack msg = NetManager.ReadMsg<Proto_SC_SkyDropRedPack>(rData);
        Proto_SkyDropRedPack = msg;
        CurServerTime = msg.NowSec;
        // The previous timer is stopped first, so only one timer advances the clock.
        StopRedPackTime();
        // The timer calls RefreshRedPackTime, and each call advances CurServerTime by one.
        m_RedPackTime = Timer.Create(RefreshRedPackTime, 1, -1, false, 1);
        m_RedPackTime.Start();
        if(msg.Type == "天降红包")
        {
            RedPackDataLst.Clear();
            foreach (var item in msg.Map)
            {
                RedPackDataLst.Add(new RedPackData(item.Key, item.Value));
            }
            this.OnEvent.Dispatch(RED_PACK.REFRESH_VIEW,0);
        }
        else if (msg.Type == "开启红包")
        {
            this.OnEvent.Dispatch(RED_PACK.OPEN_RED_PACK, msg.Ret.Count == 0 ? null : msg.Ret);
        }
        else if (msg.Type == "查询红包")
        {
            UIManager.GetUIPanel<DropRedPackPanel>().Open(DropRedPackPanel.ViewType.EXplore);
        }
    }

    public List<RedPackData> GetAllRedPackData()
    {
        // Returns a fresh empty list until the first reply has been stored.
        if (Proto_SkyDropRedPack == null)
        {
            return new List<RedPackData>();
        }
        return RedPackDataLst;
    }

    public RedPackData GetRedPackData(int redId)
    {
        foreach (var item in RedPackDataLst)
        {
            if (item.RedId == redId)
            {
                return item;
            }
        }
        return null;
    }

    private void RefreshRedPackTime()
    {
        this.CurServerTime++;
        // Counting stops once the clock passes OffSec from the last reply.
        if (CurServerTime > Proto_SkyDropRedPack.OffSec)
        {
            StopRedPackTime();
        }
    }

    private void StopRedPackTime()
    {
        if (m_RedPackTime == null)
        {
            return;
        }
        m_RedPackTime.Stop();
        m_RedPackTime.Destroy();
        m_RedPackTime = null;
    }

    public void RequestRedPack(int redId)
    {
        Proto_CS_SkyDropRedPack proto = new Proto_CS_SkyDropRedPack();
        proto.Type = "开启红包";
        proto.Id = redId;
        // Requests always go out for the currently selected player uid.
        proto.KUid = PlayerDataHolder.SelectPlayerUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_SKY_DORP_RED_PACK, proto);
    }

    public void RequestRedPackState(int redId)
    {
        Proto_CS_SkyDropRedPack proto = new Proto_CS_SkyDropRedPack();
        proto.Type = "查询红包";
        proto.Id = redId;
        proto.KUid = PlayerDataHolder.SelectPlayerUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_SKY_DORP_RED_PACK, proto);
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        this.CurServerTime = -1;
        StopRedPackTime();
        SelectRedPack = null;
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_SKY_DORP_RED_PACK);
    }

    protected override void OnDisConnect()
    {
        return;
    }
}
