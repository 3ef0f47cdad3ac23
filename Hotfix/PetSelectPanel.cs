/*
 * Shows up to five pets of one player, each on a toggle. The pets come from the player's slots,
 * are filtered and are sorted by level when asked. m_Values and m_Enabled run parallel to the
 * shown toggles. Each toggle's callback stores its position in m_Selected, and Confirm reads that
 * position back. Open(PetSelectStruct) has to come first, since OnShow and Refresh read m_Data.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The pet picker: shows the pets of one player (all of them, or the ones PetSelectStruct.showPetTogs
/// names), lets one be chosen and hands it to the callback: the pet's Index for EPetSelectType.INDEX,
/// its slot in the pet list for NORMAL. Pets marked not selected, or not of the required pet id,
/// are shown but cannot be chosen.
/// </summary>
public class PetSelectPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petselectpanel.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_Close;
    public Com_PetListTog[] m_PetTogs;
    public TextMeshProUGUI m_Txt_Need;
    public CustomButton m_Btn_Confirm;

    PetSelectStruct m_Data;
    // What each shown entry hands to the callback, and whether it may be chosen.
    readonly List<int> m_Values = new List<int>();
    readonly List<bool> m_Enabled = new List<bool>();
    int m_Selected = -1;

    public PetSelectPanel() : base(EUILayer.Tips, EUIRepelType.None, EUIRepelType.None)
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
        var data = collector.ReferenceMap;
        m_Txt_Title = data[0] as TextMeshProUGUI;
        m_Btn_Close = data[1] as CustomButton;
        // There are always five toggles at references 2-6, so the title is at 0, close at 1, the
        // need text at 7 and confirm at 8.
        m_PetTogs = new Com_PetListTog[5];
        for (int i = 0; i < m_PetTogs.Length; i++)
        {
            m_PetTogs[i] = new Com_PetListTog();
            m_PetTogs[i].InitGeneralObjects(data[2 + i] as ExportUI);
        }
        m_Txt_Need = data[7] as TextMeshProUGUI;
        m_Btn_Confirm = data[8] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_Btn_Close = null;
        for (int i = 0; i < m_PetTogs.Length; i++)
        {
            m_PetTogs[i].ClearGeneralObjects();
        }
        m_PetTogs = null;
        m_Txt_Need = null;
        m_Btn_Confirm = null;
    }

    public void Open(PetSelectStruct data)
    {
        m_Data = data;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
        m_Txt_Need.text = m_Data.needStr ?? "";
        Refresh();
    }

    void Refresh()
    {
        // The selection and both lists are cleared so that their positions line up with the
        // toggles set below.
        m_Selected = -1;
        m_Values.Clear();
        m_Enabled.Clear();
        var pets = PlayerDataHolder.GetPetDatasFromUid(m_Data.uid);
        var shown = new List<KeyValuePair<int, PetData>>();
        for (int i = 0; i < pets.Count; i++)
        {
            PetData pet = pets[i];
            // Empty slots (useFlag 0) and slots without data are never shown.
            if (pet == null || pet.useFlag == 0 || pet.data == null)
                continue;
            // A needpetid below 0 allows any pet. Otherwise only pets whose template Id matches
            // can be chosen, though the others still appear.
            bool enabled = m_Data.needpetid < 0 || pet.data.Id == m_Data.needpetid;
            if (m_Data.showPetTogs != null)
            {
                // Entries are matched by the pet's Index, not by list position. Pets missing from
                // showPetTogs are hidden, and those with IsSelected false are shown but disabled.
                SelectPetData offered = m_Data.showPetTogs.Find(s => s.Index == pet.data.Index);
                if (offered == null)
                    continue;
                enabled &= offered.IsSelected;
            }
            // Key keeps the slot position so that NORMAL can still hand it back after sorting.
            shown.Add(new KeyValuePair<int, PetData>(i, pet));
            m_Enabled.Add(enabled);
        }
        if (m_Data.sortByLevel)
        {
            // An index order is sorted instead of the pairs, so m_Enabled can be reordered the
            // same way. For example, levels 10, 30, 20 give the order 1, 2, 0. OrderByDescending
            // is stable, so pets of equal level keep their slot order.
            var order = Enumerable.Range(0, shown.Count).OrderByDescending(k => shown[k].Value.data.Level).ToList();
            shown = order.Select(k => shown[k]).ToList();
            var enabledSorted = order.Select(k => m_Enabled[k]).ToList();
            m_Enabled.Clear();
            m_Enabled.AddRange(enabledSorted);
        }
        for (int i = 0; i < m_PetTogs.Length; i++)
        {
            // Entries past the fifth are dropped, and toggles without an entry get null data.
            if (i >= shown.Count)
            {
                m_PetTogs[i].SetData((PetData)null, null);
                continue;
            }
            var entry = shown[i];
            m_Values.Add(m_Data.type == EPetSelectType.INDEX ? entry.Value.data.Index : entry.Key);
            // pos copies i so that each callback keeps its own toggle's position.
            int pos = i;
            m_PetTogs[i].SetData(entry.Value, (obj, ison) =>
            {
                if (ison)
                    m_Selected = pos;
            });
            if (m_PetTogs[i].Toggle != null)
            {
                // Every toggle starts off, so a selection from an earlier Refresh does not carry
                // over.
                m_PetTogs[i].Toggle.isOn = false;
                m_PetTogs[i].Toggle.interactable = m_Enabled[i];
            }
        }
    }

    /// <summary>Hands the chosen pet to the callback and closes; with none chosen, or one that may not be chosen, nothing happens.</summary>
    public void OnClickConfirm()
    {
        // m_Values only holds the shown toggles, so a position inside it is also valid for
        // m_Enabled.
        if (m_Selected < 0 || m_Selected >= m_Values.Count || !m_Enabled[m_Selected])
            return;
        // The callback and value are read before Close, so nothing read afterwards depends on
        // m_Data, which OnDestroy sets to null.
        var callback = m_Data.callback;
        int value = m_Values[m_Selected];
        Close();
        callback?.Invoke(value);
    }

    protected override void OnDestroy()
    {
        m_Btn_Close.onClick.RemoveAllListeners();
        m_Btn_Confirm.onClick.RemoveAllListeners();
        m_Data = null;
    }
}
