/*
 * Fills four equipment slots from a pet's PetEquipDic and sends slot and upgrade clicks to other
 * panels. InitGeneralObjects builds the slot widgets and wires each click once, with its own slot
 * number. SetData must run first, because both click handlers return while no pet is stored.
 * ClearGeneralObjects removes those listeners and drops the pet.
 */
using UnityEngine;

/// <summary>
/// The pet's four equipment slots on the pet screen (PetData.PetEquipDic, keys 0 to 3 by equipment
/// type): each shows what the pet wears, and its button opens the equipment list of that type
/// (PetEquipSelectPanel, under the pet screen); the upgrade button opens the equipment level-up
/// screen for this pet.
/// </summary>
public class PetEquipChildPanel : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petequip/petequipchildpanel.prefab";

    public ReferenceCollector collector;
    public PetEquipItem[] m_EquipItems;
    public CustomButton m_Btn_Upgrade;

    PetData m_PetData;

    public void SetData(PetData info)
    {
        m_PetData = info;
        // The dictionary is built on first use; the rest of the method relies on it being there.
        if (info.PetEquipDic == null)
        {
            info.UpdatePetEquipData();
        }
        for (int i = 0; i < m_EquipItems.Length; i++)
        {
            PetEquipItem item = m_EquipItems[i];
            // Slot i shows the equipment stored under key i; a missing key shows an empty slot.
            if (info.PetEquipDic.TryGetValue(i, out PetEquipData equip))
            {
                item.m_Com_PetAndItem.SetData(equip.ItemConfig, 1);
                item.m_Txt_Name.text = equip.ItemConfig.Secretname;
            }
            else
            {
                item.m_Com_PetAndItem.SetEmpty();
                item.m_Txt_Name.text = "";
            }
        }
        // The upgrade button shows only when the pet wears at least one item.
        m_Btn_Upgrade.gameObject.SetActive(info.PetEquipDic.Count > 0);
    }

    void OnClickEquip(int type)
    {
        if (m_PetData == null)
            return;
        PetMainPanel main = UIManager.GetUIPanel<PetMainPanel>();
        // The select panel is a child of the pet main panel, opened under that panel's collector
        // transform.
        UIManager.GetChildPanel<PetEquipSelectPanel>().Open(main, main.collector.transform, m_PetData, type);
    }

    void OnClickUpgrade()
    {
        if (m_PetData == null)
            return;
        // Picks the lowest worn slot key, e.g. keys 2 and 1 give 1; with nothing worn, pos stays
        // -1.
        int pos = -1;
        foreach (var key in m_PetData.PetEquipDic.Keys)
        {
            if (pos == -1 || key < pos)
                pos = key;
        }
        UIManager.GetUIPanel<PetEquipLevelChildPanel>().Open(m_PetData.data.Index, pos);
    }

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
        var objs = collector.ReferenceMap;
        // Map layout: 0 to 3 slot items, 4 upgrade button.
        m_EquipItems = new PetEquipItem[4];
        for (int i = 0; i < m_EquipItems.Length; i++)
        {
            // Local copy so each slot's closure keeps its own type.
            int type = i;
            m_EquipItems[i] = new PetEquipItem();
            m_EquipItems[i].InitGeneralObjects(objs[i] as ExportUI);
            m_EquipItems[i].m_Btn_Equip.onClick.AddListener(() => OnClickEquip(type));
        }
        m_Btn_Upgrade = objs[4] as CustomButton;
        m_Btn_Upgrade.onClick.AddListener(OnClickUpgrade);
    }

    public void ClearGeneralObjects()
    {
        for (int i = 0; i < m_EquipItems.Length; i++)
        {
            m_EquipItems[i].m_Btn_Equip.onClick.RemoveAllListeners();
            m_EquipItems[i].ClearGeneralObjects();
        }
        m_EquipItems = null;
        m_Btn_Upgrade.onClick.RemoveAllListeners();
        m_Btn_Upgrade = null;
        collector = null;
        m_PetData = null;
    }
}
