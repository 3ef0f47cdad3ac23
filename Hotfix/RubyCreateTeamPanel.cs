/*
 * Dialog for naming and creating a team. On show it prefills the name with the first team slot's
 * player when that slot exists and its UseFlag is 0, otherwise with the main player's name. It
 * then reads the member count from TeamManager and shows a warning that depends on reaching 5.
 * Create re-checks that count, trims the name, rejects an empty one, sends the request and closes.
 * memberNum is written in OnShow, read on create and reset in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// pvp创建队伍界面
/// </summary>
public class RubyCreateTeamPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/rubytrialpanel/rubycreateteampanel.prefab";
    #region ExportFields
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_CloseEx;
    public TMPro.TMP_InputField m_ITxt_InputName;
    public TMPro.TextMeshProUGUI m_Txt_Warning;
    public CustomButton m_Btn_CreateTeam;
    #endregion
    /// <summary>
    /// Count taken in OnShow; create is refused while it is below 5, so 4 shows a tip and 5 or more
    /// passes.
    /// </summary>
    private int memberNum;
    /// <summary>
    /// Default name kept so an empty entry can be put back in the input.
    /// </summary>
    private string leaderName;
    #region Template method
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var comp = collectorObj.GetComponent<ReferenceCollector>();
        if (comp != null)
        {
            InitGeneralObjects(comp);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Txt_Title = objs[0] as TMPro.TextMeshProUGUI;
        this.m_Btn_CloseEx = objs[1] as CustomButton;
        this.m_ITxt_InputName = objs[2] as TMPro.TMP_InputField;
        this.m_Txt_Warning = objs[3] as TMPro.TextMeshProUGUI;
        this.m_Btn_CreateTeam = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Txt_Title = null;
        this.m_Btn_CloseEx = null;
        this.m_ITxt_InputName = null;
        this.m_Txt_Warning = null;
        this.m_Btn_CreateTeam = null;
    }

    /// <summary>
    /// Mid layer with no repel behaviour in either direction.
    /// </summary>
    public RubyCreateTeamPanel() : base(
         EUILayer.Mid,
         EUIRepelType.None,
         EUIRepelType.None,
         0
        ) { }

    protected override void OnShow()
    {
        // The list and its first entry are null-checked before that entry's player is read.
        if(PlayerDataHolder.teamData != null && PlayerDataHolder.teamData[0] != null && PlayerDataHolder.teamData[0].UseFlag == 0)
        {
            leaderName = PlayerDataHolder.teamData[0].Player.Name;
        }
        else
        {
            leaderName = PlayerDataHolder.playerData.name;
        }
        m_ITxt_InputName.text = leaderName;
        memberNum = Manager<TeamManager>.Instance.GetTeamMulitCount();
        m_Txt_Warning.text = memberNum < 5 ? "必须5个多控组队才能创建" : "条件满足，可以创建";
        // Buttons are wired in OnShow, after the bound widgets exist.
        m_Btn_CloseEx.onClick.AddListener(Close);
        m_Btn_CreateTeam.onClick.AddListener(OnClickCreate);
    }

    protected override void OnDestroy()
    {
        memberNum = 0;
    }

    private void OnClickCreate()
    {
        if (memberNum < 5)
        {
            Manager<NotifyManager>.Instance.Tip("队伍不满足要求，无法创建");
            return;
        }
        // Trimming comes first, so input of only spaces or newlines becomes "" and is refused, and
        // the input reverts to leaderName.
        var name = m_ITxt_InputName.text;
        name = name.Trim();
        if (string.IsNullOrEmpty(name))
        {
            Manager<NotifyManager>.Instance.Tip("先请输入战队名字,不能使用空格、回车");
            m_ITxt_InputName.text = leaderName;
            return;
        }
        // The trimmed name is sent, not the raw input, and the dialog closes right away without
        // waiting for a reply.
        Manager<BountyOfferedManager>.Instance.SendRubyTrialMsg("创建战队", PlayerDataHolder.MainPlayerUid, -1, name);
        Close();
    }
    #endregion

}
