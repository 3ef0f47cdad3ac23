/*
 * Binds the ReferenceCollector entries of a pet equipment entry prefab to typed fields: a nested
 * Com_PetAndItem, a name text and an equip button. InitGeneralObjects reads ReferenceMap by fixed
 * position, so the slot order in the prefab must match the indexes used here. ClearGeneralObjects
 * clears the nested component before it drops each reference.
 */
using UI.ScrollRect;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using cst;
public class PetEquipItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petequip/petequipitem.prefab";

    public ReferenceCollector collector;
    public Com_PetAndItem m_Com_PetAndItem;//Com_PetAndItem
    public TextMeshProUGUI m_Txt_Name;//Txt_Name
    public CustomButton m_Btn_Equip;//Btn_Equip

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// When the object has no ReferenceCollector, nothing is bound and all fields keep their
    /// previous values.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        m_Com_PetAndItem = new Com_PetAndItem();
        // Slot 0 is cast to ExportUI and passed to a new Com_PetAndItem, which binds its own
        // children, instead of being stored directly.
        m_Com_PetAndItem.InitGeneralObjects(referenceMap[0] as ExportUI);//Com_PetAndItem
        m_Txt_Name = referenceMap[1] as TextMeshProUGUI;//Txt_Name
        m_Btn_Equip = referenceMap[2] as CustomButton;//Btn_Equip
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;//Com_PetAndItem
        m_Txt_Name = null;//Txt_Name
        m_Btn_Equip = null;//Btn_Equip
    }

}
