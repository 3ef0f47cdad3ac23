/*
 * Binds one auto-skill entry from its collector. It builds a nested Com_Skill from the first
 * reference and takes the name text and the selection mark from the next two, leaving the filling
 * and toggling to its owner.
 */
using UnityEngine;

/// <summary>
/// One skill entry of the auto-skill settings: the skill button, its name and the chosen mark.
/// </summary>
public class Com_RoleSkill : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_roleskill.prefab";
    public ReferenceCollector collector;
    public Com_Skill m_Com_Skill;
    public TMPro.TextMeshProUGUI m_Txt_SkillName;
    public GameObject m_Obj_Select;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Com_Skill = new Com_Skill();
        // The nested skill is bound from an ExportUI. ClearGeneralObjects calls into this child
        // before dropping it, so it must run only after this init.
        m_Com_Skill.InitGeneralObjects(objs[0] as ExportUI);
        m_Txt_SkillName = objs[1] as TMPro.TextMeshProUGUI;
        m_Obj_Select = objs[2] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_Skill.ClearGeneralObjects();
        m_Com_Skill = null;
        m_Txt_SkillName = null;
        m_Obj_Select = null;
    }
}
