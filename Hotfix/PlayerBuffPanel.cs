/*
 * Shows one row per buff from the main player's entry in RoleManager.m_buffInfo. Rows are cloned
 * from the hidden Com_Buff template into the scroll content as needed, and spare rows are hidden.
 * Every RoleManager event, whatever its type, triggers a full Refresh. The buff whose id was
 * passed to Open is moved to the top. OnDestroy clears the row widgets and resets that id to -1
 * for the next opening.
 */
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main player's buffs in full (from the buff bar, or from the HP/MP pool tip with the pool's
/// buff id, which is listed first): icon, description and time left, as the last
/// "玩家BUFF数据" reply holds them.
/// </summary>
public class PlayerBuffPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/playersidebarpanel/playerbuffpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public ScrollRect m_URollv_Buffs;
    public Com_Buff m_Com_Buff;
    public TextMeshProUGUI m_Txt_Empty;

    private List<Com_Buff> m_Rows = new List<Com_Buff>();
    /// <summary>
    /// -1 means no buff is promoted, unless a buff really carries id -1.
    /// </summary>
    private int m_FirstId = -1;

    public PlayerBuffPanel() : base(EUILayer.Middle, EUIRepelType.None)
    {
    }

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
        m_Btn_Bg = objs[0] as CustomButton;
        m_Btn_Close = objs[1] as CustomButton;
        m_URollv_Buffs = objs[2] as ScrollRect;
        m_Com_Buff = new Com_Buff();
        m_Com_Buff.InitGeneralObjects(objs[3] as ExportUI);
        m_Txt_Empty = objs[4] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_URollv_Buffs = null;
        m_Com_Buff.ClearGeneralObjects();
        m_Com_Buff = null;
        m_Txt_Empty = null;
    }

    /// <summary>Opens with the buff of the given id at the top of the list.</summary>
    public void Open(int buffId)
    {
        m_FirstId = buffId;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        // The template row only serves as the source for clones, so it is hidden and never filled.
        m_Com_Buff.collector.gameObject.SetActive(false);
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnRoleEvent));
        Refresh();
    }

    protected override void OnDestroy()
    {
        foreach (var row in m_Rows)
        {
            row.ClearGeneralObjects();
        }
        m_Rows.Clear();
        m_FirstId = -1;
    }

    private void OnRoleEvent(ROLE_TYPE_EVENT type, object obj)
    {
        Refresh();
    }

    private void Refresh()
    {
        var buffs = new List<Proto_BuffInfo>();
        if (Manager<RoleManager>.Instance.m_buffInfo.TryGetValue(PlayerDataHolder.MainPlayerUid, out Proto_SC_PlayerBuff info))
        {
            buffs.AddRange(info.Info);
        }
        // For example, ids [7, 3, 9] with m_FirstId 9 give first = 2, and the list becomes [9, 7,
        // 3]. A first of 0 (already on top) or -1 (not found) leaves the order unchanged.
        int first = buffs.FindIndex(b => b.Id == m_FirstId);
        if (first > 0)
        {
            var buff = buffs[first];
            buffs.RemoveAt(first);
            buffs.Insert(0, buff);
        }
        // All rows are hidden first and only the first buffs.Count are shown again, so rows left
        // over from a longer earlier list disappear.
        foreach (var row in m_Rows)
        {
            row.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < buffs.Count; i++)
        {
            if (m_Rows.Count <= i)
            {
                var row = new Com_Buff();
                row.InitGeneralObjects(Object.Instantiate(m_Com_Buff.collector.gameObject, m_URollv_Buffs.content));
                m_Rows.Add(row);
            }
            var com = m_Rows[i];
            com.collector.gameObject.SetActive(true);
            com.m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/" + buffs[i].Icon + ".png");
            // Time is read as seconds, and only hours and minutes are shown. For example, 3725
            // seconds gives "01:02", and 0 gives "00:00". A Time of -1 or below leaves the time
            // text empty.
            var timespan = new System.TimeSpan(0, 0, buffs[i].Time);
            string time = buffs[i].Time > -1 ? string.Format("{0:D2}:{1:D2}", timespan.Hours, timespan.Minutes) : "";
            // When Str2 is set it comes before the time, separated by a space. When Str2 is empty,
            // only the time (possibly empty) is shown.
            com.m_Txt_Value.text = string.IsNullOrEmpty(buffs[i].Str2) ? time : buffs[i].Str2 + " " + time;
        }
        // The empty-state text is shown only when the player has no entry or the entry lists no
        // buffs.
        m_Txt_Empty.gameObject.SetActive(buffs.Count == 0);
    }
}
