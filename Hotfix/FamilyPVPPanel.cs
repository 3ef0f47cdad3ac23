/*
 * Shows the guild-battle screen for one zone from a Proto_SC_FamilyBattle message. It covers the
 * occupying family, the signed-up families in a recycled grid and a sign-up countdown, plus a
 * pop-up where the player picks one of three battle slots and sends a sign-up request. Open(data)
 * must set m_Data before the base Open triggers OnShow, because OnShow, SetTimeData and RefreshUI
 * all read it. Widget fields are bound by index from a ReferenceCollector and released in
 * ClearGeneralObjects. FamilyManager battle events replace m_Data and redraw, and the slot chosen
 * in m_Index is what the confirm button sends.
 */
using cfg.Active;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 工会争霸
/// </summary>
public class FamilyPVPPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familypvppanel.prefab";

    public ReferenceCollector collector;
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
    public Image m_Img_Arae;
    public TextMeshProUGUI m_Txt_AraeName;
    public TextMeshProUGUI m_Txt_Occupater;
    public Image m_Img_FamilyIcon;
    public GameObject m_Obj_EmptyFamily;
    public TextMeshProUGUI m_Txt_CongregationNum;
    public TextMeshProUGUI m_Txt_FamilyTxt;
    public TextMeshProUGUI m_Txt_PresidentName;
    public GameObject m_Obj_Rank;
    public LoopGridScroll m_GRoll_RankList;
    public Com_FamilyRankListPrefab m_Com_FamilyRankListPrefab;
    public Com_Empty m_Com_RankEmpty;
    public TextMeshProUGUI m_Txt_Challenger;
    public Image m_Img_StartTime;
    public TextMeshProUGUI m_Txt_StartTime;
    public TMP_Dropdown m_Drd_StartTime;
    public Com_TipBtn m_Com_TipBtn;
    public CustomButton m_Btn_Start;
    public Com_Currency m_Currency;

    public GameObject m_Obj_ApplyWindow;
    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_ApplyClose;
    public CustomButton m_Btn_Time1;
    public TextMeshProUGUI m_Txt_Text1;
    public Image m_Img_Select1;
    public CustomButton m_Btn_Time2;
    public TextMeshProUGUI m_Txt_Text2;
    public Image m_Img_Select2;
    public CustomButton m_Btn_Time3;
    public TextMeshProUGUI m_Txt_Text3;
    public Image m_Img_Select3;
    public TextMeshProUGUI m_Txt_Detial;
    public CustomButton m_Btn_ApplyConfirm;
    #region Generated

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Binds each field to a fixed slot of ReferenceMap, so the order here must match the order the
    /// prefab's collector stores. A slot holding a different type gives null through the as-cast
    /// rather than an exception. Each sub-component (Com_Mulit, Com_Currency and the others) gets
    /// its own wrapper instance, initialised from an ExportUI slot.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var collects = collector.ReferenceMap;

        m_Btn_Close = collects[0] as CustomButton;
        m_Txt_Title = collects[1] as TextMeshProUGUI;
        m_Obj_TabList = collects[2] as GameObject;
        m_Tog_Tab_1 = collects[3] as CustomToggle;
        m_Tog_Tab_2 = collects[4] as CustomToggle;
        m_Tog_Tab_3 = collects[5] as CustomToggle;
        m_Tog_Tab_4 = collects[6] as CustomToggle;
        m_Tog_Tab_5 = collects[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects((collects[8] as ExportUI));
        m_Obj_Default = collects[9] as GameObject;
        m_Img_Arae = collects[10] as Image;
        m_Txt_AraeName = collects[11] as TextMeshProUGUI;
        m_Txt_Occupater = collects[12] as TextMeshProUGUI;
        m_Img_FamilyIcon = collects[13] as Image;
        m_Obj_EmptyFamily = collects[14] as GameObject;
        m_Txt_CongregationNum = collects[15] as TextMeshProUGUI;
        m_Txt_FamilyTxt = collects[16] as TextMeshProUGUI;
        m_Txt_PresidentName = collects[17] as TextMeshProUGUI;
        m_Obj_Rank = collects[18] as GameObject;
        m_GRoll_RankList = collects[19] as LoopGridScroll;
        m_Com_FamilyRankListPrefab = new Com_FamilyRankListPrefab();
        m_Com_FamilyRankListPrefab.InitGeneralObjects((collects[20] as ExportUI));
        m_Com_RankEmpty = new Com_Empty();
        m_Com_RankEmpty.InitGeneralObjects((collects[21] as ExportUI));
        m_Txt_Challenger = collects[22] as TextMeshProUGUI;
        m_Img_StartTime = collects[23] as Image;
        m_Txt_StartTime = collects[24] as TextMeshProUGUI;
        m_Drd_StartTime = collects[25] as TMP_Dropdown;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects((collects[26] as ExportUI));
        m_Btn_Start = collects[27] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects((collects[28] as ExportUI));

        m_Obj_ApplyWindow = collects[29] as GameObject;
        m_Btn_Bg = collects[30] as CustomButton;
        m_Btn_ApplyClose = collects[31] as CustomButton;
        m_Btn_Time1 = collects[32] as CustomButton;
        m_Txt_Text1 = collects[33] as TextMeshProUGUI;
        m_Img_Select1 = collects[34] as Image;
        m_Btn_Time2 = collects[35] as CustomButton;
        m_Txt_Text2 = collects[36] as TextMeshProUGUI;
        m_Img_Select2 = collects[37] as Image;
        m_Btn_Time3 = collects[38] as CustomButton;
        m_Txt_Text3 = collects[39] as TextMeshProUGUI;
        m_Img_Select3 = collects[40] as Image;
        m_Txt_Detial = collects[41] as TextMeshProUGUI;
        m_Btn_ApplyConfirm = collects[42] as CustomButton;
    }

    /// <summary>
    /// Drops every reference, and each sub-component wrapper is cleared before being released. Call
    /// this only after InitGeneralObjects, since the wrappers are dereferenced without a null
    /// check.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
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
        m_Img_Arae = null;
        m_Txt_AraeName = null;
        m_Txt_Occupater = null;
        m_Img_FamilyIcon = null;
        m_Obj_EmptyFamily = null;
        m_Txt_CongregationNum = null;
        m_Txt_FamilyTxt = null;
        m_Txt_PresidentName = null;
        m_Obj_Rank = null;
        m_GRoll_RankList = null;
        m_Com_FamilyRankListPrefab.ClearGeneralObjects();
        m_Com_FamilyRankListPrefab = null;
        m_Com_RankEmpty.ClearGeneralObjects();
        m_Com_RankEmpty = null;
        m_Txt_Challenger = null;
        m_Img_StartTime = null;
        m_Txt_StartTime = null;
        m_Drd_StartTime = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Btn_Start = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;

        m_Obj_ApplyWindow = null;
        m_Btn_Bg = null;
        m_Btn_ApplyClose = null;
        m_Btn_Time1 = null;
        m_Txt_Text1 = null;
        m_Img_Select1 = null;
        m_Btn_Time2 = null;
        m_Txt_Text2 = null;
        m_Img_Select2 = null;
        m_Btn_Time3 = null;
        m_Txt_Text3 = null;
        m_Img_Select3 = null;
        m_Txt_Detial = null;
        m_Btn_ApplyConfirm = null;
    }
    #endregion

    /// <summary>
    /// Normal layer, repelled by Round and Dialog panels, with the same custom repel group as
    /// FamilyShowInfoPanel.
    /// </summary>
    public FamilyPVPPanel() : base(EUILayer.Normal, EUIRepelType.Round | EUIRepelType.Dialog) { customRepelGroupId = 511; }

    /// <summary>
    /// Selected sign-up slot, 0 to 2; the time buttons set it and the confirm button sends it.
    /// </summary>
    int m_Index;
    Proto_SC_FamilyBattle m_Data;
    /// <summary>
    /// Wrappers for the rank grid's cells, keyed by the cell GameObject's hash, so a recycled cell
    /// reuses its wrapper instead of binding again.
    /// </summary>
    Dictionary<int, Com_FamilyRankListPrefab> m_rankList;
    /// <summary>
    /// Next sign-up opening time; it stays at DateTime.Now unless SetTimeData finds a sign entry
    /// for the zone.
    /// </summary>
    DateTime singTime;
    /// <summary>
    /// Nearest ready time; it stays at DateTime.Now unless a ready entry is found for the zone.
    /// </summary>
    DateTime enterTime;
    /// <summary>
    /// Stores the battle data first, since OnShow reads it as soon as the panel opens.
    /// </summary>
    public void Open(Proto_SC_FamilyBattle data)
    {
        m_Data = data;
        Open();
    }

    /// <summary>
    /// Listeners are added each time the panel is shown, and the event subscription goes through
    /// TrustEventHandle. Both times are reset before SetTimeData so that a zone with no matching
    /// entries compares two current times rather than values from an earlier show. The cell
    /// callback must be assigned before RefreshUI calls Load on the grid.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Title.text = "公会争霸";

        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Start.onClick.AddListener(OnClickStartCallback);
        m_Btn_Bg.onClick.AddListener(OnClickBgCallback);
        m_Btn_ApplyClose.onClick.AddListener(OnClickBgCallback);
        m_Btn_ApplyConfirm.onClick.AddListener(OnClickApplyConfirmCallback);
        m_Btn_Time1.onClick.AddListener(OnClickTime1Callback);
        m_Btn_Time2.onClick.AddListener(OnClickTime2Callback);
        m_Btn_Time3.onClick.AddListener(OnClickTime3Callback);

        TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnEventCallback));

        m_rankList = new Dictionary<int, Com_FamilyRankListPrefab>();
        singTime = DateTime.Now;
        enterTime = DateTime.Now;
        SetTimeData();
        m_GRoll_RankList.OnCellValid = RankListCellCallback;
        RefreshUI();
    }

    /// <summary>
    /// Clears each cached cell wrapper so its widget references are dropped along with the
    /// dictionary.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Data = null;
        foreach (var item in m_rankList)
        {
            item.Value.ClearGeneralObjects();
        }
        m_rankList.Clear();
        m_rankList = null;
    }

    private void OnEventCallback(FamilyEventType type, object rObj)
    {
        // Only FamilyBattle events carry a Proto_SC_FamilyBattle. The panel is redrawn from the
        // new data, but the countdown and slot labels set in SetTimeData are not recomputed.
        if (type == FamilyEventType.FamilyBattle)
        {
            m_Data = (Proto_SC_FamilyBattle)rObj;
            RefreshUI();
        }
    }

    /// <summary>
    /// 设置时间数据
    /// </summary>
    private void SetTimeData()
    {
        // Walks the timer configs for this zone: each ready entry adds one slot label, and each
        // sign entry sets singTime, so a later sign entry overwrites an earlier one. enterTime is
        // always computed from the first ready entry's wday, hour and min, while each label pairs
        // enterTime's date with its own entry's hour and minute.
        List<FamilyBattleTimerListConfig> configs = Manager<FamilyManager>.Instance.FamilyBattleTimerConfig;
        FamilyBattleTimerListConfig signConfig = null;
        List<string> timers = new List<string>();

        foreach (var item in configs)
        {
            if (m_Data.Zone == item.Land)
            {
                if (item.State == "ready")
                {
                    if (signConfig == null)
                    {
                        signConfig = item;
                    }
                    enterTime = TimeManager.GetNearestDateByWeek(signConfig.Timer["wday"], signConfig.Timer["hour"], signConfig.Timer["min"]);
                    // For example, a ready entry with hour 9 and min 5, with enterTime on 3 June,
                    // gives the label "6月3日 09:05".
                    timers.Add($"{enterTime.Month}月{enterTime.Day}日 {item.Timer["hour"]:00}:{item.Timer["min"]:00}");
                }
                if (item.State == "sign")
                {
                    singTime = TimeManager.GetNearestDateByWeek(item.Timer["wday"], item.Timer["hour"], item.Timer["min"]);
                }
            }
        }

        // If the next ready time falls after the next sign time, sign-up has not opened yet, so it
        // counts down to singTime with days. Otherwise it counts down to enterTime in hours and
        // minutes only, so a gap of a day or more loses its days. Both spans are measured against
        // server time.
        if (enterTime > singTime)
        {
            TimeSpan time = singTime - TimeManager.GetServerDateTime();
            m_Txt_StartTime.text = $"报名开始倒计时: <color=#FF7E56>{time.Days:00}天{time.Hours:00}时{time.Minutes:00}分</color>";
        }
        else
        {
            TimeSpan time = enterTime - TimeManager.GetServerDateTime();
            m_Txt_StartTime.text = $"报名截止倒计时: <color=#FF7E56>{time.Hours:00}时{time.Minutes:00}分</color>";
        }

        // Needs at least three ready entries for the zone; with fewer, the list index throws.
        m_Txt_Text1.text = timers[0];
        m_Txt_Text2.text = timers[1];
        m_Txt_Text3.text = timers[2];

        // With an occupying family all three slot buttons are set normal; without one, only the
        // first stays normal and the other two are greyed.
        if (m_Data.OccupyFamily != null && !string.IsNullOrEmpty(m_Data.OccupyFamily.FamilyName))
        {
            m_Btn_Time1.SetNormal();
            m_Btn_Time2.SetNormal();
            m_Btn_Time3.SetNormal();
        }
        else
        {
            m_Btn_Time1.SetNormal();
            m_Btn_Time2.SetGray();
            m_Btn_Time3.SetGray();
        }
    }

    /// <summary>
    /// Fills the occupier block, the signed-family list, the zone name and the marker position,
    /// then closes the sign-up window. Any redraw, including one from an event, therefore hides an
    /// open window.
    /// </summary>
    private void RefreshUI()
    {
        if (m_Data.OccupyFamily != null && !string.IsNullOrEmpty(m_Data.OccupyFamily.FamilyName))
        {
            m_Txt_FamilyTxt.text = m_Data.OccupyFamily.FamilyName;
            m_Txt_PresidentName.text = m_Data.OccupyFamily.LeaderName;
            m_Txt_CongregationNum.text = $"{m_Data.OccupyFamily.FamilyNum}/{m_Data.OccupyFamily.FamilyMaxNum}";
            m_Obj_EmptyFamily.SetActive(false);
            m_Img_FamilyIcon.gameObject.SetActive(true);
            m_Img_FamilyIcon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/family/familyIcon_{m_Data.OccupyFamily.FamilyImage}.png");
        }
        else
        {
            m_Txt_FamilyTxt.text = "无";
            m_Txt_PresidentName.text = "无";
            m_Txt_CongregationNum.text = "无";
            m_Obj_EmptyFamily.SetActive(true);
            m_Img_FamilyIcon.gameObject.SetActive(false);
            // These two visibility calls are overridden by the signed-list check below, which
            // decides the grid's final state.
            m_Com_RankEmpty.collector.gameObject.SetActive(true);
            m_GRoll_RankList.gameObject.SetActive(false);
        }

        if (m_Data.SignedFamilyList != null && m_Data.SignedFamilyList.Count > 0)
        {
            m_Com_RankEmpty.collector.gameObject.SetActive(false);
            m_GRoll_RankList.gameObject.SetActive(true);
            // Load takes only a count; the cell contents come from RankListCellCallback indexing
            // SignedFamilyList.
            m_GRoll_RankList.Load(m_Data.SignedFamilyList.Count);
        }
        else
        {
            m_Com_RankEmpty.collector.gameObject.SetActive(true);
            m_GRoll_RankList.gameObject.SetActive(false);
        }

        // Zones 1, 2 and 3 add a district suffix to the current floor name and move the marker
        // image. Any other zone leaves both as they were after the last draw.
        if (m_Data.Zone == 1)
        {
            m_Txt_AraeName.text = MapManager.instance.currentFloorName + "东区";
            m_Img_Arae.transform.localPosition = new Vector3(220, 85, 0);
        }
        else if (m_Data.Zone == 2)
        {
            m_Txt_AraeName.text = MapManager.instance.currentFloorName + "西区";
            m_Img_Arae.transform.localPosition = new Vector3(0, 90, 0);
        }
        else if (m_Data.Zone == 3)
        {
            m_Txt_AraeName.text = MapManager.instance.currentFloorName + "南区";
            m_Img_Arae.transform.localPosition = new Vector3(-15, -85, 0);
        }

        m_Obj_ApplyWindow.SetActive(false);
    }

    /// <summary>
    /// Called by the grid for each visible cell; rIndex indexes SignedFamilyList.
    /// </summary>
    private void RankListCellCallback(int rIndex, GameObject rObj)
    {
        int index = rIndex;
        Com_FamilyRankListPrefab com;
        // The cell object's hash is the cache key, so each pooled cell is bound once with
        // InitGeneralObjects and afterwards only refilled.
        int rID = rObj.GetHashCode();
        if (m_rankList.ContainsKey(rID))
        {
            com = m_rankList[rID];
        }
        else
        {
            com = new Com_FamilyRankListPrefab();
            com.InitGeneralObjects(rObj);
            m_rankList.Add(rID, com);
        }
        // The cell is activated before SetData fills it with the family entry and its list index.
        com.collector.gameObject.SetActive(true);
        com.SetData(m_Data.SignedFamilyList[index], index);
    }

    /// <summary>
    /// 开始按钮,打开报名窗口
    /// </summary>
    private void OnClickStartCallback()
    {
        // Opening the window always preselects the first slot, resetting any earlier choice.
        m_Obj_ApplyWindow.SetActive(true);
        OnClickTime1Callback();
    }

    /// <summary>
    /// 公会战开启时间
    /// </summary>
    private void StartTimeCallback(int index)
    {
        m_Index = index;
    }

    /// <summary>
    /// 报名窗口背景
    /// </summary>
    private void OnClickBgCallback()
    {
        m_Obj_ApplyWindow.SetActive(false);
    }

    /// <summary>
    /// 报名窗口确定
    /// </summary>
    private void OnClickApplyConfirmCallback()
    {
        // Sends the chosen slot index and the zone. The view changes only when FamilyManager
        // raises a FamilyBattle event, which redraws and closes this window.
        Manager<FamilyManager>.Instance.SendFamilyBattle("比赛报名", m_Index, m_Data.Zone);
    }

    /// <summary>
    /// 报名时间1
    /// </summary>
    private void OnClickTime1Callback()
    {
        // Each time button sets m_Index and shows only its own selection mark, so exactly one mark
        // is visible.
        m_Index = 0;
        m_Img_Select1.gameObject.SetActive(true);
        m_Img_Select2.gameObject.SetActive(false);
        m_Img_Select3.gameObject.SetActive(false);
    }

    /// <summary>
    /// 报名时间2
    /// </summary>
    private void OnClickTime2Callback()
    {
        m_Index = 1;
        m_Img_Select1.gameObject.SetActive(false);
        m_Img_Select2.gameObject.SetActive(true);
        m_Img_Select3.gameObject.SetActive(false);
    }
    /// <summary>
    /// 报名时间3
    /// </summary>
    private void OnClickTime3Callback()
    {
        m_Index = 2;
        m_Img_Select1.gameObject.SetActive(false);
        m_Img_Select2.gameObject.SetActive(false);
        m_Img_Select3.gameObject.SetActive(true);
    }
}
