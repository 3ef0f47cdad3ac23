using UnityEngine;
using Framework;

/// <summary>
/// One attribute line of a pet equipment's level-up screen: name, current value, the gain at the
/// next level, and the stripe shown on every other line.
/// </summary>
public class PetEquipAttrItem : IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/petequip/petequipattritem.prefab";
public ReferenceCollector collector;
public TMPro.TextMeshProUGUI m_Txt_Name;
public TMPro.TextMeshProUGUI m_Txt_Attr;
public TMPro.TextMeshProUGUI m_Txt_AddAttr;
public GameObject m_Obj_Line;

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
        m_Txt_Name = referenceMap[0] as TMPro.TextMeshProUGUI;
        m_Txt_Attr = referenceMap[1] as TMPro.TextMeshProUGUI;
        m_Txt_AddAttr = referenceMap[2] as TMPro.TextMeshProUGUI;
        m_Obj_Line = referenceMap[3] as GameObject;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Name = null;
        m_Txt_Attr = null;
        m_Txt_AddAttr = null;
        m_Obj_Line = null;
    }
}
