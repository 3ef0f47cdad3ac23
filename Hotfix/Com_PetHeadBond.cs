/*
 * Shows one pet entry in a bond list: name, head, a row of up to four heart icons for the bond
 * level, and selection frames. SetData stores the index and callback and fills the visuals from
 * the PetBondData. A click on the root button reports the index to the owner, which is expected to
 * call SetSelect on the rows.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

//此文件由代码生成，切记不要修改
public class Com_PetHeadBond : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petheadbond.prefab";
    public ReferenceCollector collector;
    public Image m_Img_Select;
    public TextMeshProUGUI m_Txt_Name;
    public Com_PetHead m_Com_PetHead;
    public Image m_Img_Box;
    public Image m_Img_UnBox;
    public Image m_Img_HardRed1;
    public Image m_Img_HardRed2;
    public Image m_Img_HardRed3;
    public Image m_Img_HardRed4;

    private void OnInit()
    {
        // The button sits on the collector's own object, so the whole entry is clickable.
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        m_Action = null;
        // Both references are released so a cleared row holds no pet data or callback.
        m_PetData = null;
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
        m_Txt_Name = referenceMap[1] as TextMeshProUGUI;
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects((referenceMap[2] as ExportUI));
        m_Img_Box = referenceMap[3] as Image;
        m_Img_UnBox = referenceMap[4] as Image;
        m_Img_HardRed1 = referenceMap[5] as Image;
        m_Img_HardRed2 = referenceMap[6] as Image;
        m_Img_HardRed3 = referenceMap[7] as Image;
        m_Img_HardRed4 = referenceMap[8] as Image;
		OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Img_Select = null;
        m_Txt_Name = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Img_Box = null;
        m_Img_UnBox = null;
        m_Img_HardRed1 = null;
        m_Img_HardRed2 = null;
        m_Img_HardRed3 = null;
        m_Img_HardRed4 = null;
	}

    public int m_Index;
    private System.Action<int> m_Action;
    public CustomButton m_Button;
    /// <summary>
    /// Kept public so the owning list can read the bound data back from the row.
    /// </summary>
    public PetBondData m_PetData;

    public void SetData(PetBondData data,int index,System.Action<int> action)
    {
        m_Index = index;
        m_Action = action;
        m_PetData = data;
        m_Txt_Name.text = data.PetData.data.Name;
        m_Com_PetHead.SetData(data.PetData.data, false, null);
        // The bond level decides how many hearts light up.
        SetHardIcon(data.PetData.data.BondInfo.Level);
    }

    /// <summary>
    /// Level n lights n-1 hearts for levels 2 to 5; for example, level 4 shows the first three.
    /// Level 1 or lower, and anything above 5, shows none.
    /// </summary>
    private void SetHardIcon(int count)
    {
        switch (count)
        {
            case 2:
                m_Img_HardRed1.gameObject.SetActive(true);
                m_Img_HardRed2.gameObject.SetActive(false);
                m_Img_HardRed3.gameObject.SetActive(false);
                m_Img_HardRed4.gameObject.SetActive(false);
                break;
            case 3:
                m_Img_HardRed1.gameObject.SetActive(true);
                m_Img_HardRed2.gameObject.SetActive(true);
                m_Img_HardRed3.gameObject.SetActive(false);
                m_Img_HardRed4.gameObject.SetActive(false);
                break;
            case 4:
                m_Img_HardRed1.gameObject.SetActive(true);
                m_Img_HardRed2.gameObject.SetActive(true);
                m_Img_HardRed3.gameObject.SetActive(true);
                m_Img_HardRed4.gameObject.SetActive(false);
                break;
            case 5:
                m_Img_HardRed1.gameObject.SetActive(true);
                m_Img_HardRed2.gameObject.SetActive(true);
                m_Img_HardRed3.gameObject.SetActive(true);
                m_Img_HardRed4.gameObject.SetActive(true);
                break;
            default:
                m_Img_HardRed1.gameObject.SetActive(false);
                m_Img_HardRed2.gameObject.SetActive(false);
                m_Img_HardRed3.gameObject.SetActive(false);
                m_Img_HardRed4.gameObject.SetActive(false);
                break;
        }
    }

    public void SetSelect(bool isSelect)
    {
        // Box and UnBox are opposites, so exactly one frame shows; the Select image follows the
        // selected state.
        m_Img_Box.gameObject.SetActive(isSelect);
        m_Img_UnBox.gameObject.SetActive(!isSelect);
        m_Img_Select.gameObject.SetActive(isSelect);
    }

    private void OnClickBtnCallback()
    {
        // Does nothing until SetData has supplied a callback.
        m_Action?.Invoke(m_Index);
    }
}
