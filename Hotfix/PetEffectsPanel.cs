/*
 * Builds one row per crest of the pet passed to Open by cloning a hidden template row, then
 * selects the first row. Open stores the uid and pet before base Open so that OnShow can read
 * them. Select records the picked index, marks the matching row, fills the attribute text and
 * shows the use button for owned crests. OnClickUse sends the request for the recorded index.
 * Cloned rows are kept in m_Items and released only in ClearGeneralObjects.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// A pet's crest effects (PetMainPanel's effect button): one entry per PetData.MaxCrest (owned ones
/// in their colour, the one in use marked), the picked effect's attribute, and a use button that
/// asks for it (PetManager.SendUsePetEffect); only an owned effect shows it.
/// </summary>
public class PetEffectsPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/peteffectspanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public RectTransform m_Tran_List;
    public Com_PetEffectsLeftPage m_Com_PetEffectsLeftPage;
    public TextMeshProUGUI m_Txt_Attr;
    public CustomButton m_Btn_Use;

    string m_Uid;
    PetData m_PetData;
    /// <summary>
    /// The pet's own MaxCrest list; row i and index i in Select both refer to its element i.
    /// </summary>
    List<MaxCrestStruct> m_Crests;
    /// <summary>
    /// Wrappers for the cloned rows, in crest order; cleared only by ClearGeneralObjects.
    /// </summary>
    readonly List<Com_PetEffectsLeftPage> m_Items = new List<Com_PetEffectsLeftPage>();
    /// <summary>
    /// -1 means nothing is picked; OnClickUse then does nothing.
    /// </summary>
    int m_Select = -1;

    public PetEffectsPanel() : base(EUILayer.Tips, EUIRepelType.None, EUIRepelType.None)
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
        // Map layout: 0 close button, 1 list parent, 2 template row, 3 attribute text, 4 use
        // button.
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Tran_List = objs[1] as RectTransform;
        m_Com_PetEffectsLeftPage = new Com_PetEffectsLeftPage();
        m_Com_PetEffectsLeftPage.InitGeneralObjects(objs[2] as ExportUI);
        m_Txt_Attr = objs[3] as TextMeshProUGUI;
        m_Btn_Use = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        foreach (var item in m_Items)
            item.ClearGeneralObjects();
        m_Items.Clear();
        m_Com_PetEffectsLeftPage.ClearGeneralObjects();
        collector = null;
        m_Btn_Close = null;
        m_Tran_List = null;
        m_Com_PetEffectsLeftPage = null;
        m_Txt_Attr = null;
        m_Btn_Use = null;
    }

    public void Open(string uid, PetData pet)
    {
        m_Uid = uid;
        m_PetData = pet;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Use.onClick.AddListener(OnClickUse);
        // The template row stays hidden; one clone per effect is shown.
        m_Com_PetEffectsLeftPage.collector.gameObject.SetActive(false);
        m_Crests = m_PetData.MaxCrest;
        for (int i = 0; i < m_Crests.Count; i++)
        {
            // Clones are parented under m_Tran_List in the same order as m_Crests.
            GameObject clone = GameObject.Instantiate(m_Com_PetEffectsLeftPage.collector.gameObject, m_Tran_List);
            clone.SetActive(true);
            var item = new Com_PetEffectsLeftPage();
            item.InitGeneralObjects(clone);
            item.SetData(i, m_Crests[i], Select);
            // Marks as in use the crest whose config Id equals the pet's MaxCrestUseId.
            item.SetUse(m_Crests[i].config.Id == m_PetData.data.MaxCrestUseId);
            clone.GetComponent<CustomButton>().onClick.AddListener(item.OnClickBtnCallback);
            m_Items.Add(item);
        }
        Select(m_Crests.Count > 0 ? 0 : -1);
    }

    void Select(int index)
    {
        m_Select = index;
        for (int i = 0; i < m_Items.Count; i++)
            m_Items[i].SetSelect(i == index);
        // Shows the attribute name followed by +Vattr for the picked crest; -1 clears the text.
        m_Txt_Attr.text = index < 0 ? "" : $"{Manager<PlayerManager>.Instance.GetAttrName(m_Crests[index].config.Nattr)} +{m_Crests[index].config.Vattr}";
        m_Btn_Use.gameObject.SetActive(index >= 0 && m_Crests[index].isHave);
    }

    /// <summary>Asks to use the picked effect (the button shows only for an owned one).</summary>
    void OnClickUse()
    {
        // Checks for no pick and for an unowned crest even though the button is hidden in both
        // cases.
        if (m_Select < 0 || !m_Crests[m_Select].isHave)
            return;
        // Only the request is sent; the in-use mark on the rows is not changed here.
        Manager<PetManager>.Instance.SendUsePetEffect(m_Uid, "使用纹章", m_PetData.data.Index, m_Crests[m_Select].config.Id);
    }

    protected override void OnDestroy()
    {
        m_Btn_Close.onClick.RemoveAllListeners();
        m_Btn_Use.onClick.RemoveAllListeners();
        m_Crests = null;
        m_PetData = null;
        m_Select = -1;
    }
}
