/*
 * Shows the party settings panel on the Middle layer, with close and save buttons taken from
 * references 0 and 1 of the prefab's collector. Open(info) opens the panel; OnShow wires close,
 * and save sends a configuration through TeamManager.SendConfig and then closes the panel.
 */
using UnityEngine;

/// <summary>
/// The party settings (TeamManager opens it with the server's answer to OpenTeamSetting); saving
/// sends the settings back.
/// </summary>
public class TeamSettingPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/team/teamsettingpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public CustomButton m_Btn_Save;


    public TeamSettingPanel() : base(EUILayer.Middle, EUIRepelType.None)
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
        m_Btn_Close = objs[0] as CustomButton;
        m_Btn_Save = objs[1] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Btn_Save = null;
    }

    public void Open(Proto_SC_TeamConfig info)
    {
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        // The panel closes right after sending, without waiting for any reply.
        m_Btn_Save.onClick.AddListener(() =>
        {
            Manager<TeamManager>.Instance.SendConfig("保存组队设置", new Proto_TeamConfig());
            Close();
        });
    }

    protected override void OnDestroy()
    {
    }
}
