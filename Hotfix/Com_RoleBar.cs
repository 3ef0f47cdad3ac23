using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One bar of the role screen (level, fame, HP, MP): its title, a slider and the value text, which the role screen sets.
/// </summary>
public class Com_RoleBar : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_rolebar.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public Slider m_USld_Slider;
    public TextMeshProUGUI m_Txt_Value;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Title = objs[0] as TextMeshProUGUI;
        m_USld_Slider = objs[1] as Slider;
        m_Txt_Value = objs[2] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_USld_Slider = null;
        m_Txt_Value = null;
    }

}
