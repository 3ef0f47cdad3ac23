/*
 * Shows one reward tier: a level caption and a row of reward icons cloned from a hidden template
 * icon. The blind-box overload flattens the rewards of every pool entry of the tier into one list.
 * It passes that list to the Award_s overload, which grows the icon pool, fills the first icons in
 * order and hides the rest.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// One tier of a draw pool's award list (blind box, crystal house, new year exchange): the tier's
/// level and one icon for each reward of the tier, cloned from the first icon.
/// </summary>
public class Com_BlindboxAllAwardTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/com_blindboxallawardtemplate.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Level;
    public Transform m_Obj_Awards;
    public Com_PetAndItem m_Com_PetAndItem;

    private List<Com_PetAndItem> m_Items = new List<Com_PetAndItem>();

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) InitGeneralObjects(c);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Level = objs[0] as TextMeshProUGUI;
        m_Obj_Awards = (objs[1] as GameObject).transform;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[2] as ExportUI);
        // The template is hidden so it never shows as an award itself; clones are activated when
        // used.
        m_Com_PetAndItem.collector.gameObject.SetActive(false);
    }

    public void ClearGeneralObjects()
    {
        foreach (var item in m_Items)
        {
            item.ClearGeneralObjects();
        }
        m_Items.Clear();
        collector = null;
        m_Txt_Level = null;
        m_Obj_Awards = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
    }

    /// <summary>A blind box tier: the rewards of every pool entry of that level.</summary>
    public void SetData(KeyValuePair<int, List<cfg.Active.BlindBoxPoolConfig>> tier)
    {
        // Rewards keep pool entry order: entries with 2 and 3 rewards give 5 icons, the first 2
        // from the first entry.
        var awards = new List<cfg.Award_s>();
        foreach (var config in tier.Value)
        {
            awards.AddRange(config.Reward);
        }
        SetData(new KeyValuePair<int, List<cfg.Award_s>>(tier.Key, awards));
    }

    public void SetData(KeyValuePair<int, List<cfg.Award_s>> tier)
    {
        // The caption is the tier key followed by the tier-reward suffix, so key 3 gives "3档奖励".
        m_Txt_Level.text = $"{tier.Key}档奖励";
        for (int i = 0; i < tier.Value.Count; i++)
        {
            if (m_Items.Count <= i)
            {
                var item = new Com_PetAndItem();
                item.InitGeneralObjects(Object.Instantiate(m_Com_PetAndItem.collector.gameObject, m_Obj_Awards));
                m_Items.Add(item);
            }
            m_Items[i].collector.gameObject.SetActive(true);
            m_Items[i].SetData(tier.Value[i]);
        }
        // Icons past the list stay pooled but hidden, and an empty list hides them all.
        for (int i = tier.Value.Count; i < m_Items.Count; i++)
        {
            m_Items[i].collector.gameObject.SetActive(false);
        }
    }
}
