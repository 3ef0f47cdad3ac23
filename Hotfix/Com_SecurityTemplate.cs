/*
 * Wraps one device-row cell, exposing the text field that Com_SecurityCode fills for each device
 * entry. Binding goes through its ReferenceCollector, and the GameObject overload does nothing
 * when the object has no collector.
 */
using TMPro;
using UnityEngine;

public class Com_SecurityTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/securitycode/com_securitytemplate.prefab";

    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Info;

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
    /// Index 0 of ReferenceMap must be the row's text component.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Txt_Info = objs[0] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Info = null;
    }
}
