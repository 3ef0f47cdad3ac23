/*
 * Shows a leaderboard pop-up for a share-score activity: the ranked lines, the player's own rank
 * and score, and a countdown to the activity end. Open takes the uid and end time from the
 * activity info, and OnShow relies on them, so it must be called first. The LoopGridScroll reuses
 * row objects, and one line wrapper is kept per row object to fill it. A one-second timer
 * recomputes the remaining time from server time until the end.
 */
using cfg;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

/// <summary>
/// Generate By MoliTool , Please Do Not Modify !!!
/// </summary>
public class ShareScoreRankPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/sharescorerankpanel.prefab";

    public ReferenceCollector collector;

    public Button m_Btn_Bg;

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

    public LoopGridScroll m_GRoll_RankList;

    public Com_LeaderboardSelfNum m_Com_LeaderboardSelfNum;

    public Com_LeaderBoadLine m_Com_LeaderBoadLine;

    public TextMeshProUGUI m_Txt_LeftTime;

    public Com_TipBtn m_Com_TipBtn;

    public Com_Currency m_Currency;
    

    public ShareScoreRankPanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.Other, 0)
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// The 17 slots, 0 to 16, must follow prefab export order; slots 9, 12, 13, 15 and 16 are
    /// sub-components wrapped in their own classes.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var tmpObjs = collector.ReferenceMap;
        this.m_Btn_Bg = tmpObjs[0] as Button;
        this.m_Btn_Close = tmpObjs[1] as CustomButton;
        this.m_Txt_Title = tmpObjs[2] as TextMeshProUGUI;
        this.m_Obj_TabList = tmpObjs[3] as GameObject;
        this.m_Tog_Tab_1 = tmpObjs[4] as CustomToggle;
        this.m_Tog_Tab_2 = tmpObjs[5] as CustomToggle;
        this.m_Tog_Tab_3 = tmpObjs[6] as CustomToggle;
        this.m_Tog_Tab_4 = tmpObjs[7] as CustomToggle;
        this.m_Tog_Tab_5 = tmpObjs[8] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(tmpObjs[9] as ExportUI);
        this.m_Obj_Default = tmpObjs[10] as GameObject;
        this.m_GRoll_RankList = tmpObjs[11] as LoopGridScroll;
        this.m_Com_LeaderboardSelfNum = new Com_LeaderboardSelfNum();
        this.m_Com_LeaderboardSelfNum.InitGeneralObjects(tmpObjs[12] as ExportUI);
        this.m_Com_LeaderBoadLine = new Com_LeaderBoadLine();
        this.m_Com_LeaderBoadLine.InitGeneralObjects(tmpObjs[13] as ExportUI);
        this.m_Txt_LeftTime = tmpObjs[14] as TextMeshProUGUI;
        this.m_Com_TipBtn = new Com_TipBtn();
        this.m_Com_TipBtn.InitGeneralObjects(tmpObjs[15] as ExportUI);
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(tmpObjs[16] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Bg = null;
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
        this.m_GRoll_RankList = null;
        this.m_Com_LeaderboardSelfNum.ClearGeneralObjects();
        this.m_Com_LeaderboardSelfNum = null;
        this.m_Com_LeaderBoadLine.ClearGeneralObjects();
        this.m_Com_LeaderBoadLine = null;
        this.m_Txt_LeftTime = null;
        this.m_Com_TipBtn.ClearGeneralObjects();
        this.m_Com_TipBtn = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }


    private string m_Uid;

    /// <summary>
    /// Line wrappers keyed by the row GameObject's instance ID, since the scroll recycles row
    /// objects.
    /// </summary>
    private Dictionary<int, Com_LeaderBoadLine> m_RankList;

    private Timer m_Timer;

    private Proto_SC_Activity m_Info;

    /// <summary>
    /// End time in the same seconds unit as TimeManager.GetServerTime, since the two are
    /// subtracted.
    /// </summary>
    private int m_EndTime;

    public void Open(Proto_SC_Activity info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        m_EndTime = info.Endtime;
        Open();
    }

    protected override void OnShow()
    {
        // A new pool is made on each show; OnDestroy releases all the wrappers it holds.
        m_RankList = new Dictionary<int, Com_LeaderBoadLine>();

        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);

        // The callback is set before Load so that the rows created by Load get filled.
        m_GRoll_RankList.OnCellValid = OnRankValid;
        m_GRoll_RankList.Load(m_Info.RankList.List.Count);

        InitSelfData();

        // The countdown text is recomputed from server time on each tick, so it does not depend on
        // how many ticks have run.
        m_Timer = Timer.Create(OnTimeCountDown, 1, m_EndTime, false, 1);
        m_Timer.Start();
        // Called once directly so the time text is filled at once instead of after the first tick.
        OnTimeCountDown();
    }

    protected override void OnDestroy()
    {
        // Releases each wrapper made for a recycled row and destroys the timer so no tick runs
        // after the panel is gone.
        foreach (Com_LeaderBoadLine i in m_RankList.Values)
        {
            i.ClearGeneralObjects();
        }

        m_RankList.Clear();
        m_RankList = null;
        m_Timer?.Destroy();
        m_Timer = null;
    }

    private void InitSelfData()
    {
        m_Com_LeaderboardSelfNum.SetData(m_Uid, m_Info.MyRank, m_Info.MyScore);
    }

    private void OnRankValid(int index, GameObject obj)
    {
        int id = obj.GetInstanceID();
        Com_LeaderBoadLine line;
        // The entry is read before the pool lookup, so index must be within RankList.List or this
        // throws.
        var data = m_Info.RankList.List[index];
        if (m_RankList.ContainsKey(id))
        {
            line = m_RankList[id];
        }
        else
        {
            line = new Com_LeaderBoadLine();
            line.InitGeneralObjects(obj);
            m_RankList.Add(id, line);
        }

        // The uid is passed with each line's data so the line can compare the entry against the
        // current player.
        line.SetData(data, m_Uid);
    }

    private void OnTimeCountDown()
    {
        int lastTime = m_EndTime - TimeManager.GetServerTime();

        // Zero still shows a countdown of zero; the timer stops only once the end time has passed.
        if (lastTime >= 0)
        {

            var t = TimeSpan.FromSeconds(lastTime);
            // Values are not zero-padded: 90061 seconds show as 1 day, 1 hour, 1 minute.
            m_Txt_LeftTime.text = string.Format("倒计时：<color=#F6DC64>{0}天{1}小时{2}分</color>",
                t.Days, t.Hours, t.Minutes);
        }
        else
        {
            m_Timer.Stop();
            m_Txt_LeftTime.text = "已结束";
        }
    }

}
