/*
 * Keeps the team page in step with the party data in PlayerDataHolder. A static change event marks
 * the page dirty and, when the tab is on, shows or hides it at once; the owner's per-frame
 * OnUpdate then does the redraw. SetData must hand over the tab toggle first, since without it
 * neither the visibility change nor the redraw happens. Member rows are cloned from a hidden
 * template and kept for reuse.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The team page of the mission sidebar (MissionSidebarPanel): how many of the five party slots
/// are in use and a row (Com_TeamItem) for each member. While the team tab is on it shows itself
/// once a party stands (as Com_CreateTeam hides), and redraws on the next frame after the party
/// changes.
/// </summary>
public class Com_Team : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_team.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Count;
    public Com_TeamItem m_Com_TeamItem;

    private Toggle m_Tog_Team;
    private bool m_Dirty;
    private readonly List<Com_TeamItem> m_Items = new List<Com_TeamItem>();

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Count = objs[0] as TextMeshProUGUI;
        m_Com_TeamItem = new Com_TeamItem();
        m_Com_TeamItem.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_TeamItem.collector.gameObject.SetActive(false);
        // The handler sits on a static event, so ClearGeneralObjects must remove it, or the event
        // keeps calling into a cleared page.
        PlayerDataHolder.OnPartyInfoChanged += OnPartyInfoChanged;
    }

    public void ClearGeneralObjects()
    {
        PlayerDataHolder.OnPartyInfoChanged -= OnPartyInfoChanged;
        foreach (var item in m_Items)
            item.ClearGeneralObjects();
        m_Items.Clear();
        m_Com_TeamItem.ClearGeneralObjects();
        m_Com_TeamItem = null;
        collector = null;
        m_Txt_Count = null;
        m_Tog_Team = null;
    }

    public void SetData(Toggle tog)
    {
        m_Tog_Team = tog;
    }

    private void OnPartyInfoChanged()
    {
        m_Dirty = true;
        if (m_Tog_Team != null && m_Tog_Team.isOn)
        {
            // A party counts as standing when slot 0 of teamData is present and in use.
            var exist = PlayerDataHolder.teamData != null && PlayerDataHolder.teamData[0] != null &&
                        PlayerDataHolder.teamData[0].UseFlag != 0;
            collector.gameObject.SetActive(exist);
        }
    }

    public void OnUpdate()
    {
        // While the tab is off, the dirty flag stays set, so the redraw happens on the first
        // update after the tab turns on.
        if (m_Dirty && m_Tog_Team != null && m_Tog_Team.isOn)
        {
            m_Dirty = false;
            RefreshUi();
        }
    }

    public void RefreshUi()
    {
        // Example: slots that are used, empty, used, unused and used give count 3. Rows 0 to 2 are
        // shown, any older rows are hidden, and the text reads 3/5. A row is cloned under the
        // template's parent only when count reaches the number of rows made so far.
        int count = 0;
        if (PlayerDataHolder.teamData != null)
        {
            foreach (var info in PlayerDataHolder.teamData)
            {
                if (info != null && info.UseFlag != 0)
                {
                    if (count == m_Items.Count)
                    {
                        var item = new Com_TeamItem();
                        item.InitGeneralObjects(Object.Instantiate(m_Com_TeamItem.collector.gameObject, m_Com_TeamItem.collector.transform.parent));
                        m_Items.Add(item);
                    }
                    // A slot with no player shows an empty Proto_PlayerInfo instead of failing.
                    m_Items[count].SetFamilyBattleData(info.Player ?? new Proto_PlayerInfo());
                    m_Items[count].collector.gameObject.SetActive(true);
                    count++;
                }
            }
        }
        for (int i = count; i < m_Items.Count; i++)
            m_Items[i].collector.gameObject.SetActive(false);
        m_Txt_Count.text = count + "/5";
    }
}
