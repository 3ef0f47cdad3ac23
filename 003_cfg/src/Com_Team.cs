using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The team page of the mission sidebar (MissionSidebarPanel): how many of the five party slots
/// are in use, redrawn on the next frame after the party changes while the team tab is on.
/// </summary>
public class Com_Team : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_team.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Count;

    private Toggle m_Tog_Team;
    private bool m_Dirty;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Count = objs[0] as TextMeshProUGUI;
        PlayerDataHolder.OnPartyInfoChanged += OnPartyInfoChanged;
    }

    public void ClearGeneralObjects()
    {
        PlayerDataHolder.OnPartyInfoChanged -= OnPartyInfoChanged;
        collector = null;
        m_Txt_Count = null;
        m_Tog_Team = null;
    }

    public void SetData(Toggle tog)
    {
        m_Tog_Team = tog;
    }

    private void OnPartyInfoChanged()
    {
        m_Dirty = true;
    }

    public void OnUpdate()
    {
        if (m_Dirty && m_Tog_Team != null && m_Tog_Team.isOn)
        {
            m_Dirty = false;
            RefreshUi();
        }
    }

    public void RefreshUi()
    {
        int count = 0;
        if (PlayerDataHolder.teamData != null)
        {
            foreach (var info in PlayerDataHolder.teamData)
            {
                if (info != null && info.UseFlag != 0)
                {
                    count++;
                }
            }
        }
        m_Txt_Count.text = count + "/5";
    }
}
