/*
 * Binds the five widgets of a prefab's ReferenceCollector (three texts and two buttons) into
 * fields by slot position and releases them again on clear, so the slot order below must match the
 * order the prefab stores its references in.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework;

public class Com_PetSelfKill : IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/com_petselfkill.prefab";
public ReferenceCollector collector;
public TMPro.TextMeshProUGUI m_Txt_Cost;
public TMPro.TextMeshProUGUI m_Txt_Level;
public TMPro.TextMeshProUGUI m_Txt_Get;
public CustomButton m_Btn_Sure;
public CustomButton m_Btn_Cancel;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object carries no ReferenceCollector, nothing is bound and every field keeps its
        // previous value.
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
        // Slots are read by index with as-casts, so a slot holding a different component type
        // leaves the field null here.
        m_Txt_Cost = referenceMap[0] as TMPro.TextMeshProUGUI;
        m_Txt_Level = referenceMap[1] as TMPro.TextMeshProUGUI;
        m_Txt_Get = referenceMap[2] as TMPro.TextMeshProUGUI;
        m_Btn_Sure = referenceMap[3] as CustomButton;
        m_Btn_Cancel = referenceMap[4] as CustomButton;

    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Cost = null;
        m_Txt_Level = null;
        m_Txt_Get = null;
        m_Btn_Sure = null;
        m_Btn_Cancel = null;
    }
}
