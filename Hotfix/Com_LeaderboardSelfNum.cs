/*
 * Fills the viewer's own ranking line from a uid, a rank and a score that the owner passes in.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// The viewing player's own line under a ranking: name, rank (0 is not ranked) and score.
/// </summary>
public class Com_LeaderboardSelfNum : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/com_leaderboardselfnum.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Rank;
    public TextMeshProUGUI m_Txt_Score;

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
        m_Txt_Rank = objects[1] as TextMeshProUGUI;
        m_Txt_Score = objects[2] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Name = null;
        m_Txt_Rank = null;
        m_Txt_Score = null;
    }

    public void SetData(string uid, int rank, int score)
    {
        // An unknown uid leaves the name null.
        m_Txt_Name.text = PlayerDataHolder.GetPlayerFromUid(uid)?.name;
        // Any rank of 0 or below, such as -1, shows the not-ranked text.
        m_Txt_Rank.text = rank > 0 ? rank.ToString() : "未上榜";
        m_Txt_Score.text = score.ToString();
    }
}
