/*
 * Renders one named entry in a list, coloured by whether the player owns it, with selection and
 * in-use markers that the owner toggles. SetData stores the row index and a callback. A click on
 * the root button reports that index back, so the owning list decides which row becomes selected.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

//此文件由代码生成，切记不要修改
public class Com_PetEffectsLeftPage : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_peteffectsleftpage.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_UnName;
    public GameObject m_Obj_Select;
    public TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Use;

    private void OnInit()
    {
        collector.GetComponent<CustomButton>().onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        // Dropping the callback means clicks after clearing do nothing.
        m_action = null;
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
        m_Txt_UnName = referenceMap[0] as TextMeshProUGUI;
        m_Obj_Select = referenceMap[1] as GameObject;
        m_Txt_Name = referenceMap[2] as TextMeshProUGUI;
        m_Obj_Use = referenceMap[3] as GameObject;
		OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Txt_UnName = null;
        m_Obj_Select = null;
        m_Txt_Name = null;
        m_Obj_Use = null;
	}

    /// <summary>
    /// Receives m_index on click; set by SetData.
    /// </summary>
    private System.Action<int> m_action;
    public int m_index;

    public void SetData(int index, MaxCrestStruct data, System.Action<int> rAction)
    {
        m_index = index;
        m_action = rAction;
        m_Txt_Name.text = data.config.Name;
        m_Txt_UnName.text = data.config.Name;

        // Owned entries get light text on the selected label and brown text on the unselected one;
        // unowned entries show red in both.
        m_Txt_Name.color = data.isHave ? new Color32(251, 244, 225, 255) : new Color32(255, 0, 0, 255);
        m_Txt_UnName.color = data.isHave ? new Color32(167, 115, 62, 255) : new Color32(255, 0, 0, 255);
    }

    public void OnClickBtnCallback()
    {
        // Does nothing until SetData has supplied a callback.
        m_action?.Invoke(m_index);
    }

    public void SetSelect(bool isSelect)
    {
        m_Obj_Select.SetActive(isSelect);
    }

    public void SetUse(bool isUse)
    {
        m_Obj_Use.SetActive(isUse);
    }
}
