/*
 * Switches the ranking page between its two lists inside one prefab. InitGeneralObjects binds both
 * list objects from the collector, and the Show and Hide calls then flip their active states, so
 * at most one list is ever visible.
 */
using UnityEngine;

/// <summary>
/// The ranking page of the mission sidebar on the family brawl map (MissionSidebarPanel): the
/// family list or the team list, as its two tabs pick.
/// </summary>
public class Com_RankSmall : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_ranksmall.prefab";
    public ReferenceCollector collector;

    public GameObject m_Obj_FamilyList;
    public GameObject m_Obj_TeamList;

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
        // ReferenceMap is read by position: slot 0 must be the family list and slot 1 the team
        // list, or each tab shows the other's list.
        m_Obj_FamilyList = objs[0] as GameObject;
        m_Obj_TeamList = objs[1] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_FamilyList = null;
        m_Obj_TeamList = null;
    }

    public void ShowFamilyList()
    {
        m_Obj_FamilyList.SetActive(true);
        m_Obj_TeamList.SetActive(false);
    }

    public void ShowTeamList()
    {
        m_Obj_FamilyList.SetActive(false);
        m_Obj_TeamList.SetActive(true);
    }

    /// <summary>
    /// Turns both lists off, leaving the page blank until one of the Show methods runs again.
    /// </summary>
    public void Hide()
    {
        m_Obj_FamilyList.SetActive(false);
        m_Obj_TeamList.SetActive(false);
    }
}
