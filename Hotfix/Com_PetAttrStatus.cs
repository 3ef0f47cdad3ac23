/*
 * Shows a pet's gear value as one of four coloured badges and, on click, opens a rate panel with
 * the attack and defence rates for that gear. InitGeneralObjects binds eight references from the
 * collector by fixed index and then wires the click. SetData must run before any click can show
 * something, because it stores the gear and rarity that the click handler reads.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

//此文件由代码生成，切记不要修改
public class Com_PetAttrStatus : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petattrstatus.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Full;
    public TextMeshProUGUI m_Txt_Full;
    public GameObject m_Obj_Zise;
    public TextMeshProUGUI m_Txt_Status1;
    public GameObject m_Obj_Lanse;
    public TextMeshProUGUI m_Txt_Status2;
    public GameObject m_Obj_Huise;
    public TextMeshProUGUI m_Txt_Status3;

    private void OnInit()
    {
        collector.GetComponent<CustomButton>().onClick.AddListener(OnPetRateClickCallback);
    }

    private void OnClear()
    {

    }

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

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        // Each index must match the order of the references in the prefab's collector; a reordered
        // prefab silently yields null fields.
        m_Obj_Full = referenceMap[0] as GameObject;
        m_Txt_Full = referenceMap[1] as TextMeshProUGUI;
        m_Obj_Zise = referenceMap[2] as GameObject;
        m_Txt_Status1 = referenceMap[3] as TextMeshProUGUI;
        m_Obj_Lanse = referenceMap[4] as GameObject;
        m_Txt_Status2 = referenceMap[5] as TextMeshProUGUI;
        m_Obj_Huise = referenceMap[6] as GameObject;
        m_Txt_Status3 = referenceMap[7] as TextMeshProUGUI;
		OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Obj_Full = null;
        m_Txt_Full = null;
        m_Obj_Zise = null;
        m_Txt_Status1 = null;
        m_Obj_Lanse = null;
        m_Txt_Status2 = null;
        m_Obj_Huise = null;
        m_Txt_Status3 = null;
	}
    /// <summary>
    /// Starts at -20, below the -4 threshold in the click handler, so a click before SetData opens
    /// nothing.
    /// </summary>
    private int m_gears = -20;
    private int m_rare;
    

    public void SetData(int num,int rare)
    {
        m_Txt_Status1.text = string.Format("{0}档", num);
        m_Txt_Status2.text = string.Format("{0}档", num);
        m_Txt_Status3.text = string.Format("{0}档", num);
        // The bands do not overlap, so exactly one badge shows: 0 and up is full, -5 to -1 is
        // Zise, -10 to -6 is Lanse, below -10 is Huise; for example, -7 shows only Lanse.
        m_Obj_Full.SetActive(num >= 0);
        m_Obj_Zise.SetActive(num >= -5 && num < 0);
        m_Obj_Lanse.SetActive(num >= -10 && num < -5);
        m_Obj_Huise.SetActive(num < -10);

        m_rare = rare;
        m_gears = num;
    }

    private void OnPetRateClickCallback()
    {
        // Only gears of -4 or higher, and only rarities found in the damage config, open the
        // panel.
        if (m_gears >= -4 && Manager<cfg.ConfigManager>.Instance.GetTbPetDamageConfig().DataMap.TryGetValue(m_rare, out var gearConfig))
        {
            // Counts back from the last table entry: with 5 entries and gear -2 the index is 5-1-2
            // = 2, and gear 0 picks the last entry.
            var index = gearConfig.DamageRate.Count - 1 + m_gears;
            var atk = gearConfig.DamageRate[index];
            var hp = gearConfig.DefenceRate[index];
            // The panel opens at the collector's world position only when at least one of the two
            // rates is positive.
            if (atk > 0 || hp > 0)
                UIManager.GetUIPanel<PetRarePanel>().Open(atk, hp, collector.transform.position);
        }
    }
}
