/*
 * Fills one row of a family list from a Proto_FamilyBattleFamily and the position the owner passes
 * in; the row keeps no state of its own.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// One family of the family battle's sign-up list: its place, name, leader and members.
/// </summary>
public class Com_FamilyRankListPrefab : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familyranklistprefab.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Rank;
    public TextMeshProUGUI m_Txt_FamilyName;
    public TextMeshProUGUI m_Txt_LeaderName;
    public TextMeshProUGUI m_Txt_Num;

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
        // ReferenceMap order must be rank, family name, leader name, member count.
        m_Txt_Rank = objects[0] as TextMeshProUGUI;
        m_Txt_FamilyName = objects[1] as TextMeshProUGUI;
        m_Txt_LeaderName = objects[2] as TextMeshProUGUI;
        m_Txt_Num = objects[3] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Rank = null;
        m_Txt_FamilyName = null;
        m_Txt_LeaderName = null;
        m_Txt_Num = null;
    }

    /// <summary>
    /// index is 0-based; the place shown is index + 1.
    /// </summary>
    public void SetData(Proto_FamilyBattleFamily info, int index)
    {
        // A first entry at index 0 shows place 1.
        m_Txt_Rank.text = (index + 1).ToString();
        m_Txt_FamilyName.text = info.FamilyName;
        m_Txt_LeaderName.text = info.LeaderName;
        // Shows members as current over maximum, so 12 of 30 reads "12/30".
        m_Txt_Num.text = $"{info.FamilyNum}/{info.FamilyMaxNum}";
    }
}
