/*
 * Shows the rewards of a timed activity together with a countdown to its daily close time.
 * RefreshData turns ActivityManager's item-id-to-count map into text lines, takes the close time
 * as today's server date plus the configured hour and minute, and starts a Timer that ticks once
 * per second with the remaining seconds as its loop count. OnTimeCall redraws the countdown from
 * the timer on each tick. ClearGeneralObjects runs OnClear, which destroys the timer.
 */
using cfg;
using cfg.Item;
using Framework;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Com_TianJiangFuLi : IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/missionsidebarpanel/com_tianjiangfuli.prefab";
    public ReferenceCollector collector;
    public ScrollRect m_Rollv_ScrollView;
    public TMPro.TextMeshProUGUI m_Txt_Describe;
    public TMPro.TextMeshProUGUI m_Txt_Time;

    /// <summary>
    /// Created on the first RefreshData, reused and restarted by later calls, destroyed in OnClear.
    /// </summary>
    private Timer m_Timer;

    void OnInit()
    {

    }

    void OnClear()
    {
        m_Timer?.Destroy();
        m_Timer = null;
    }
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collectorObjCpt = collectorObj.GetComponent<ReferenceCollector>();
        if (collectorObjCpt != null)
        {
            this.InitGeneralObjects(collectorObjCpt);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        m_Rollv_ScrollView = referenceMap[0] as ScrollRect;
        m_Txt_Describe = referenceMap[1] as TMPro.TextMeshProUGUI;
        m_Txt_Time = referenceMap[2] as TMPro.TextMeshProUGUI;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Rollv_ScrollView = null;
        m_Txt_Describe = null;
        m_Txt_Time = null;
    }

    /// <summary>
    /// 刷新任务数据
    /// </summary>
    public void RefreshData()
    {
        Dictionary<int, int> temInfo = Manager<ActivityManager>.Instance.TianJiangFuLiInfo;

        StringBuilder sb = new StringBuilder();
        foreach (var item in temInfo)
        {
            ItemConfig itemDB = Manager<ItemManager>.Instance.ItemDic[item.Key];
            // Skips items whose lookup gives null, because an is test is false for null.
            if (itemDB is ItemConfig)
            {
                // One line per item, name then "×" then count, each ending in a newline.
                sb.Append(string.Format("{0}×{1}\n", itemDB.Secretname, item.Value));
            }
        }

        m_Txt_Describe.text = sb.ToString();

        //设置时间取决天降城主箱子
        var timerConfig = Manager<ConfigManager>.Instance.GetTbSkyDropGiftBaseConfig().TimerClose;
        var dateTime = TimeManager.GetServerDateTime().Date;
        // Example: server time 14:30 and a close time of hour 22, minute 0 give 7:30 left, shown
        // as "07时30分"; after the close time the span is negative and the text is hidden below.
        TimeSpan offsetTime = dateTime.AddHours(timerConfig["hour"]).AddMinutes(timerConfig["min"])  - TimeManager.GetServerDateTime();
        m_Txt_Time.text = string.Format("剩余时间：{0:D2}时{1:D2}分", offsetTime.Hours, offsetTime.Minutes);
        m_Txt_Time.gameObject.SetActive(offsetTime.Ticks > 0);

        if (m_Timer == null)
            m_Timer = Timer.Create(OnTimeCall, 1, (int)offsetTime.TotalSeconds);
        else
            m_Timer.SetLoop((int)offsetTime.TotalSeconds);
        // Restarting makes a reused timer count from the new loop count rather than from where it
        // stopped.
        m_Timer.ReStart();

    }

    void OnTimeCall()
    {
        if (this.m_Timer.CurLoopTimes > 0)
        {
            // The timer's CurLoopTimes is read as the seconds still left; only its hours and
            // minutes parts are shown.
            TimeSpan offsetTime = TimeSpan.FromSeconds(m_Timer.CurLoopTimes);
            m_Txt_Time.text = string.Format("剩余时间：{0:D2}时{1:D2}分", offsetTime.Hours, offsetTime.Minutes);
        }
        else
        {
            // Text is hidden at zero; a refresh shows it again only while time is left before the
            // close.
            m_Txt_Time.gameObject.SetActive(false);
        }

    }



}
