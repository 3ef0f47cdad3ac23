/*
 * Shows the tip for one SkillData, laid out with the anchors, pivot and anchored position carried
 * in that data, so the caller decides where it appears. Open stores the data and, when the panel
 * is already open, redraws it in place with Refresh instead of reopening. Otherwise the base Open
 * leads to OnShow, which wires the background click and draws. m_Com_Skill supplies only the icon;
 * its level and name are cleared.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tip of one skill (SkillManager.ShowSkill): icon, name, level, mana cost and description, placed by the data's anchors, pivot and position; a click anywhere closes it.
/// </summary>
public class SkillPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/skillpanel/skillpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public RectTransform m_Rect_Main;
    public Com_Skill m_Com_Skill;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Level;
    public TextMeshProUGUI m_Txt_Mp;
    public TextMeshProUGUI m_Txt_Memo;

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
        m_Rect_Main = objs[1] as RectTransform;
        m_Com_Skill = new Com_Skill();
        m_Com_Skill.InitGeneralObjects(objs[2] as ExportUI);
        m_Txt_Name = objs[3] as TextMeshProUGUI;
        m_Txt_Level = objs[4] as TextMeshProUGUI;
        m_Txt_Mp = objs[5] as TextMeshProUGUI;
        m_Txt_Memo = objs[6] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Rect_Main = null;
        m_Com_Skill.ClearGeneralObjects();
        m_Com_Skill = null;
        m_Txt_Name = null;
        m_Txt_Level = null;
        m_Txt_Mp = null;
        m_Txt_Memo = null;
    }

    private SkillData m_Data;

    public SkillPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(SkillData data)
    {
        m_Data = data;
        // base.Open is not called again on an open panel; the new data replaces the shown data, so
        // picking another skill moves the same tip.
        if (eUIState == EUIState.Open)
        {
            Refresh();
            return;
        }
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        Refresh();
    }

    protected override void OnDestroy()
    {
    }

    private void Refresh()
    {
        m_Rect_Main.anchorMin = m_Data.anchorMin;
        m_Rect_Main.anchorMax = m_Data.anchorMax;
        m_Rect_Main.pivot = m_Data.Pivot;
        m_Rect_Main.anchoredPosition = m_Data.anchoredPosition;
        m_Com_Skill.SetSkillIcon(m_Data.icon);
        // The embedded skill widget's level and name are blanked because this panel shows them in
        // its own fields.
        m_Com_Skill.SetLevel(0);
        m_Com_Skill.m_Txt_Name.text = "";
        m_Txt_Name.text = m_Data.name;
        m_Txt_Level.text = "Lv." + m_Data.level;
        // A cost of zero or less leaves the cost line empty rather than showing 0.
        m_Txt_Mp.text = m_Data.mp > 0 ? "消耗魔力:" + m_Data.mp : "";
        m_Txt_Memo.text = m_Data.memo;
    }
}
