using System;
using UnityEngine;

/// <summary>
/// The levels (techs) of one character magic in battle: one skill button per tech the magic holds;
/// choosing one reports it. The tech in use is marked.
/// </summary>
public class Com_BattlePlayerTech : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battleplayertech.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public Com_Skill[] m_Com_Techs;

    private Action<Proto_TechData> m_Callback;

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

    /// <summary>
    /// Slot 0 is the magic's name, slots 1 to 10 the tech buttons (MagicData.techs has ten).
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Txt_Name = objs[0] as TMPro.TextMeshProUGUI;
        m_Com_Techs = new Com_Skill[10];
        for (int i = 0; i < m_Com_Techs.Length; i++)
        {
            m_Com_Techs[i] = new Com_Skill();
            m_Com_Techs[i].InitGeneralObjects(objs[i + 1] as ExportUI);
        }
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Name = null;
        foreach (var tech in m_Com_Techs)
        {
            tech.ClearGeneralObjects();
        }
        m_Com_Techs = null;
        m_Callback = null;
    }

    public void SetVisible(bool visible)
    {
        collector.gameObject.SetActive(visible);
    }

    public void SetData(string uid, MagicData magic, Action<Proto_TechData> callback, Proto_TechData info)
    {
        m_Callback = callback;
        m_Txt_Name.text = magic.name;
        for (int i = 0; i < m_Com_Techs.Length; i++)
        {
            Proto_TechData tech = i < magic.techs.Length ? magic.techs[i] : null;
            if (tech == null)
            {
                m_Com_Techs[i].SetVisible(false);
                continue;
            }
            m_Com_Techs[i].SetVisible(true);
            m_Com_Techs[i].SetData(tech, OnClickTech, -1, null, false, !tech.Use, true);
            m_Com_Techs[i].m_Obj_Select.SetActive(info != null && info.SkillId == tech.SkillId && info.Level == tech.Level);
        }
        SetVisible(true);
    }

    private void OnClickTech(object obj)
    {
        var tech = obj as Proto_TechData;
        // A tech that can't be used now is shown grey and chooses nothing.
        if (tech == null || !tech.Use)
        {
            return;
        }
        SetVisible(false);
        m_Callback?.Invoke(tech);
    }
}
