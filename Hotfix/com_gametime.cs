/*
 * Shows the current in-game time section as an icon, plus a ring whose fill tracks progress
 * through that section, and opens the time tips popup when clicked. InitGeneralObjects binds both
 * images and then runs OnInit. OnInit hooks the button and starts a one-second Timer that loops
 * once per real second left in the section. Each tick, OnTimeCountDown recomputes the ring fill.
 * ChangeState, called from outside, swaps the sprites and restarts the same timer for the new
 * section.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Com_GameTime : IUIGeneral
{
    #region ResPath
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/com_gametime.prefab";
    #endregion ResPath

    #region General Alloc

    public ReferenceCollector collector;

    public Image m_Img_Ring;
    public Image m_Img_Time;

    #endregion

    private const string IconPath = "assets/res/art/ui/atlastex/commoniconresource/{0}.png";
    private const string IconNight = "map_yewan";
    private const string IconMorning = "map_zc";
    private const string IconNoon = "map_baitian";
    private const string IconEvening = "map_bw";

    private const string RingNight = "map_time_yewan";
    private const string RingDayTime = "map_time_baitian";

    private CustomButton m_Button;

    private Timer m_Timer;
    /// <summary>
    /// Section length is kept as a float so the division in OnTimeCountDown is not integer
    /// division.
    /// </summary>
    private float m_NowNRTotleTime;
    private string timeIcon;
    private string ringIcon;

    void OnInit()
    {
        this.m_Button = this.collector.gameObject.GetComponent<CustomButton>();
        this.m_Button.onClick.AddListener(this.OnClickBtn);

        int remainTime = GameInnerTime.ToNextSectionLeftRealTime();
        m_NowNRTotleTime = GameInnerTime.GetCurSectionDelayTime();
        // The loop count is the number of real seconds left before the next section.
        this.m_Timer = Timer.Create(OnTimeCountDown, 1.0f, remainTime);
        this.m_Timer.Start();
        // Called once directly so the ring is right at once, not after the first tick.
        OnTimeCountDown();
    }

    void OnClear()
    {
        this.m_Button = null;
        this.m_Timer?.Destroy();
        this.m_Timer = null;
    }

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
        // ReferenceMap order must match the prefab: index 0 is the ring and index 1 the time icon.
        // A wrong type becomes null through as.
        m_Img_Ring = references[0] as Image;
        m_Img_Time = references[1] as Image;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Ring = null;
        m_Img_Time = null;
    }
    #endregion General Methods

    private void OnClickBtn()
    {
        var panel =UIManager.GetUIPanel<GameTimeTipsPanel>();
        panel.Open();
    }

    private void OnTimeCountDown()
    {
        int curTime = this.m_Timer.CurLoopTimes;
        // With a section length of 600 and CurLoopTimes of 150, the fill is 1 - 150/600 = 0.75.
        float amount= 1 - curTime / m_NowNRTotleTime;
        this.m_Img_Ring.fillAmount = amount;
    }

    public void ChangeState(TimeSection timeSection)
    {
        switch (timeSection)
        {
            // Night has its own ring sprite, while morning, noon and evening share the daytime
            // ring. A section not listed keeps the previous sprites.
            case TimeSection.Night:
                timeIcon = IconNight;
                this.ringIcon = RingNight;
                break;
            case TimeSection.Morning:
                timeIcon = IconMorning;
                this.ringIcon = RingDayTime;
                break;
            case TimeSection.Noon:
                timeIcon = IconNoon;
                this.ringIcon = RingDayTime;
                break;
            case TimeSection.Evening:
                timeIcon = IconEvening;
                this.ringIcon = RingDayTime;
                break;
        }
        this.m_Img_Time.LoadSpriteFromProject(string.Format(IconPath, timeIcon));
        this.m_Img_Ring.LoadSpriteFromProject(string.Format(IconPath, this.ringIcon));
        m_Img_Ring.fillAmount = 0;
        // The ring restarts empty and the length is re-read, so later ticks measure against the
        // new section.
        m_NowNRTotleTime = GameInnerTime.GetCurSectionDelayTime();
        // The timer is null before OnInit and after OnClear. A running timer is stopped before
        // SetLoop so it can restart with the new loop count.
        if (this.m_Timer != null)
        {
            if (this.m_Timer.IsRunning)
            {
                this.m_Timer.Stop();
            }
            this.m_Timer.SetLoop(GameInnerTime.ToNextSectionLeftRealTime());
            this.m_Timer.Start();
        }
    }
}
