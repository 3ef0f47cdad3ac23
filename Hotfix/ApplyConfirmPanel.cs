using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Another player's request, as RoleManager's APPLY_INFO hands it on (a party invitation, a trade): who asks (the
/// asker's map object) and what; agreeing runs its onAgree, refusing its onRefuse, and either closes it.
/// </summary>
public class ApplyConfirmPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/toolbarpanel/applyconfirmpanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Content;
    public CustomButton m_Btn_Refuse;
    public CustomButton m_Btn_Agree;

    // What each APPLY_TYPE asks, in its order.
    private static readonly string[] s_Asks = { "请求与你交易", "申请加入你的队伍", "邀请你加入队伍", "请求加你为好友", "向你发起家族战", "邀请你参加家族战" };

    private ApplyInfo m_Info;

    public ApplyConfirmPanel() : base(EUILayer.Popup, EUIRepelType.None)
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
            InitGeneralObjects(rc);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Content = objs[0] as TextMeshProUGUI;
        m_Btn_Refuse = objs[1] as CustomButton;
        m_Btn_Agree = objs[2] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Content = null;
        m_Btn_Refuse = null;
        m_Btn_Agree = null;
    }

    public void Open(ApplyInfo info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        EntityDataHolder.characterDatas.TryGetValue(m_Info.role, out var asker);
        m_Txt_Content.text = asker.name + s_Asks[(int)m_Info.type];
        m_Btn_Refuse.onClick.AddListener(() => Answer(m_Info.onRefuse));
        m_Btn_Agree.onClick.AddListener(() => Answer(m_Info.onAgree));
    }

    protected override void OnDestroy()
    {
        m_Info = null;
    }

    private void Answer(Action action)
    {
        action?.Invoke();
        Close();
    }
}
