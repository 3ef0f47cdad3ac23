/*
 * Runs a daily activity task panel: tabs per task type, a task list for the selected tab, five
 * daily reward nodes on a progress slider, and one weekly reward. OnShow reads the award config
 * list, builds the tab toggles, sets up the progress nodes and registers Com_Mulit with
 * OnPlayerChange, which loads that player's task data. Tab changes and ActivityManager events both
 * end in RefreshUI, which reuses pooled task rows keyed by task id and lights tab red dots.
 * Claimed rewards are bits in AwardFlag: bit i for daily node i, bit Id minus 1 for the weekly
 * reward. Tab controls and rows are cloned from template objects and kept in dictionaries until
 * OnDestroy.
 */
using cfg;
using cfg.Active;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyActivityTaskPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/dailyactivitytaskpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public UnityEngine.GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;

    public Com_Mulit m_Com_Mulit;

    public UnityEngine.GameObject m_Obj_Default;
    public UnityEngine.RectTransform m_Tran_Left;
    public Com_PageToggle m_Com_Page;

    public UnityEngine.GameObject m_Obj_DailyTask;
    public Com_TipBtn m_Com_TipBtn;
    public TMPro.TextMeshProUGUI m_Txt_DailyTotal;
    public CustomButton m_Btn_WeekAward;
    public UnityEngine.GameObject m_Obj_WeekRedDot;
    public UnityEngine.GameObject m_Obj_WeekOpen;
    public UnityEngine.GameObject m_Obj_WeekNotOpen;
    public TMPro.TextMeshProUGUI m_Txt_WeekTotal;

    public Com_DailyTaskProgress m_Com_DailyTaskProgress5;
    public Com_DailyTaskProgress m_Com_DailyTaskProgress4;
    public Com_DailyTaskProgress m_Com_DailyTaskProgress3;
    public Com_DailyTaskProgress m_Com_DailyTaskProgress2;
    public Com_DailyTaskProgress m_Com_DailyTaskProgress1;
    public UnityEngine.UI.Slider m_USld_DailyTaskProgress;
    public UnityEngine.GameObject m_Obj_Fill;
    public UnityEngine.UI.ScrollRect m_URollv_Infos;
    public Com_DailyTaskItem m_Com_DailyTaskItem;

    public Com_Currency m_Currency;

    private Dictionary<int, Com_PageToggle> m_Page;
    private Com_DailyTaskProgress[] m_Progress;
    private Proto_SC_DailyActivityEx m_Info;
    private string m_Uid;
    private Dictionary<int, Com_DailyTaskItem> m_TaskItem;
    private DailyActivityAwardConfig m_WeekAward;
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Indices 0 to 29 of ReferenceMap must follow the prefab's reference order; the progress
    /// components are bound from 5 down to 1 in that order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = objs[2] as UnityEngine.GameObject;
        m_Tog_Tab_1 = objs[3] as CustomToggle;
        m_Tog_Tab_2 = objs[4] as CustomToggle;
        m_Tog_Tab_3 = objs[5] as CustomToggle;
        m_Tog_Tab_4 = objs[6] as CustomToggle;
        m_Tog_Tab_5 = objs[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Default = objs[9] as UnityEngine.GameObject;
        m_Tran_Left = objs[10] as UnityEngine.RectTransform;
        m_Com_Page = new Com_PageToggle();
        m_Com_Page.InitGeneralObjects(objs[11] as ExportUI);
        m_Obj_DailyTask = objs[12] as UnityEngine.GameObject;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[13] as ExportUI);
        m_Txt_DailyTotal = objs[14] as TMPro.TextMeshProUGUI;
        m_Btn_WeekAward = objs[15] as CustomButton;
        m_Obj_WeekRedDot = objs[16] as UnityEngine.GameObject;
        m_Obj_WeekOpen = objs[17] as UnityEngine.GameObject;
        m_Obj_WeekNotOpen = objs[18] as UnityEngine.GameObject;
        m_Txt_WeekTotal = objs[19] as TMPro.TextMeshProUGUI;
        m_Com_DailyTaskProgress5 = new Com_DailyTaskProgress();
        m_Com_DailyTaskProgress5.InitGeneralObjects(objs[20] as ExportUI);
        m_Com_DailyTaskProgress4 = new Com_DailyTaskProgress();
        m_Com_DailyTaskProgress4.InitGeneralObjects(objs[21] as ExportUI);
        m_Com_DailyTaskProgress3 = new Com_DailyTaskProgress();
        m_Com_DailyTaskProgress3.InitGeneralObjects(objs[22] as ExportUI);
        m_Com_DailyTaskProgress2 = new Com_DailyTaskProgress();
        m_Com_DailyTaskProgress2.InitGeneralObjects(objs[23] as ExportUI);
        m_Com_DailyTaskProgress1 = new Com_DailyTaskProgress();
        m_Com_DailyTaskProgress1.InitGeneralObjects(objs[24] as ExportUI);
        m_USld_DailyTaskProgress = objs[25] as UnityEngine.UI.Slider;
        m_Obj_Fill = objs[26] as UnityEngine.GameObject;
        m_URollv_Infos = objs[27] as UnityEngine.UI.ScrollRect;
        m_Com_DailyTaskItem = new Com_DailyTaskItem();
        m_Com_DailyTaskItem.InitGeneralObjects(objs[28] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[29] as ExportUI);
    }
    /// <summary>
    /// Sub-components are cleared before being dropped, so this needs a prior InitGeneralObjects.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Tran_Left = null;
        m_Com_Page.ClearGeneralObjects();
        m_Com_Page = null;
        m_Obj_DailyTask = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Txt_DailyTotal = null;
        m_Btn_WeekAward = null;
        m_Obj_WeekRedDot = null;
        m_Obj_WeekOpen = null;
        m_Obj_WeekNotOpen = null;
        m_Txt_WeekTotal = null;
        m_Com_DailyTaskProgress5.ClearGeneralObjects();
        m_Com_DailyTaskProgress5 = null;
        m_Com_DailyTaskProgress4.ClearGeneralObjects();
        m_Com_DailyTaskProgress4 = null;
        m_Com_DailyTaskProgress3.ClearGeneralObjects();
        m_Com_DailyTaskProgress3 = null;
        m_Com_DailyTaskProgress2.ClearGeneralObjects();
        m_Com_DailyTaskProgress2 = null;
        m_Com_DailyTaskProgress1.ClearGeneralObjects();
        m_Com_DailyTaskProgress1 = null;
        m_USld_DailyTaskProgress = null;
        m_Obj_Fill = null;
        m_URollv_Infos = null;
        m_Com_DailyTaskItem.ClearGeneralObjects();
        m_Com_DailyTaskItem = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
    /// <summary>
    /// Type id of the selected tab; -1 means none yet, and InitPageBtn replaces it with the first
    /// configured type.
    /// </summary>
    int m_NowPage = -1;

    public DailyActivityTaskPanel() :
        base(EUILayer.U2CLayer4, EUIRepelType.MainRepel, EUIRepelType.PanelCorm, 0)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// The award list is ordered with daily entries first and the weekly entry last: the last entry
    /// becomes m_WeekAward and the second-to-last entry's point need sets the slider maximum.
    /// </summary>
    protected override void OnShow()
    {
        m_Page = new Dictionary<int, Com_PageToggle>();
        m_Progress = new Com_DailyTaskProgress[] { m_Com_DailyTaskProgress1, m_Com_DailyTaskProgress2, m_Com_DailyTaskProgress3, m_Com_DailyTaskProgress4, m_Com_DailyTaskProgress5 };
        m_TaskItem = new Dictionary<int, Com_DailyTaskItem>();
        var list = Manager<ConfigManager>.Instance.GetTbDailyActivityAwardConfig().DataList;
        m_WeekAward = list[list.Count - 1];
        m_USld_DailyTaskProgress.maxValue = list[list.Count - 2].ActivePointNeed;
        // TrustEventHandle takes the subscription handle, so OnEvent receives activity events
        // while the panel is open.
        TrustEventHandle(Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent));
        // Tabs must exist and m_NowPage must be set before Com_Mulit.Init, because OnPlayerChange
        // indexes m_Page with m_NowPage.
        InitPageBtn();
        // The first five award entries feed the five nodes in order; GetDailyAward is passed as
        // the claim callback with the node index.
        for (int j = 0; j < m_Progress.Length; j++)
        {
            var pointConfig = list[j];
            m_Progress[j].SetData(j, pointConfig.ActivePointAward, pointConfig.ActivePointNeed, GetDailyAward);
        }
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_WeekAward.onClick.AddListener(OnClickWeekAward);
        m_Com_Mulit.Init(OnPlayerChange, "", true);
    }

    /// <summary>
    /// Clears pooled rows and tab controls and resets m_NowPage, so a later OnShow starts again
    /// from the first tab type.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Info = null;
        foreach (var item in m_TaskItem.Values)
        {
            item.ClearGeneralObjects();
        }
        m_TaskItem.Clear();
        m_TaskItem = null;
        foreach (var item in m_Page.Values)
        {
            item.ClearGeneralObjects();
        }
        m_Page.Clear();
        m_Page = null;
        m_NowPage = -1;
    }

    /// <summary>
    /// Turning the stored tab on goes through its value-changed listener, which calls RefreshUI
    /// with the new player's m_Info.
    /// </summary>
    private void OnPlayerChange(string uid)
    {
        m_Uid = uid;

        m_Currency.SetUid(uid);
        m_Info = Manager<ActivityManager>.Instance.GetDailyTashData(uid);
        RefreshAwardStatus();
        m_Page[m_NowPage].Toggle.IsOn = true;
    }

    /// <summary>
    /// One toggle per task type config: a type already in m_Page reuses its control, otherwise the
    /// template is cloned under m_Tran_Left. Listeners are removed before adding, so calling this
    /// again leaves one handler per toggle.
    /// </summary>
    private void InitPageBtn()
    {
        var list = Manager<ConfigManager>.Instance.GetTbDailyActivityTaskTypeBaseConfig().DataList;
        for (int i = 0; i < list.Count; i++)
        {
            var config = list[i];
            var type = config.Id;
            Com_PageToggle ctl;
            if (m_Page.ContainsKey(type)) ctl = m_Page[type];
            else
            {
                ctl = new Com_PageToggle();
                var obj = UnityEngine.Object.Instantiate(m_Com_Page.collector.gameObject, m_Tran_Left);
                ctl.InitGeneralObjects(obj);
                m_Page.Add(type, ctl);
            }
            ctl.Toggle.onValueChanged.RemoveAllListeners();
            // Only the on transition acts; the toggle being switched off does nothing, so each tab
            // change refreshes once.
            ctl.Toggle.onValueChanged.AddListener((bool ison) =>
            {
                if (ison == true)
                {
                    m_NowPage = type;
                    RefreshUI();
                }
            }
            );
            ctl.SetName(config.TypeName);
            ctl.collector.gameObject.SetActive(true);
            if (m_NowPage == -1) m_NowPage = type;
        }
    }

    /// <summary>
    /// Hides every tab dot and every pooled row, then walks the player's task list: each task with
    /// a config may light its tab's dot, and only tasks of the selected type are shown. Tasks
    /// without a config entry are skipped.
    /// </summary>
    private void RefreshUI()
    {
        foreach (var ctl in m_Page.Values)
        {
            ctl.m_Obj_dot.SetActive(false);
        }
        foreach (var item in m_TaskItem.Values)
        {
            item.collector.gameObject.SetActive(false);
        }
        var dict = Manager<ConfigManager>.Instance.GetTbDailyActivityTaskConfig().DataMap;
        for (int i = 0; i < m_Info.TaskInfo.Count; i++)
        {
            var info = m_Info.TaskInfo[i];
            if (dict.TryGetValue(info.Id, out var config))
            {
                if (config.NeedReddot) CheckRedDot(info, config);
                if (config.TaskType == m_NowPage)
                {
                    Com_DailyTaskItem item;
                    var id = info.Id;
                    // Rows are pooled by task id, so switching tabs shows and hides existing rows
                    // instead of cloning new ones.
                    if (m_TaskItem.ContainsKey(id)) item = m_TaskItem[id];
                    else
                    {
                        item = new Com_DailyTaskItem();
                        var obj = UnityEngine.Object.Instantiate(m_Com_DailyTaskItem.collector.gameObject, m_URollv_Infos.content);
                        item.InitGeneralObjects(obj);
                        m_TaskItem.Add(id, item);
                    }
                    item.collector.gameObject.SetActive(true);
                    item.SetData(config, Close);
                    item.SetState(info.FinishTimes, m_Uid);
                }
            }
        }
    }

    /// <summary>
    /// The weekly reward is claimed when bit (Id - 1) of AwardFlag is set; for example Id 6 checks
    /// bit 5. Its red dot shows only when enough weekly points exist and the bit is clear.
    /// </summary>
    private void RefreshAwardStatus()
    {
        m_Txt_WeekTotal.text = string.Format("{0}/{1}", m_Info.WeekActivePoint, m_WeekAward.ActivePointNeed);
        var b = ((m_Info.AwardFlag >> (m_WeekAward.Id - 1)) & 1) != 0;
        m_Obj_WeekNotOpen.SetActive(!b);
        m_Obj_WeekOpen.SetActive(b);
        var redb = m_Info.WeekActivePoint >= m_WeekAward.ActivePointNeed && !b;
        m_Obj_WeekRedDot.SetActive(redb);

        m_Txt_DailyTotal.text = string.Format("{0}", m_Info.DayActivePoint);
        // Node i reads bit i, so AwardFlag 5 (binary 101) marks nodes 0 and 2 as claimed.
        for (int i = 0; i < m_Progress.Length; i++)
        {
            var offset = i;
            var jb = ((m_Info.AwardFlag >> (offset)) & 1) != 0;
            m_Progress[i].SetAwardStatus(m_Info.DayActivePoint, jb, m_Uid);
        }
        m_USld_DailyTaskProgress.value = m_Info.DayActivePoint;
    }

    /// <summary>
    /// Messages for other players are ignored, so switching players in Com_Mulit does not mix their
    /// data.
    /// </summary>
    private void OnEvent(ACTIVITY_TYPE_EVENT type, object obj)
    {
        if (type == ACTIVITY_TYPE_EVENT.DailyActivityTask)
        {
            var msg = obj as Proto_SC_DailyActivityEx;
            if (msg.KUid == m_Uid)
            {
                m_Info = msg;
                RefreshAwardStatus();
                RefreshUI();
            }
        }
    }

    /// <summary>
    /// Uses the not-open state set by RefreshAwardStatus as the unclaimed flag: unclaimed with
    /// enough points sends a claim; otherwise it shows a tooltip for the reward, type 1 as an item
    /// and type 3 as a currency.
    /// </summary>
    private void OnClickWeekAward()
    {
        var list = Manager<ConfigManager>.Instance.GetTbDailyActivityAwardConfig().DataList;
        var config = list[list.Count - 1];
        if (m_Obj_WeekNotOpen.activeSelf && m_Info.WeekActivePoint >= config.ActivePointNeed)
        {
            Manager<ActivityManager>.Instance.SendDailyTaskMsg(m_Uid, config.Id);
            return;
        }
        var award = config.ActivePointAward;
        var trans = m_Btn_WeekAward.transform.rectTransform();
        if (award.Type == 1) Manager<ItemManager>.Instance.ShowItemTemplateByTrans(award.Id, trans, -33, 300, Vector2.one);
        else if (award.Type == 3) Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)award.Id, trans, -33, 300, Vector2.one);
    }

    /// <summary>
    /// Only turns a dot on: once any task of that type lights it, later tasks of the type are not
    /// checked until RefreshUI hides the dots again.
    /// </summary>
    private void CheckRedDot(Proto_DailyTaskInfo info, DailyActivityTaskConfig config)
    {
        if (m_Page.ContainsKey(config.TaskType))
        {
            var page = m_Page[config.TaskType];
            if (!page.m_Obj_dot.activeSelf)
            {
                var b = info.FinishTimes < config.FinishCnt;
                page.m_Obj_dot.SetActive(b);
            }
        }
    }

    /// <summary>
    /// Node index 0 claims award id 1, so award ids are one-based while the AwardFlag bits read in
    /// RefreshAwardStatus are zero-based.
    /// </summary>
    private void GetDailyAward(int index)
    {
        Manager<ActivityManager>.Instance.SendDailyTaskMsg(m_Uid, index + 1);
    }
}
