/*
 * Keeps the state of a Christmas wish activity. InitChristmasData stores the server's activity
 * message, rebuilds ten wish slots from it, opens ChristmasPanel if it is closed and dispatches
 * REFRESH_VIEW. GetChristmasTime and GetConsume both read the stored message, so they need
 * InitChristmasData to have run first. OnInit creates the event and the list, and OnDestroy
 * releases them.
 */
using System;
using System.Collections.Generic;
using cfg;
using cfg.Active;
using cfg.Message;
using cfg.Other;
using Hotfix.Core;
using protocol.external;
using protocol.net;

public class ChristmasTime
{
    public int Type;//0当天展示,1活动时间,2结束活动时间
    public int EndTime;//结束时间

}

public class ChristmasData
{
    public int State;
    public Proto_ChristmasWish Proto_ChristmasWish;
    /// <summary>
    /// A null message leaves State at 0 and Proto_ChristmasWish null, and that is how an empty slot
    /// is represented.
    /// </summary>
    public ChristmasData(Proto_ChristmasWish data =null)
    {
        if (data == null)
        {
            return;
        }
        State = data.Status;
        Proto_ChristmasWish = data;
    }
   
}
public class ChristmasManager  : Manager<ChristmasManager>
{
    private int m_MaxAwardNum =10;//活动期间最大奖励数量
    public List<ChristmasData> ChristmasLst;//圣诞许愿数据列表
    public Proto_SC_Activity Proto_SC_Activity;
    public ChristmasTime ChristmasTime;
    public MEvent<CHRISTMAS_EVENT,object> OnEvent;
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<CHRISTMAS_EVENT, object>.Create();
        ChristmasLst = new List<ChristmasData>();
        
    }
    //活动信息
    public void  InitChristmasData(Proto_SC_Activity msg)
    {
       
        Proto_SC_Activity = msg;
        ChristmasLst.Clear();
        // Slot i is filled from WishStatus key i+1, so keys 1 to 10 map to slots 0 to 9. A key
        // outside that range is ignored, and a missing key yields an empty slot.
        for (int i = 0; i < m_MaxAwardNum; i++)
        {
            ChristmasData tem = new ChristmasData(msg.WishStatus.ContainsKey(i + 1) ? msg.WishStatus[i+1] :null);
            ChristmasLst.Add(tem);
        }
        if (!UIManager.IsPanleOpen<ChristmasPanel>())
        {
            UIManager.GetUIPanel<ChristmasPanel>().Open();
        }
  
        OnEvent.Dispatch(CHRISTMAS_EVENT.REFRESH_VIEW, 0);
    }
    //计算活动时间参数 状态 结束时间
    public ChristmasTime GetChristmasTime()
    {
        if (ChristmasTime == null)
        {
            ChristmasTime = new ChristmasTime();
        }

        int differSecond = Proto_SC_Activity.Endtime - TimeManager.GetServerTime();
        if (differSecond <= 86400)
        {
            if (differSecond >= 0)
            {
                ChristmasTime.Type = 1;
                ChristmasTime.EndTime = Proto_SC_Activity.Endtime;
            }
            else
            {
                ChristmasTime.Type = 2;
                ChristmasTime.EndTime = Proto_SC_Activity.Endtime;
                if (Manager<cfg.ConfigManager>.Instance.GetTbActivityConfig().DataMap.TryGetValue(28, out var data))
                {
                    ChristmasTime.EndTime = data.Showend;
                }
            }
        }
        else
        {
            // Server time is converted to local time, cut to midnight and moved forward one day,
            // so EndTime becomes the next local midnight in Unix seconds.
            long seconds = ((DateTimeOffset)DateTimeOffset.FromUnixTimeSeconds(TimeManager.GetServerTime()).ToLocalTime().Date.AddDays(1).Date).ToUnixTimeSeconds();

            ChristmasTime.Type = 0;
            ChristmasTime.EndTime = (int)seconds;
        }

        return ChristmasTime;
    }
    //消耗次数
    public List<Award_s> GetConsume()
    {
        // TodayWishTimes indexes the rows of the times config. With 3 rows, counts 0 to 2 return
        // that row's Cost, and a count of 3 or more returns null.
        var num = Proto_SC_Activity.TodayWishTimes ;
        var timeData = Manager<ConfigManager>.Instance.GetTbChristmas2025TimesConfig();
        if (num >= timeData.DataList.Count)
        {
            return null;
        }

        return timeData.DataList[num].Cost;
    }
    
    //获取奖励列表
    public List<Award_s> GetAwardLst()
    {
        return Manager<ConfigManager>.Instance.GetTbChristmas2025BaseConfig().RewardPool;
    }

    public string GetTipsDesc()
    {
        WindowsTipsConfig windowsTips = Manager<ConfigManager>.Instance.GetTbWindowsTipsConfig().GetOrDefault(37);
        return windowsTips == null ? "" : windowsTips.Msg;
    }
    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        ChristmasLst = null;
        ChristmasTime = null;
    }

    protected override void OnDisConnect()
    {

    }

}
