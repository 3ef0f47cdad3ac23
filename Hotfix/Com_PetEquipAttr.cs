/// <summary>
/// Fills a pet equipment attribute block: one basis attribute row and up to six random attribute
/// rows. InitGeneralObjects takes every row's object and text fields from the reference collector
/// by fixed index, and SetData then writes attribute names and values from a PetEquipData and shows
/// only as many random rows as there are random attributes. ClearGeneralObjects nulls every
/// reference. SetData needs InitGeneralObjects to have run first.
/// </summary>
[Hotfix]
public class Com_PetEquipAttr : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/com_petequipattr.prefab";
    public ReferenceCollector collector;
    public UnityEngine.GameObject m_Obj_Basis;
    public TMPro.TextMeshProUGUI m_Txt_BasisName;
    public TMPro.TextMeshProUGUI m_Txt_BasisAttr;
    public UnityEngine.GameObject m_Obj_Random1;
    public TMPro.TextMeshProUGUI m_Txt_RandomName1;
    public TMPro.TextMeshProUGUI m_Txt_RandomAttr1;
    public UnityEngine.GameObject m_Obj_Random2;
    public TMPro.TextMeshProUGUI m_Txt_RandomName2;
    public TMPro.TextMeshProUGUI m_Txt_RandomAttr2;
    public UnityEngine.GameObject m_Obj_Random3;
    public TMPro.TextMeshProUGUI m_Txt_RandomName3;
    public TMPro.TextMeshProUGUI m_Txt_RandomAttr3;
    public UnityEngine.GameObject m_Obj_Random4;
    public TMPro.TextMeshProUGUI m_Txt_RandomName4;
    public TMPro.TextMeshProUGUI m_Txt_RandomAttr4;
    public UnityEngine.GameObject m_Obj_Random5;
    public TMPro.TextMeshProUGUI m_Txt_RandomName5;
    public TMPro.TextMeshProUGUI m_Txt_RandomAttr5;
    public UnityEngine.GameObject m_Obj_Random6;
    public TMPro.TextMeshProUGUI m_Txt_RandomName6;
    public TMPro.TextMeshProUGUI m_Txt_RandomAttr6;
    /// <summary>
    /// Empty hooks, run at the end of InitGeneralObjects and at the start of ClearGeneralObjects.
    /// </summary>
    private void OnInit()
    {
    }
    private void OnClear()
    {
    }
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            this.InitGeneralObjects(referenceCollector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var references = collector.ReferenceMap;
        // The prefab's reference order is fixed in groups of three: basis object, name and value
        // at 0 to 2, then random row n at 3n, 3n+1 and 3n+2; row 4, for example, sits at 12, 13
        // and 14. Changing the prefab's reference list means changing these indexes.
        m_Obj_Basis = references[0] as UnityEngine.GameObject;
        m_Txt_BasisName = references[1] as TMPro.TextMeshProUGUI;
        m_Txt_BasisAttr = references[2] as TMPro.TextMeshProUGUI;
        m_Obj_Random1 = references[3] as UnityEngine.GameObject;
        m_Txt_RandomName1 = references[4] as TMPro.TextMeshProUGUI;
        m_Txt_RandomAttr1 = references[5] as TMPro.TextMeshProUGUI;
        m_Obj_Random2 = references[6] as UnityEngine.GameObject;
        m_Txt_RandomName2 = references[7] as TMPro.TextMeshProUGUI;
        m_Txt_RandomAttr2 = references[8] as TMPro.TextMeshProUGUI;
        m_Obj_Random3 = references[9] as UnityEngine.GameObject;
        m_Txt_RandomName3 = references[10] as TMPro.TextMeshProUGUI;
        m_Txt_RandomAttr3 = references[11] as TMPro.TextMeshProUGUI;
        m_Obj_Random4 = references[12] as UnityEngine.GameObject;
        m_Txt_RandomName4 = references[13] as TMPro.TextMeshProUGUI;
        m_Txt_RandomAttr4 = references[14] as TMPro.TextMeshProUGUI;
        m_Obj_Random5 = references[15] as UnityEngine.GameObject;
        m_Txt_RandomName5 = references[16] as TMPro.TextMeshProUGUI;
        m_Txt_RandomAttr5 = references[17] as TMPro.TextMeshProUGUI;
        m_Obj_Random6 = references[18] as UnityEngine.GameObject;
        m_Txt_RandomName6 = references[19] as TMPro.TextMeshProUGUI;
        m_Txt_RandomAttr6 = references[20] as TMPro.TextMeshProUGUI;
        OnInit();
    }
    /// <summary>
    /// Only the references are dropped; the text already shown and the rows' active states stay as
    /// they are.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_Basis = null;
        m_Txt_BasisName = null;
        m_Txt_BasisAttr = null;
        m_Obj_Random1 = null;
        m_Txt_RandomName1 = null;
        m_Txt_RandomAttr1 = null;
        m_Obj_Random2 = null;
        m_Txt_RandomName2 = null;
        m_Txt_RandomAttr2 = null;
        m_Obj_Random3 = null;
        m_Txt_RandomName3 = null;
        m_Txt_RandomAttr3 = null;
        m_Obj_Random4 = null;
        m_Txt_RandomName4 = null;
        m_Txt_RandomAttr4 = null;
        m_Obj_Random5 = null;
        m_Txt_RandomName5 = null;
        m_Txt_RandomAttr5 = null;
        m_Obj_Random6 = null;
        m_Txt_RandomName6 = null;
        m_Txt_RandomAttr6 = null;
    }
    /// <summary>
    /// Attribute list 0 holds the basis attributes and list 1 the random ones. Only the first basis
    /// entry is shown, so list 0 must have at least one element.
    /// </summary>
    public void SetData(PetEquipData equipData)
    {
        var basisAttrs = equipData.GetAttrLst(0);
        m_Txt_BasisName.text = basisAttrs[0].AttrName;
        m_Txt_BasisAttr.text = basisAttrs[0].AttrValue.ToString();
        var randomAttrs = equipData.GetAttrLst(1);
        // The three lists line up by index, so entry i of each belongs to random row i+1.
        var randomObjs = new System.Collections.Generic.List<UnityEngine.GameObject>()
        {
            m_Obj_Random1,
            m_Obj_Random2,
            m_Obj_Random3,
            m_Obj_Random4,
            m_Obj_Random5,
            m_Obj_Random6
        };
        var randomNames = new System.Collections.Generic.List<TMPro.TextMeshProUGUI>()
        {
            m_Txt_RandomName1,
            m_Txt_RandomName2,
            m_Txt_RandomName3,
            m_Txt_RandomName4,
            m_Txt_RandomName5,
            m_Txt_RandomName6
        };
        var randomValues = new System.Collections.Generic.List<TMPro.TextMeshProUGUI>()
        {
            m_Txt_RandomAttr1,
            m_Txt_RandomAttr2,
            m_Txt_RandomAttr3,
            m_Txt_RandomAttr4,
            m_Txt_RandomAttr5,
            m_Txt_RandomAttr6
        };
        // All six rows are visited. With two random attributes, rows 1 and 2 are shown and filled
        // while rows 3 to 6 are hidden and keep their old text; any attributes past the sixth are
        // not shown.
        for (int i = 0; i < randomObjs.Count; i++)
        {
            randomObjs[i].SetActive(i < randomAttrs.Count);
            if (i < randomAttrs.Count)
            {
                randomNames[i].text = randomAttrs[i].AttrName;
                randomValues[i].text = randomAttrs[i].AttrValue.ToString();
            }
        }
    }
}
