using UnityEngine;
using Framework;

/// <summary>
/// One element badge (earth, water, fire or wind) with its value; its owner hides it at 0.
/// </summary>
public class Com_Attribute : IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/common/com_attribute.prefab";
public ReferenceCollector collector;
public TMPro.TextMeshProUGUI m_Txt_Value;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collectorObjCpt = collectorObj.GetComponent<ReferenceCollector>();
        if (collectorObjCpt != null)
        {
            this.InitGeneralObjects(collectorObjCpt);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        m_Txt_Value = collector.ReferenceMap[0] as TMPro.TextMeshProUGUI;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Value = null;
    }
}
