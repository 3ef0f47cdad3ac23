/*
 * Opens with a pet and a candidate equipment, and shows the candidate's name, quality and level.
 * The worn piece in the same slot is shown beside it when there is one. Open stores both before
 * base Open so that OnShow can read them. Equipping sends the request with the candidate's bag
 * index, the pet's index and the selected player's uid. It then closes the select list and this
 * panel without waiting for a reply. OnDestroy removes the button listeners and drops the
 * references.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// A pet equipment from the bag set beside what the pet wears in the same slot (PetEquipSelectPanel's
/// list): name, quality and level of each, and a button that puts the new one on the pet
/// (PetManager.SendPetEquip "穿戴装备" with the item's bag slot). The slot is the equipment's item
/// type less 67, as PetData.GetPetEquipData lists them (types 67 to 70).
/// </summary>
public class PetEquipComparePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/petequip/petequipcomparepanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public Com_PetAndItem m_Com_New;
    public TextMeshProUGUI m_Txt_NewName;
    public TextMeshProUGUI m_Txt_NewLv;
    public GameObject m_Obj_Current;
    public Com_PetAndItem m_Com_Current;
    public TextMeshProUGUI m_Txt_CurrentName;
    public TextMeshProUGUI m_Txt_CurrentLv;
    public CustomButton m_Btn_Equip;

    PetData m_PetData;
    PetEquipData m_Equip;

    public PetEquipComparePanel() : base(EUILayer.Tips, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public string GetResPath() => RESPATH;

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
        // Map layout: 0 close button, 1 to 3 new item, 4 current group, 5 to 7 current item, 8
        // equip button.
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Com_New = new Com_PetAndItem();
        m_Com_New.InitGeneralObjects(objs[1] as ExportUI);
        m_Txt_NewName = objs[2] as TextMeshProUGUI;
        m_Txt_NewLv = objs[3] as TextMeshProUGUI;
        m_Obj_Current = objs[4] as GameObject;
        m_Com_Current = new Com_PetAndItem();
        m_Com_Current.InitGeneralObjects(objs[5] as ExportUI);
        m_Txt_CurrentName = objs[6] as TextMeshProUGUI;
        m_Txt_CurrentLv = objs[7] as TextMeshProUGUI;
        m_Btn_Equip = objs[8] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        m_Com_New.ClearGeneralObjects();
        m_Com_Current.ClearGeneralObjects();
        collector = null;
        m_Btn_Close = null;
        m_Com_New = null;
        m_Txt_NewName = null;
        m_Txt_NewLv = null;
        m_Obj_Current = null;
        m_Com_Current = null;
        m_Txt_CurrentName = null;
        m_Txt_CurrentLv = null;
        m_Btn_Equip = null;
    }

    public void Open(PetData pet, PetEquipData equip)
    {
        m_PetData = pet;
        m_Equip = equip;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Equip.onClick.AddListener(OnClickEquip);
        m_Com_New.SetData(m_Equip.ItemConfig);
        m_Txt_NewName.text = $"{m_Equip.ItemConfig.Secretname} {m_Equip.GetQuality()}";
        // The level text is the equipment attribute's Level followed by 级.
        m_Txt_NewLv.text = m_Equip.Proto_PetEquipAttr.Level + "级";
        // Builds the pet's slot dictionary if it has never been filled.
        if (m_PetData.PetEquipDic == null)
            m_PetData.UpdatePetEquipData();
        // e.g. item type 69 looks up slot 2; no entry there hides the whole current group.
        bool wearing = m_PetData.PetEquipDic.TryGetValue(m_Equip.ItemConfig.Type - 67, out PetEquipData current);
        m_Obj_Current.SetActive(wearing);
        if (wearing)
        {
            m_Com_Current.SetData(current.ItemConfig);
            m_Txt_CurrentName.text = $"{current.ItemConfig.Secretname} {current.GetQuality()}";
            m_Txt_CurrentLv.text = current.Proto_PetEquipAttr.Level + "级";
        }
    }

    void OnClickEquip()
    {
        // The request uses PlayerDataHolder.SelectPlayerUid, not a uid passed in by the opener.
        Manager<PetManager>.Instance.SendPetEquip("穿戴装备", m_Equip.ItemData.data.Index, m_PetData.data.Index, PlayerDataHolder.SelectPlayerUid);
        // Also closes the list the candidate was picked from.
        UIManager.GetChildPanel<PetEquipSelectPanel>().Close();
        Close();
    }

    protected override void OnDestroy()
    {
        m_Btn_Close.onClick.RemoveAllListeners();
        m_Btn_Equip.onClick.RemoveAllListeners();
        m_PetData = null;
        m_Equip = null;
    }
}
