/*
 * Lists the selected character's magic entries as rows and, when a learned one is picked, asks
 * SkillManager to show its tip. OnShow fixes the uid, hides the template row, subscribes to the
 * SkillManager PLAYER event and draws once; each event redraws through Refresh. Rows are cloned
 * from the template on demand, kept in m_Rows and reused, surplus rows are hidden, and OnDestroy
 * clears every row's references.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The selected character's skill slots: each learned skill (useFlag 1) with its level, empty slots shown empty; clicking a learned one shows its tip.
/// </summary>
public class SkillLearnPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/skillpanel/skilllearnpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_List;
    public Com_LearnSkillList m_Com_LearnSkillList;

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
        m_Btn_Close = objs[1] as CustomButton;
        m_Obj_List = objs[2] as GameObject;
        // The row from reference 3 serves only as a template: OnShow hides it and Refresh clones
        // it for every real row.
        m_Com_LearnSkillList = new Com_LearnSkillList();
        m_Com_LearnSkillList.InitGeneralObjects(objs[3] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Obj_List = null;
        m_Com_LearnSkillList.ClearGeneralObjects();
        m_Com_LearnSkillList = null;
    }

    private string m_Uid;
    private readonly List<Com_LearnSkillList> m_Rows = new List<Com_LearnSkillList>();

    public SkillLearnPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
    }

    protected override void OnShow()
    {
        // The uid is read once per showing, so a later change of selected character shows only
        // after the panel is shown again.
        m_Uid = PlayerDataHolder.SelectPlayerUid;
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Com_LearnSkillList.collector.gameObject.SetActive(false);
        TrustEventHandle(Manager<SkillManager>.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == SKILL_EVENT_TYPE.PLAYER) Refresh();
        }));
        Refresh();
    }

    protected override void OnDestroy()
    {
        foreach (var row in m_Rows) row.ClearGeneralObjects();
        m_Rows.Clear();
    }

    private void Refresh()
    {
        // The dictionary's values are copied into a list so rows match by position; row order
        // follows the dictionary's enumeration order.
        var magics = new List<MagicData>(PlayerDataHolder.GetMagicDatasFromUid(m_Uid).Values);
        for (int i = 0; i < magics.Count; i++)
        {
            if (i >= m_Rows.Count)
            {
                var com = new Com_LearnSkillList();
                com.InitGeneralObjects(GameObject.Instantiate(m_Com_LearnSkillList.collector.gameObject, m_Obj_List.transform));
                m_Rows.Add(com);
            }
            var row = m_Rows[i];
            var magic = magics[i];
            row.collector.gameObject.SetActive(true);
            row.SetData(magic);
            // Old listeners are removed so a reused row does not also fire for the magic it showed
            // before.
            row.toggle.onValueChanged.RemoveAllListeners();
            row.toggle.onValueChanged.AddListener(ison =>
            {
                // Only a selected row whose magic has useFlag 1 opens a tip; empty slots react to
                // nothing.
                if (ison && magic.useFlag == 1) Manager<SkillManager>.Instance.ShowSkill(magic, Vector2.zero);
            });
        }
        for (int i = magics.Count; i < m_Rows.Count; i++) m_Rows[i].collector.gameObject.SetActive(false);
    }
}
