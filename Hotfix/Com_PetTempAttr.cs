/*
 * Shows one attribute line, a name and an integer value, which the owner sets through SetData.
 */
using UnityEngine;
using Framework;

/// <summary>
/// One line of a pet template's attribute caps (pet book, compound screen): the attribute's name and its value.
/// </summary>
public class Com_PetTempAttr : IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petinfopanel/com_pettempattr.prefab";
public ReferenceCollector collector;
public TMPro.TextMeshProUGUI m_Txt_Name;
public TMPro.TextMeshProUGUI m_Txt_Value;

    public void SetData(string name, int value)
    {
        m_Txt_Name.text = name;
        // Printed as a plain integer without group separators, so 1200 shows "1200".
        m_Txt_Value.text = value.ToString();
    }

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
        var referenceMap = collector.ReferenceMap;
        // ReferenceMap slots 0 and 1 must be the name and value texts, in that order.
        m_Txt_Name = referenceMap[0] as TMPro.TextMeshProUGUI;
        m_Txt_Value = referenceMap[1] as TMPro.TextMeshProUGUI;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Name = null;
        m_Txt_Value = null;
    }
}
