/*
 * Lists the efficiency entries handed in through Open and counts each one down once per update.
 * Open copies the caller's list into m_Entries before base Open, so OnShow and UpdateStep work on
 * the panel's own copy. Each tick takes one from every running countdown, writes the entry back,
 * fires its callback on reaching zero and then redraws. Refresh reuses text rows kept in m_Texts,
 * clones the hidden template only when there are more entries than rows, and hides any extra rows.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The efficiency entries of on-hook fighting, each with its value as a percentage and the seconds it has left; an entry's callback runs when its countdown ends.
/// </summary>
public class OnHookEfficiencyPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/onhookpanel/onhookefficiencypanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public GameObject m_Obj_List;
    public TextMeshProUGUI m_Txt_Item;

    public string GetResPath()
    {
        return RESPATH;
    }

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
        m_Btn_Bg = objs[0] as Button;
        m_Obj_List = objs[1] as GameObject;
        m_Txt_Item = objs[2] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Obj_List = null;
        m_Txt_Item = null;
    }

    private readonly List<OnHookEfficiencyStruct> m_Entries = new List<OnHookEfficiencyStruct>();
    /// <summary>
    /// Row texts cloned from the template are kept across refreshes and cleared only on destroy;
    /// row i always shows entry i.
    /// </summary>
    private readonly List<TextMeshProUGUI> m_Texts = new List<TextMeshProUGUI>();

    public OnHookEfficiencyPanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(List<OnHookEfficiencyStruct> entries)
    {
        m_Entries.Clear();
        // AddRange throws on a null list, so callers must pass a list, even an empty one as
        // OnHookWindowPanel does.
        m_Entries.AddRange(entries);
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        // The template row stays hidden; only its clones are shown.
        m_Txt_Item.gameObject.SetActive(false);
        // The 1f interval sets how often UpdateStep runs; each run takes one from every countdown,
        // which Refresh shows as seconds.
        SetNeedUpdate(true, 1f);
        Refresh();
    }

    protected override void OnDestroy()
    {
        m_Texts.Clear();
    }

    protected override void UpdateStep()
    {
        for (int i = 0; i < m_Entries.Count; i++)
        {
            var entry = m_Entries[i];
            // Finished entries stay listed at 0s and never fire again.
            if (entry.countDownTime <= 0)
            {
                continue;
            }
            entry.countDownTime--;
            // Storing the entry back keeps the decrement, since a List indexer returns a copy when
            // the element type is a struct.
            m_Entries[i] = entry;
            // The callback fires only on the tick that takes a count from 1 to 0; an entry that
            // starts at 0 never fires.
            if (entry.countDownTime == 0)
            {
                entry.callback?.Invoke();
            }
        }
        Refresh();
    }

    private void Refresh()
    {
        for (int i = 0; i < m_Entries.Count; i++)
        {
            if (i >= m_Texts.Count)
            {
                m_Texts.Add(GameObject.Instantiate(m_Txt_Item.gameObject, m_Obj_List.transform).GetComponent<TextMeshProUGUI>());
            }
            var entry = m_Entries[i];
            m_Texts[i].gameObject.SetActive(true);
            // value is in hundredths of a percent: e.g. 1250 / 100f shows as +12.5%.
            m_Texts[i].text = string.Format("{0} +{1}% {2}s", entry.name, entry.value / 100f, entry.countDownTime);
        }
        // Rows past the entry count stay created but hidden so later refreshes can reuse them.
        for (int i = m_Entries.Count; i < m_Texts.Count; i++)
        {
            m_Texts[i].gameObject.SetActive(false);
        }
    }
}
