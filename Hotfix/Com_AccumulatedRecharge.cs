/*
 * Renders the cumulative recharge reward rows inside the activity screen and counts down to the
 * activity's end. InitGeneralObjects binds the prefab fields and then calls OnInit, which loads
 * the TotalRechargeConfig rows, so it must run before RefreshUI. RefreshUI has SortList pair each
 * reply box state with the config row at the same position and place claimed rows last. It then
 * fills cached or newly cloned row components and starts a timer whose ticks update the
 * remaining-time text. ClearGeneralObjects runs OnClear first, which destroys the timer and drops
 * the cached rows.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

//-----------------------------------------------------------------------------
//-----------------------------------------------------------------------------
public class Com_AccumulatedRecharge : IUIGeneral {
    //增加面板资源路径
    public const string RESPATH =
  "assets/res/prefabs/ui/panels/activitypanel/com_accumulatedrecharge.prefab";
    public string GetResPath() {
        return RESPATH;
    }
    public ReferenceCollector collector;

    //================ Init Base Type ================
    public TextMeshProUGUI m_Txt_ActivityTime;

    public TextMeshProUGUI m_Txt_RemainingTime;

    public Image m_Img_Icon;

    public TextMeshProUGUI m_Txt_Accumulated;

    public Com_TipBtn m_Com_TipBtn;

    public Com_AccumulatedRechargeList m_Com_AccumulatedRechargeList;

    public ScrollRect m_URollv_Infos;
    #region 活动静态数据

    private Proto_SC_Activity m_Info;
    private string m_Uid;

    #endregion
    #region 数据
    private List<cfg.Active.TotalRechargeConfig> m_Config;
    #endregion

    private List<AccumulatedRecharge> m_DataList;

    /// <summary>
    /// Row components keyed by display position, reused across refreshes.
    /// </summary>
    private Dictionary<int, Com_AccumulatedRechargeList> showList;
    private Timer m_Timer;
    /// <summary>
    /// Compared with TimeManager.GetServerTime, and the difference is read as seconds.
    /// </summary>
    private int m_EndTime;

    int m_activityId = -1;

    void OnInit() {
        m_Config = Manager<cfg.ConfigManager>.Instance.GetTbTotalRechargeConfig().DataList;
        showList = new Dictionary<int, Com_AccumulatedRechargeList>();
        m_DataList = new List<AccumulatedRecharge>();
    }

    /// <summary>
    /// Runs before the references are nulled because it walks showList and the timer.
    /// </summary>
    void OnClear() {
        m_Config = null;
        foreach (var item in showList.Values) {
            item.ClearGeneralObjects();
        }
        showList.Clear();
        showList = null;
        m_Timer?.Destroy();
        m_Timer = null;
        m_DataList.Clear();
        m_DataList = null;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        var cll = collectorObj.GetComponent<ReferenceCollector>();
        if (cll != null)
            InitGeneralObjects(cll);
    }
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        var a = collector.ReferenceMap;
        m_Txt_ActivityTime = a[0] as TextMeshProUGUI;

        m_Txt_RemainingTime = a[1] as TextMeshProUGUI;

        m_Img_Icon = a[2] as Image;

        m_Txt_Accumulated = a[3] as TextMeshProUGUI;

        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(a[4] as ExportUI);

        m_Com_AccumulatedRechargeList = new Com_AccumulatedRechargeList();
        m_Com_AccumulatedRechargeList.InitGeneralObjects(a[5] as ExportUI);

        m_URollv_Infos = a[6] as ScrollRect;
        OnInit();
    }

    public void ClearGeneralObjects() {
        OnClear();
        collector = null;
        m_Txt_ActivityTime = null;

        m_Txt_RemainingTime = null;

        m_Img_Icon = null;

        m_Txt_Accumulated = null;

        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;

        m_Com_AccumulatedRechargeList.ClearGeneralObjects();
        m_Com_AccumulatedRechargeList = null;

        m_URollv_Infos = null;

    }

    /// <summary>
    /// Every cached row is hidden first, so rows left over from a longer earlier list stay hidden.
    /// </summary>
    public void RefreshUI(Proto_SC_Activity info, string uid) {
        m_Uid = uid;
        foreach (Com_AccumulatedRechargeList item in showList.Values) {
            item.collector.gameObject.SetActive(false);
        }
        m_Info = info;
        m_EndTime = info.Time.ToInt();
        m_Txt_Accumulated.text = info.SevenDaysIntegral.ToString();
        SortList(info);

        // Rows are keyed by position, and a missing one is cloned from the template row under the
        // scroll content.
        for (int i = 0; i < m_DataList.Count; i++) {
            if (m_Config.Count > i) {

                Com_AccumulatedRechargeList item = null;
                if (showList.ContainsKey(i)) {
                    item = showList[i];
                } else {
                    item = new Com_AccumulatedRechargeList();
                    var obj = GameObject.Instantiate(m_Com_AccumulatedRechargeList.collector.gameObject, m_URollv_Infos.content);
                    item.InitGeneralObjects(obj);
                    showList.Add(i, item);
                }
                item.Show(m_DataList[i], m_Uid, info);
                item.collector.gameObject.SetActive(true);

            }
        }
        var nowTime = TimeManager.GetServerTime();
        // Seconds left; for 90061 the text reads 活动倒计时:01天:01:01:01.
        var lastTime = m_EndTime - nowTime;
        if (lastTime > 0) {
            // 剩余时间
            TimeSpan lastTimeSpan = TimeSpan.FromSeconds(lastTime);
            m_Txt_RemainingTime.text = "活动倒计时:" + lastTimeSpan.Days.ToString("D2") + "天:" +
                                       lastTimeSpan.Hours.ToString("D2") + ":" +
                                       lastTimeSpan.Minutes.ToString("D2") + ":" +
                                       lastTimeSpan.Seconds.ToString("D2");
            // One timer is kept. It is created on first use with OnTimeCountDown, 1f and lastTime,
            // and later given the new lastTime through SetLoop; both paths then ReStart.
            if (m_Timer == null) {
                m_Timer = Timer.Create(OnTimeCountDown, 1f, lastTime);
            } else {
                m_Timer.SetLoop(lastTime);
            }
            m_Timer.ReStart();
        } else {
            m_Txt_RemainingTime.text = "活动倒计时:已结束";
        }
    }

    /// <summary>
    /// Box i is paired with config row i, and boxes beyond the config list are dropped. Entries
    /// read while the state is 2 go to geted and are appended after the others, so states [1, 2, 0]
    /// yield two entries followed by one.
    /// </summary>
    void SortList(Proto_SC_Activity rInfo) {
        List<AccumulatedRecharge> geted = new List<AccumulatedRecharge>();
        m_DataList.Clear();
        AccumulatedRecharge Accumulated = new AccumulatedRecharge();
        for (int i = 0; i < rInfo.SevenDaysBox.Count; i++) {
            if (m_Config.Count > i) {
                Accumulated.state = rInfo.SevenDaysBox[i];
                Accumulated.config = m_Config[i];
                if (rInfo.SevenDaysBox[i] == 2) {
                    geted.Add(Accumulated);
                } else {
                    m_DataList.Add(Accumulated);
                }
            }
        }

        if (geted.Count > 0) {
            for (int i = 0; i < geted.Count; i++) {
                m_DataList.Add(geted[i]);
            }
        }
    }

    /// <summary>
    /// Shows m_Timer.CurLoopTimes as the remaining seconds in the same format as RefreshUI, and the
    /// ended text once it reaches 0.
    /// </summary>
    void OnTimeCountDown() {
        if (m_Timer.CurLoopTimes > 0) {
            // 剩余时间
            TimeSpan lastTimeSpan = TimeSpan.FromSeconds(m_Timer.CurLoopTimes);
            m_Txt_RemainingTime.text = "活动倒计时:" + lastTimeSpan.Days.ToString("D2") + "天:" +
                                       lastTimeSpan.Hours.ToString("D2") + ":" +
                                       lastTimeSpan.Minutes.ToString("D2") + ":" +
                                       lastTimeSpan.Seconds.ToString("D2");
        } else {
            m_Txt_RemainingTime.text = "活动倒计时:已结束";
        }
    }
}
