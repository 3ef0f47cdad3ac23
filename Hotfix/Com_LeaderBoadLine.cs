/*
 * Fills one ranking line from a Proto_RankInfo and marks it when it belongs to the viewing player,
 * who is looked up by uid.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// One line of a score ranking (the share ranking): name, job and score; the line of the viewing
/// player is marked.
/// </summary>
public class Com_LeaderBoadLine : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/com_leaderboadline.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Job;
    public TextMeshProUGUI m_Txt_Score;
    public GameObject m_Obj_Self;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            InitGeneralObjects(component);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Txt_Name = objects[0] as TextMeshProUGUI;
        m_Txt_Job = objects[1] as TextMeshProUGUI;
        m_Txt_Score = objects[2] as TextMeshProUGUI;
        m_Obj_Self = objects[3] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Name = null;
        m_Txt_Job = null;
        m_Txt_Score = null;
        m_Obj_Self = null;
    }

    public void SetData(Proto_RankInfo info, string uid)
    {
        m_Txt_Name.text = info.Name;
        m_Txt_Job.text = info.Job;
        // The score is printed as a plain number.
        m_Txt_Score.text = info.Score.ToString();
        // Matches the viewer by name, not by id. If no player is found for the uid, the null name
        // only matches an entry whose Name is null.
        m_Obj_Self.SetActive(info.Name == PlayerDataHolder.GetPlayerFromUid(uid)?.name);
    }
}
