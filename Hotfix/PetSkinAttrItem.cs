/*
 * Holds the two text slots of one pet-skin attribute row, a name and a value. They are bound from
 * the prefab's ReferenceCollector by slot position and released by ClearGeneralObjects.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PetSkinAttrItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/store/petskinattritem.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_AttrName; //TextMeshProUGUI
    public TextMeshProUGUI m_Txt_AttrValue; //TextMeshProUGUI

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Binds nothing when the object has no ReferenceCollector, leaving every field unset.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector tRC = collectorObj.GetComponent<ReferenceCollector>();
        if (tRC != null)
        {
            this.InitGeneralObjects(tRC);
        }
    }

    /// <summary>
    /// Slot 0 is the name text and slot 1 the value text; this order must match the prefab.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var rc = collector;
        m_Txt_AttrName = rc.ReferenceMap[0] as TextMeshProUGUI;
        m_Txt_AttrValue = rc.ReferenceMap[1] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
    
        m_Txt_AttrName = null;
        m_Txt_AttrValue = null;
    }
}
