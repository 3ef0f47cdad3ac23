/*
 * Shows one personality entry by name. A click hands the entry's description and its selection
 * image to the owner's callback, so the owner can show the text and move the highlight.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

//此文件由代码生成，切记不要修改
public class Com_PetPresonalityTemp : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petpresonalitytemp.prefab";
    public ReferenceCollector collector;
    public Image m_Img_Bg;
    public TextMeshProUGUI m_Txt_Name;
    public Button m_Btn_Click;
    public Image m_Img_Select;

    private void OnInit()
    {
        // Uses a dedicated Button from the collector rather than one on the root object.
        m_Btn_Click.onClick.AddListener(OnClickItemCallback);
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
        m_Img_Bg = referenceMap[0] as Image;
        m_Txt_Name = referenceMap[1] as TextMeshProUGUI;
        m_Btn_Click = referenceMap[2] as Button;
        m_Img_Select = referenceMap[3] as Image;
		OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Img_Bg = null;
        m_Txt_Name = null;
        m_Btn_Click = null;
        m_Img_Select = null;
	}

    /// <summary>
    /// Kept so the click can read the description that SetData does not display.
    /// </summary>
    private cfg.Pet.PetAdvAttrAListConfig m_info;
    private System.Action<string, GameObject> m_action;
    public void SetData(cfg.Pet.PetAdvAttrAListConfig rInfo,
        System.Action<string, GameObject> rAction)
    {
        m_info = rInfo;
        m_action = rAction;
        m_Txt_Name.text = m_info.Name;
    }

    private void OnClickItemCallback()
    {
        // Passing the selection image's object lets the caller switch the highlight itself; m_info
        // must be set by SetData before a click.
        m_action?.Invoke(m_info.Desc, m_Img_Select.gameObject);
    }
}
