using UnityEngine;
using TMPro;

/// <summary>
/// One attribute row (bond and collection bonuses): the attribute name on the row's own text, the
/// value in Txt_AttrNum1. Rows are cloned from a template and filled by their owner.
/// </summary>
public class Com_Attr : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_attr.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_AttrNum1;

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
        m_Txt_AttrNum1 = collector.ReferenceMap[0] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_AttrNum1 = null;
    }
}
