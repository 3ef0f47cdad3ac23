/*
 * Holds the four text fields of one recovery log row; the owner writes them directly, since the
 * class only binds and releases the references.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// A row of the HP/MP recovery log (HpMpNoticePanel): when, the HP and MP it brought, and from what.
/// </summary>
public class Com_HpMpLog : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/com_hpmplog.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Time;
    public TextMeshProUGUI m_Txt_HP;
    public TextMeshProUGUI m_Txt_MP;
    public TextMeshProUGUI m_Txt_Detail;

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
        // ReferenceMap slots 0 to 3 must be the time, HP, MP and detail texts, in that order.
        m_Txt_Time = objs[0] as TextMeshProUGUI;
        m_Txt_HP = objs[1] as TextMeshProUGUI;
        m_Txt_MP = objs[2] as TextMeshProUGUI;
        m_Txt_Detail = objs[3] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Time = null;
        m_Txt_HP = null;
        m_Txt_MP = null;
        m_Txt_Detail = null;
    }
}
