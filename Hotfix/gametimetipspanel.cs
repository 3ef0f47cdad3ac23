/*
 * Popup that shows the current in-game time section's name and icon, plus a countdown to the next
 * section. OnShow wires the background to Close, draws the section and starts a one-second Timer
 * with one loop per real second left. It also sets NeedUpdate so UpdateStep checks the section
 * each frame. When the section changes, setSection redraws it and restarts the timer, and
 * OnTimeCountDown rewrites the message on every tick. OnDestroy stops the checks and destroys the
 * timer.
 */
using Hotfix;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameTimeTipsPanel : UIPanel, IUIGeneral
{
    #region ResPath
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/gametimetipspanel.prefab";
    #endregion ResPath

    #region General Alloc

    public ReferenceCollector collector;

    public Button m_Btn_Bg;
    public RectTransform m_Tran_Main;
    public Image m_Img_Time;
    public TextMeshProUGUI m_Txt_Now;
    public TextMeshProUGUI m_Txt_Message;

    #endregion

    #region ConstStringValue
    private const string SectionMorningName = "早晨";
    private const string SectionNoonName = "白天";
    private const string SectionEveningName = "傍晚";
    private const string SectionNightName = "夜晚";

    private const string SectionMorningIcon = "map_zc";
    private const string SectionNoonIcon = "map_baitian";
    private const string SectionEveningIcon = "map_bw";
    private const string SectionNightIcon = "map_yewan";

    /// <summary>
    /// The icon name goes before a "01" suffix, so "map_bw" resolves to ".../map_bw01.png".
    /// </summary>
    private const string SectionAssetF = "assets/res/art/ui/atlastex/commoniconresource/{0}01.png";
    private const string NextSectionTipF_HM = "距离 {0} 还有{1}小时{2}分钟";
    private const string NextSectionTipF_M = "距离 {0} 还有{1}分钟";
    /// <summary>
    /// The section currently drawn; UpdateStep compares the live section against it to detect a
    /// change.
    /// </summary>
    private TimeSection m_NowTimeSection;
    private string curSctionName;
    private string nextSectionName;
    private Timer m_Timer;
    #endregion
    #region General Methods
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

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] references = collector.ReferenceMap;
        m_Btn_Bg = references[0] as Button;
        m_Tran_Main = references[1] as RectTransform;
        m_Img_Time = references[2] as Image;
        m_Txt_Now = references[3] as TextMeshProUGUI;
        m_Txt_Message = references[4] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Tran_Main = null;
        m_Img_Time = null;
        m_Txt_Now = null;
        m_Txt_Message = null;
    }
    #endregion General Methods
    public GameTimeTipsPanel() : base(EUILayer.Popup, EUIRepelType.PopUIRepel, (EUIRepelType)62)
    {
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        // setSection runs before the timer exists, so its restart step is skipped here. The timer
        // is then created just below with a fresh remaining time.
        setSection(GameInnerTime.GetGameTimeSection());

        int remainTime = GameInnerTime.ToNextSectionLeftRealTime();
        this.m_Timer = Timer.Create(OnTimeCountDown, 1.0f, remainTime);
        this.m_Timer.Start();
        // Called once directly so the message is filled before the first tick.
        OnTimeCountDown();

        this.NeedUpdate = true;
        if (AppManager.NeedsMainUIScale())
        {
            this.m_Tran_Main.localScale = AppManager.ScaleUI;
            this.m_Tran_Main.transform.rectTransform().anchoredPosition=new Vector2(348,-57.6f);
        }

    }

    protected override void OnDestroy()
    {
        this.NeedUpdate = false;
        this.m_Timer?.Destroy();
        this.m_Timer = null;
    }

    protected override void UpdateStep()
    {
        TimeSection section = GameInnerTime.GetGameTimeSection();
        if (m_NowTimeSection != section)
        {
            setSection(section);
        }
    }

    private void setSection(TimeSection section)
    {
        m_NowTimeSection = section;
        string iconPath = string.Empty;
        // Sections cycle morning, noon, evening, night and back to morning. Each case also stores
        // the next section's name for the countdown text. A value not listed keeps the names from
        // the previous call.
        switch (m_NowTimeSection)
        {
            case TimeSection.Morning:
                curSctionName = SectionMorningName;
                nextSectionName = SectionNoonName;
                iconPath = SectionMorningIcon;
                break;
            case TimeSection.Noon:
                curSctionName = SectionNoonName;
                nextSectionName = SectionEveningName;
                iconPath = SectionNoonIcon;
                break;
            case TimeSection.Evening:
                curSctionName = SectionEveningName;
                nextSectionName = SectionNightName;
                iconPath = SectionEveningIcon;
                break;
            case TimeSection.Night:
                curSctionName = SectionNightName;
                nextSectionName = SectionMorningName;
                iconPath = SectionNightIcon;
                break;
        }
        m_Txt_Now.text = curSctionName;
        m_Img_Time.LoadSpriteFromProject(string.Format(SectionAssetF, iconPath));
        if (this.m_Timer != null)
        {
            // A running timer is stopped before SetLoop so it can restart with the new section's
            // remaining seconds.
            if (this.m_Timer.IsRunning)
            {
                this.m_Timer.Stop();
            }
            this.m_Timer.SetLoop(GameInnerTime.ToNextSectionLeftRealTime());
            this.m_Timer.Start();
        }
    }

    private void OnTimeCountDown()
    {
        int remainSec = this.m_Timer.CurLoopTimes;
        // With 3725 seconds left, this gives 1 hour with 125 seconds over, and ceil(2.08) = 3
        // minutes, so the hour-and-minute text is used. With 59 seconds, hours are 0 and minutes
        // are ceil(0.98) = 1, so the minutes-only text is used.
        int remainHour = remainSec / (60 * 60);
        int remainMin = Mathf.CeilToInt((remainSec - remainHour * 60 * 60) / 60f);
        m_Txt_Message.text = remainHour > 0 ? string.Format(NextSectionTipF_HM, nextSectionName, remainHour, remainMin) : string.Format(NextSectionTipF_M, nextSectionName, remainMin);
    }

}
