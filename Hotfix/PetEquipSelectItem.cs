/*
 * Maps the ReferenceCollector of an equipment slot prefab to typed fields: background button,
 * selection and vacancy markers, content root, an item icon helper, name, quality, red dot and
 * level texts. PetEquipLevelChildPanel and PetEquipSelectPanel write these fields directly and
 * switch the root, vacancy and select objects themselves. Slots are read by fixed position, so the
 * prefab order must match.
 */
using UI.ScrollRect;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using cst;
public class PetEquipSelectItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petequip/petequipselectitem.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;//Btn_Bg
    public GameObject m_Obj_Select;//Obj_Select
    public GameObject m_Obj_Vacancy;//Obj_Vacancy
    public GameObject m_Obj_Root;//Obj_Root
    public Com_PetAndItem m_Com_PetAndItem;//CompetEquip
    public TextMeshProUGUI m_Txt_Name;//Txt_Name
    public TextMeshProUGUI m_Txt_Quality;//Txt_Quality
    public GameObject m_Obj_Dot;//Obj_Dot
    public TextMeshProUGUI m_Txt_Lv;//Txt_Lv

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Reads nine slots, 0 to 8. Slot 4 is cast to ExportUI and bound into a new Com_PetAndItem,
    /// which ClearGeneralObjects clears before nulling it.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        m_Btn_Bg = referenceMap[0] as CustomButton;//Btn_Bg
        m_Obj_Select = referenceMap[1] as GameObject;//Obj_Select
        m_Obj_Vacancy = referenceMap[2] as GameObject;//Obj_Vacancy
        m_Obj_Root = referenceMap[3] as GameObject;//Obj_Root
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(referenceMap[4] as ExportUI);//CompetEquip
        m_Txt_Name = referenceMap[5] as TextMeshProUGUI;//Txt_Name
        m_Txt_Quality = referenceMap[6] as TextMeshProUGUI;//Txt_Quality
        m_Obj_Dot = referenceMap[7] as GameObject;//Obj_Dot
        m_Txt_Lv = referenceMap[8] as TextMeshProUGUI;//Txt_Lv
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;//Btn_Bg
        m_Obj_Select = null;//Obj_Select
        m_Obj_Vacancy = null;//Obj_Vacancy
        m_Obj_Root = null;//Obj_Root
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;//CompetEquip
        m_Txt_Name = null;//Txt_Name
        m_Txt_Quality = null;//Txt_Quality
        m_Obj_Dot = null;//Obj_Dot
        m_Txt_Lv = null;//Txt_Lv
    }

}
