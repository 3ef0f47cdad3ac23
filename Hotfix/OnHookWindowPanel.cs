/*
 * Keeps a running hook timer for the main character and gives entry points to the award and
 * efficiency panels. OnShow takes the uid, wires the three buttons and subscribes to RoleManager
 * events. It also sets RoleManager.OnHookStatus to true and starts a timed update that redraws the
 * elapsed time; OnDestroy sets the status back to false. The stop button only sends a request; the
 * window closes when the matching reply event for this uid arrives.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The small window shown while the main character fights on hook: the time since it started, its rewards and efficiency, and a stop button. A "停止挂机" reply closes it.
/// </summary>
public class OnHookWindowPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/onhookpanel/onhookwindowpanel.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Main;
    public TextMeshProUGUI m_Txt_Time;
    public CustomButton m_Btn_Stop;
    public CustomButton m_Btn_Award;
    public CustomButton m_Btn_Efficiency;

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
        var objs = collector.ReferenceMap;
        m_Obj_Main = objs[0] as GameObject;
        m_Txt_Time = objs[1] as TextMeshProUGUI;
        m_Btn_Stop = objs[2] as CustomButton;
        m_Btn_Award = objs[3] as CustomButton;
        m_Btn_Efficiency = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Main = null;
        m_Txt_Time = null;
        m_Btn_Stop = null;
        m_Btn_Award = null;
        m_Btn_Efficiency = null;
    }

    private string m_Uid;

    public OnHookWindowPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None)
    {
    }

    protected override void OnShow()
    {
        m_Uid = PlayerDataHolder.MainPlayerUid;
        // Only the inner main object follows RoleManager's show flag; the panel itself stays open
        // while the flag is false.
        m_Obj_Main.SetActive(RoleManager.Instance.isShowOrHideOnHookWindow);
        m_Btn_Stop.onClick.AddListener(() => RoleManager.Instance.SendAutoBattle("停止挂机", m_Uid));
        m_Btn_Award.onClick.AddListener(() =>
        {
            // The award panel opens at once and redraws itself when the AUTO_BATTLE reply to this
            // request arrives, through its own event subscription.
            RoleManager.Instance.SendAutoBattle("奖励查看", m_Uid);
            UIManager.GetUIPanel<OnHookAwardPanel>().Open();
        });
        // Opens with an empty list, so the efficiency panel shows no rows.
        m_Btn_Efficiency.onClick.AddListener(() => UIManager.GetUIPanel<OnHookEfficiencyPanel>().Open(new List<OnHookEfficiencyStruct>()));
        TrustEventHandle(RoleManager.Instance.OnEvent.Add(OnEvent));
        RoleManager.Instance.OnHookStatus = true;
        SetNeedUpdate(true, 1f);
        // Called once directly so the time is filled in before the first timed update.
        UpdateStep();
    }

    protected override void OnDestroy()
    {
        RoleManager.Instance.OnHookStatus = false;
    }

    private void OnEvent(ROLE_TYPE_EVENT type, object obj)
    {
        // All four checks must hold: a reply for another uid or of another type is ignored.
        if (type == ROLE_TYPE_EVENT.AUTO_BATTLE && obj is Proto_SC_AutoBattle info && info.KUid == m_Uid && info.Type == "停止挂机")
        {
            Close();
        }
    }

    protected override void UpdateStep()
    {
        int start;
        if (RoleManager.Instance.OnHookStartTime.TryGetValue(m_Uid, out start) && start > 0)
        {
            // Clamped at zero so that a server time behind the start time shows 00:00:00 instead
            // of a negative time.
            long seconds = Math.Max(0, TimeManager.GetServerTime() - start);
            // e.g. 3725 seconds: 3725 / 3600 = 1, 3725 / 60 % 60 = 2, 3725 % 60 = 5, shown as
            // 01:02:05.
            m_Txt_Time.text = string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }
        else
        {
            m_Txt_Time.text = "00:00:00";
        }
    }
}
