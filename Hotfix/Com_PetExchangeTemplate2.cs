/*
 * Shows one required pet slot in an exchange: the pet's head and name, and, once a matching owned
 * pet is assigned, its total gear, a gear badge and HP/MP bars; otherwise an add button. SetData
 * caches the player's pet list for the given uid and fills the slot from it. The add button opens
 * a pet picker that lists the in-use pets of the same id as preselected. The picker's callback
 * refreshes the slot from the chosen pet and reports the pet id and the chosen index to the owner.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

//此文件由代码生成，切记不要修改
public class Com_PetExchangeTemplate2 : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petexchangetemplate2.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Have;
    public Com_PetHead m_Com_PetHead;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_AllAttr;
    public GameObject m_Obj_PetAttrStatus;
    public GameObject m_Obj_Lanse;
    public Com_PetAttrStatus m_Com_PetAttrStatus;
    public Com_RedBat m_Com_RedBat;
    public Com_BlueBat m_Com_BlueBat;
    public GameObject m_Obj_Add;
    public CustomButton m_Btn_Add;

    private void OnInit()
    {
        m_Btn_Add.onClick.AddListener(OnClickAddCallback);
    }

    private void OnClear()
    {
        m_Action = null;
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
        // Indices must follow the prefab's collector order; nested components are built from
        // ExportUI entries.
        m_Obj_Have = referenceMap[0] as GameObject;
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects((referenceMap[1] as ExportUI));
        m_Txt_Name = referenceMap[2] as TextMeshProUGUI;
        m_Txt_AllAttr = referenceMap[3] as TextMeshProUGUI;
        m_Obj_PetAttrStatus = referenceMap[4] as GameObject;
        m_Obj_Lanse = referenceMap[5] as GameObject;
        m_Com_PetAttrStatus = new Com_PetAttrStatus();
        m_Com_PetAttrStatus.InitGeneralObjects((referenceMap[6] as ExportUI));
        m_Com_RedBat = new Com_RedBat();
        m_Com_RedBat.InitGeneralObjects((referenceMap[7] as ExportUI));
        m_Com_BlueBat = new Com_BlueBat();
        m_Com_BlueBat.InitGeneralObjects((referenceMap[8] as ExportUI));
        m_Obj_Add = referenceMap[9] as GameObject;
        m_Btn_Add = referenceMap[10] as CustomButton;
		OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Obj_Have = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Txt_Name = null;
        m_Txt_AllAttr = null;
        m_Obj_PetAttrStatus = null;
        m_Obj_Lanse = null;
        m_Com_PetAttrStatus.ClearGeneralObjects();
        m_Com_PetAttrStatus = null;
        m_Com_RedBat.ClearGeneralObjects();
        m_Com_RedBat = null;
        m_Com_BlueBat.ClearGeneralObjects();
        m_Com_BlueBat = null;
        m_Obj_Add = null;
        m_Btn_Add = null;
	}

    public int m_PetId;
    private string m_Uid;
    /// <summary>
    /// Filled by SetData; the add and select callbacks iterate it, so SetData must come first.
    /// </summary>
    private List<PetData> m_listData;
    private System.Action<int, int> m_Action;
    public void SetData(int petId, string uid, Dictionary<int, int> addpetID, System.Action<int, int> action)
    {
        m_PetId = petId;
        m_Uid = uid;
        m_Action = action;

        m_listData = PlayerDataHolder.GetPetDatasFromUid(m_Uid);

        var config = Manager<PetManager>.Instance.EnemyData[petId];
        m_Com_PetHead.SetData(config, false);
        m_Txt_Name.text = config.ETNAME;

        // A key in addpetID marks this pet id as already assigned; the first in-use pet with that
        // id fills the slot. If none matches, nothing here changes the slot.
        if (addpetID.ContainsKey(petId))
        {
            foreach (var data in m_listData)
            {
                if (data != null && data.useFlag > 0 && data.data.Id == petId)
                {
                    var nowBaseValue = Manager<PetManager>.Instance.GetPetNowBaseValue(data.data);
                    var totalBaseValue = Manager<PetManager>.Instance.GetPetTotalBaseValue(data.data);
                    // A negative value means below the total. For example, a current value of 18
                    // against a total of 20 gives -2, which the badge shows in its -5 to -1 band.
                    var gear = nowBaseValue - totalBaseValue;
                    m_Txt_AllAttr.text = string.Format("总档位 <color=#447A83>{0}</color>", totalBaseValue);
                    m_Obj_PetAttrStatus.SetActive(false);
                    // The placeholder and the real badge are opposite states: one is hidden when
                    // the other is shown.
                    m_Com_PetAttrStatus.collector.gameObject.SetActive(true);
                    m_Com_PetAttrStatus.SetData(gear, data.data.Rare);

                    m_Com_RedBat.SetData(data.data.Hp, data.data.MaxHp, data.data.ValRandVital);
                    m_Com_BlueBat.SetData(data.data.Mp, data.data.MaxMp);
                    m_Obj_Add.SetActive(false);
                    return;
                }
            }
        }
        else
        {
            m_Obj_Add.SetActive(true);
            m_Txt_AllAttr.text = string.Empty;
            m_Obj_PetAttrStatus.SetActive(true);
            m_Com_PetAttrStatus.collector.gameObject.SetActive(false);
            // Zeroed bars stand for an empty slot.
            m_Com_RedBat.SetData(0, 0, 0);
            m_Com_BlueBat.SetData(0, 0);
        }
    }
    private void OnClickAddCallback()
    {
        // Every in-use pet sharing this slot's pet id is passed as already selected.
        List<SelectPetData> listSelect = new List<SelectPetData>();
        foreach (var data in m_listData)
        {
            if (data != null && data.useFlag > 0 && data.data.Id == m_PetId)
            {
                listSelect.Add(new SelectPetData
                {
                    Index = data.data.Index,
                    IsSelected = true
                });
            }
        }
        var selectStruct = new PetSelectStruct();
        selectStruct.uid = m_Uid;
        selectStruct.callback = OnSelectPetCallback;
        // INDEX mode identifies pets by their Index field, which OnSelectPetCallback matches
        // against.
        selectStruct.type = EPetSelectType.INDEX;
        selectStruct.showPetTogs = listSelect;
        UIManager.GetUIPanel<PetSelectPanel>().Open(selectStruct);
    }

    public void OnSelectPetCallback(int index)
    {
        foreach (var data in m_listData)
        {
            // Matches by pet Index, not by pet id, so the chosen pet need not share m_PetId.
            if (data != null && data.useFlag > 0 && data.data.Index == index)
            {
                var nowBaseValue = Manager<PetManager>.Instance.GetPetNowBaseValue(data.data);
                var totalBaseValue = Manager<PetManager>.Instance.GetPetTotalBaseValue(data.data);
                var gear = nowBaseValue - totalBaseValue;
                m_Txt_AllAttr.text = string.Format("总档位 <color=#447A83>{0}</color>", totalBaseValue);
                m_Obj_PetAttrStatus.SetActive(false);
                m_Com_PetAttrStatus.collector.gameObject.SetActive(true);
                m_Com_PetAttrStatus.SetData(gear, data.data.Rare);

                m_Com_RedBat.SetData(data.data.Hp, data.data.MaxHp, data.data.ValRandVital);
                m_Com_BlueBat.SetData(data.data.Mp, data.data.MaxMp);
                m_Obj_Add.SetActive(false);
                // Runs once for each matching entry, passing the slot's pet id and the chosen
                // index.
                m_Action?.Invoke(m_PetId, index);
            }
        }
    }
}
