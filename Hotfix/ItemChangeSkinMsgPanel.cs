/*
 * Pop-up that shows how long the main player's item-based transformation has left, counting down
 * once per second, with a button that asks the server to end it early. OnShow computes the
 * remaining seconds from server time and starts a Timer whose remaining loop count is shown as the
 * countdown. OnDestroy stops the timer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class ItemChangeSkinMsgPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab asset path returned by GetResPath for loading.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/itemchangeskinmsgpanel.prefab";
    public string GetResPath() { return RESPATH; }

    #region ////////////////////// 成员变量
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Title;			//标题
    public CustomButton m_Btn_CloseEx;                      //关闭
    public TMPro.TextMeshProUGUI m_Txt_Time;			//道具剩余时间
    public CustomButton m_Btn_Confirm;			//取消
    #endregion ////////////////////// 成员变量

    #region ////////////////////// private
    /// <summary>
    /// 计时器
    /// </summary>
    private Timer m_Timer;
    #endregion

    #region ////////////////////// init
    /// <summary>
    /// 初始化引用
    /// </summary>
    /// <param name="collectorObj"></param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) { InitGeneralObjects(collector); }
    }
    /// <summary>
    /// 初始化引用
    /// </summary>
    /// <param name="collector"></param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // References are read by fixed index 0 to 3, which must match the prefab collector's
        // order.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Txt_Title = objs[0] as TMPro.TextMeshProUGUI;     	//标题
        m_Btn_CloseEx = objs[1] as CustomButton;              	//关闭
        m_Txt_Time = objs[2] as TMPro.TextMeshProUGUI;      	//道具剩余时间
        m_Btn_Confirm = objs[3] as CustomButton;            	//取消
    }
    /// <summary>
    /// 清理引用
    /// </summary>
    public void ClearGeneralObjects()
    { collector = null;

        m_Txt_Title = null;
        m_Btn_CloseEx = null;
        m_Txt_Time = null;
        m_Btn_Confirm = null;
    }
    #endregion

    public ItemChangeSkinMsgPanel() : base(EUILayer.Top2, EUIRepelType.None, EUIRepelType.None) { }
    protected override void OnShow()
    {
        m_Btn_CloseEx.onClick.AddListener(this.Close);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);

        // Remaining seconds are the stored end time minus current server time.
        int remainTimer = PlayerDataHolder.playerData.ChangeSkinTime - TimeManager.GetServerTime();
        // The remaining seconds are passed as the timer's loop count, and OnTimeCountDown reads
        // CurLoopTimes back as seconds left.
        m_Timer = Timer.Create(OnTimeCountDown, 1f, remainTimer, false, 1f);
        m_Timer.Start();
        // Called once directly so the text is filled before the first tick.
        OnTimeCountDown();
    }

    protected override void OnDestroy()
    {
        m_Timer?.Destroy();
        m_Timer = null;
    }

    /// <summary>
    /// 点击确定
    /// </summary>
    private void OnClickConfirm()
    {
        // Requests the end of the transformation for the main player, then closes the pop-up at
        // once without waiting for a reply.
        Manager<SkinManager>.Instance.SendFrame("取消道具变身", PlayerDataHolder.MainPlayerUid, 0);
        Close();
    }

    private void OnTimeCountDown()
    {
        // Remaining loops are treated as seconds. Example: 90061 gives 1 day, so it shows
        // 01:01:01:01; 3725 has no days and shows 01:02:05.
        int leftTime = m_Timer.CurLoopTimes;
        if (leftTime > 0)
        {
            TimeSpan ts = TimeSpan.FromSeconds(leftTime);
            if (ts.Days > 0)
            {
                m_Txt_Time.text = $"{ts.Days:D2}:{ts.Hours:D2}:{ts.Minutes:D2}:{ts.Seconds:D2}";
            }
            else
            {
                m_Txt_Time.text = $"{ts.Hours:D2}:{ts.Minutes:D2}:{ts.Seconds:D2}";
            }
        }
        else
        {
            // At zero or below, the expired text is shown instead of a time.
            m_Txt_Time.text = $"已到期";
        }
    }
}
