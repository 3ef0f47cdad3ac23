/*
 * Shows one exchange option: its detail text plus a scrolling grid of pet heads taken from the
 * option's PetWgt map, with the root button reporting the row index to the owner. SetData loads
 * the grid with one cell per PetWgt entry. The grid's cell callback maps each cell's position to a
 * pet id by walking the map, and reuses cached head wrappers keyed by the cell object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

//此文件由代码生成，切记不要修改
public class Com_PetExchangeTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petexchangetemplate.prefab";
    public ReferenceCollector collector;
    public Image m_Img_Select;
    public TextMeshProUGUI m_Txt_Detial;
    public LoopGridScroll m_GRoll_ScrollView;
    public Com_PetHead m_Com_PetHead;
    public GameObject m_Obj_Lanse;
    public TextMeshProUGUI m_Txt_Status2;

    private void OnInit()
    {
        // The cache is created here, so OnClear relies on OnInit having run.
        m_HeadDic = new Dictionary<int, Com_PetHead>();
        m_Btn = collector.GetComponent<CustomButton>();
        m_Btn.onClick.AddListener(OnClickBtnCallback);
        m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;
    }

    private void OnClear()
    {
        // Clears every cached head wrapper before the cache is dropped.
        foreach(var info in m_HeadDic)
        {
            info.Value.ClearGeneralObjects();
        }
        m_HeadDic.Clear();
        m_HeadDic = null;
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
        m_Img_Select = referenceMap[0] as Image;
        m_Txt_Detial = referenceMap[1] as TextMeshProUGUI;
        m_GRoll_ScrollView = referenceMap[2] as LoopGridScroll;
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects((referenceMap[3] as ExportUI));
        m_Obj_Lanse = referenceMap[4] as GameObject;
        m_Txt_Status2 = referenceMap[5] as TextMeshProUGUI;
		OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Img_Select = null;
        m_Txt_Detial = null;
        m_GRoll_ScrollView = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Obj_Lanse = null;
        m_Txt_Status2 = null;
	}

    private Dictionary<int, Com_PetHead> m_HeadDic;
    private cfg.Pet.PetExchangeConfig m_Config;
    public int m_Index;
    private System.Action<int> m_Action;
    private CustomButton m_Btn;

    public void SetData(cfg.Pet.PetExchangeConfig config,int rIndex,System.Action<int> action)
    {
        m_Config = config;
        m_Index = rIndex;
        m_Txt_Detial.text = config.GearStr;
        m_Action = action;
        // One cell per PetWgt entry, so the grid positions 0..Count-1 line up with GetPetId.
        m_GRoll_ScrollView.Load(m_Config.PetWgt.Count, 0);
    }

    /// <summary>
    /// Cells are recycled, so a GameObject's instance ID keys its wrapper and each object is
    /// initialised only once.
    /// </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        int key = rObj.GetInstanceID();
        if (!m_HeadDic.ContainsKey(key))
        {
            Com_PetHead head = new Com_PetHead();
            head.InitGeneralObjects(rObj);
            m_HeadDic.Add(key, head);
        }

        var petid = GetPetId(rIndex);
        m_HeadDic[key].SetData(Manager<PetManager>.Instance.EnemyData[petid], false);
        // Removing old listeners first keeps a recycled cell from opening the pet it showed
        // before.
        m_HeadDic[key].Button.onClick.RemoveAllListeners();
        m_HeadDic[key].Button.onClick.AddListener(() =>
        {
            Manager<PetManager>.Instance.ShowPetTemplate(petid, null);
        });
    }


    /// <summary>
    /// Walks PetWgt in enumeration order until the counter reaches index; an index past the end
    /// falls through and returns 0.
    /// </summary>
    private int GetPetId(int index)
    {
        int tmp = 0;
        int petId = 0;
        foreach (var info in m_Config.PetWgt)
        {
            if(tmp == index)
            {
                petId = info.Key;
                break;
            }
            tmp++;
        }
        return petId;
    }

    public void SetSelect(bool isSelect)
    {
        m_Img_Select.gameObject.SetActive(isSelect);
    }

    private void OnClickBtnCallback()
    {
        // Reports this row's index so the owner can pick the selected option.
        m_Action?.Invoke(m_Index);
    }
}
