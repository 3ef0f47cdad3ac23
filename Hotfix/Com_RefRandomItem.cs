/*
 * Binds the pieces of a pet card that shows five stat rows: each row has a fill bar, a label and a
 * full marker. Binding works by fixed position in the prefab's ReferenceCollector.ReferenceMap,
 * and three nested components are built and bound from entries in the same map. InitGeneralObjects
 * must run before SetData, because OnInit builds the row arrays from the bound fields. SetData
 * shows either the base stats or the temporary stats. ClearGeneralObjects clears the nested
 * components and drops the references.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_RefRandomItem : IUIGeneral
{
    #region 模板代码
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_refrandomitem.prefab";

    public ReferenceCollector collector;

    public GameObject m_Obj_Show;

    public Com_PetHead m_Com_PetHead;

    public TextMeshProUGUI m_Txt_Name;

    public Com_RefinementNumIcon m_Com_RefinementNumIcon;

    public TextMeshProUGUI m_Txt_PhysicalValue;

    public GameObject m_Obj_PhysicalFull;

    public Image m_Img_PhysicalValue;

    public TextMeshProUGUI m_Txt_StrengthValue;

    public GameObject m_Obj_StrengthFull;

    public Image m_Img_StrengthValue;

    public TextMeshProUGUI m_Txt_AttackValue;

    public GameObject m_Obj_AttackFull;

    public Image m_Img_AttackValue;

    public TextMeshProUGUI m_Txt_SpeedValue;

    public GameObject m_Obj_SpeedFull;

    public Image m_Img_SpeedValue;

    public TextMeshProUGUI m_Txt_MagicValue;

    public GameObject m_Obj_MagicFull;

    public Image m_Img_MagicValue;

    public TextMeshProUGUI m_Txt_Describe;

    public Com_Empty m_Com_Empty;

    /// <summary>
    /// Top of the scale for every stat row. For example, a value of 7 gives a bar fill of 0.7,
    /// hides the full marker and shows "7". A value of 10 fills the bar, shows the full marker and
    /// leaves the text empty.
    /// </summary>
    private readonly float m_MaxValue = 10f;
    /// <summary>
    /// These three arrays are filled in the same order: physical, strength, attack, speed, magic.
    /// SetValue's index 0 to 4 picks the same row from all three, so the order must match the order
    /// SetData uses.
    /// </summary>
    private TextMeshProUGUI[] m_Values;
    private GameObject[] m_FullFlg;
    private Image[] m_ImgValue;
    private void OnInit()
    {
        m_Values = new TextMeshProUGUI[] { m_Txt_PhysicalValue, m_Txt_StrengthValue, m_Txt_AttackValue, m_Txt_SpeedValue, m_Txt_MagicValue };
        m_FullFlg = new GameObject[] { m_Obj_PhysicalFull, m_Obj_StrengthFull, m_Obj_AttackFull, m_Obj_SpeedFull, m_Obj_MagicFull };
        m_ImgValue = new Image[] { m_Img_PhysicalValue, m_Img_StrengthValue, m_Img_AttackValue, m_Img_SpeedValue, m_Img_MagicValue };
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Binds nothing if the object has no ReferenceCollector, and leaves every field as it was.
    /// </summary>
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

        // Each index must match the slot order in the prefab's ReferenceMap. If a slot holds
        // another type, "as" quietly gives null, and the failure only shows up later when the
        // field is used.
        m_Obj_Show = objs[0] as GameObject;
        
        // Nested components get their own instance and bind to their own ExportUI entry from this
        // map.
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(objs[1] as ExportUI);

        m_Txt_Name = objs[2] as TextMeshProUGUI;

        m_Com_RefinementNumIcon = new Com_RefinementNumIcon();
        m_Com_RefinementNumIcon.InitGeneralObjects(objs[3] as ExportUI);

        m_Txt_PhysicalValue = objs[4] as TextMeshProUGUI;

        m_Obj_PhysicalFull = objs[5] as GameObject;

        m_Img_PhysicalValue = objs[6] as Image;

        m_Txt_StrengthValue = objs[7] as TextMeshProUGUI;

        m_Obj_StrengthFull = objs[8] as GameObject;

        m_Img_StrengthValue = objs[9] as Image;

        m_Txt_AttackValue = objs[10] as TextMeshProUGUI;

        m_Obj_AttackFull = objs[11] as GameObject;

        m_Img_AttackValue = objs[12] as Image;

        m_Txt_SpeedValue = objs[13] as TextMeshProUGUI;

        m_Obj_SpeedFull = objs[14] as GameObject;

        m_Img_SpeedValue = objs[15] as Image;

        m_Txt_MagicValue = objs[16] as TextMeshProUGUI;

        m_Obj_MagicFull = objs[17] as GameObject;

        m_Img_MagicValue = objs[18] as Image;

        m_Txt_Describe = objs[19] as TextMeshProUGUI;

        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[20] as ExportUI);

        // Runs last, so the arrays capture the fields that were just bound.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Show = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;

        m_Txt_Name = null;

        m_Com_RefinementNumIcon.ClearGeneralObjects();
        m_Com_RefinementNumIcon = null;

        m_Txt_PhysicalValue = null;

        m_Obj_PhysicalFull = null;

        m_Img_PhysicalValue = null;

        m_Txt_StrengthValue = null;

        m_Obj_StrengthFull = null;

        m_Img_StrengthValue = null;

        m_Txt_AttackValue = null;

        m_Obj_AttackFull = null;

        m_Img_AttackValue = null;

        m_Txt_SpeedValue = null;

        m_Obj_SpeedFull = null;

        m_Img_SpeedValue = null;

        m_Txt_MagicValue = null;

        m_Obj_MagicFull = null;

        m_Img_MagicValue = null;

        m_Txt_Describe = null;

        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
    }

    #endregion

    /// <summary>
    /// The head and name are always refreshed. The selfData flag then picks the stat source: true
    /// shows the base values and leaves the placeholder and the show object as they were, while
    /// false shows the temporary values.
    /// </summary>
    public void SetData(Proto_PetInfo petinfo, bool selfData, string describe)
    {
        m_Com_PetHead.SetData(petinfo, false, null);
        m_Txt_Name.text = petinfo.Name;
        m_Txt_Describe.text = describe;

        m_Com_RefinementNumIcon.SetRandomData(petinfo.RefRandomCount);

        var resetData = petinfo.ResetBaseInfo;
        if (selfData)
        {
            SetValue(0, resetData.Vitalbase);
            SetValue(1, resetData.Strbase);
            SetValue(2, resetData.Tghbase);
            SetValue(3, resetData.Quickbase);
            SetValue(4, resetData.Magicbase);
        }
        else
        {
            // The stats count as present if any of the five temporary values is above zero. If all
            // five are zero or less, only the empty placeholder is shown and the bars keep what
            // they showed before.
            bool showData = resetData.Vitaltemp > 0 || resetData.Strtemp > 0 || resetData.Tghtemp > 0 ||
                            resetData.Quicktemp > 0 || resetData.Magictemp > 0;
            m_Com_Empty.collector.gameObject.SetActive(!showData);
            m_Obj_Show.SetActive(showData);
            if (showData)
            {
                SetValue(0, resetData.Vitaltemp);
                SetValue(1, resetData.Strtemp);
                SetValue(2, resetData.Tghtemp);
                SetValue(3, resetData.Quicktemp);
                SetValue(4, resetData.Magictemp);
            }
        }
    }

    private void SetValue(int index, int value)
    {
        // An int divided by the float maximum gives a fractional ratio; for example, 4 divided by
        // 10 gives 0.4.
        m_ImgValue[index].fillAmount = value / m_MaxValue;
        // The int is compared exactly against 10f, so only a value of exactly 10 counts as full.
        m_FullFlg[index].SetActive(value == m_MaxValue);
        m_Values[index].text = value == m_MaxValue ? "" : value.ToString();
    }
}
