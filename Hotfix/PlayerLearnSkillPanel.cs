using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skills a character may learn from a teacher (type "人物学习技能": the reply's skills with their price) or may forget (type "人物技能遗忘": its learned skills); Confirm sends the chosen one.
/// PetLearnSkillPanel is this list for a pet.
/// </summary>
public class PlayerLearnSkillPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/skillpanel/playerlearnskillpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_List;
    public Com_LearnSkillList m_Com_LearnSkillList;
    public CustomButton m_Btn_Confirm;

    public virtual string GetResPath()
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

    public virtual void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TextMeshProUGUI;
        m_Obj_List = objs[3] as GameObject;
        m_Com_LearnSkillList = new Com_LearnSkillList();
        m_Com_LearnSkillList.InitGeneralObjects(objs[4] as ExportUI);
        m_Btn_Confirm = objs[5] as CustomButton;
    }

    public virtual void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_List = null;
        m_Com_LearnSkillList.ClearGeneralObjects();
        m_Com_LearnSkillList = null;
        m_Btn_Confirm = null;
    }

    private Proto_SC_Skill m_Info;
    protected string m_Uid;
    private int m_Select = -1;
    private readonly List<Com_LearnSkillList> m_Rows = new List<Com_LearnSkillList>();

    /// <summary>The index each forget row sends.</summary>
    protected readonly List<int> m_Forget = new List<int>();

    /// <summary>The skill replies this list follows.</summary>
    protected virtual SKILL_EVENT_TYPE EventType => SKILL_EVENT_TYPE.PLAYER;

    /// <summary>The reply type of a learn list; any other type is a forget list.</summary>
    protected virtual string LearnType => "人物学习技能";

    /// <summary>The pet the skill is for, -1 for the character.</summary>
    protected virtual int Target => -1;

    public PlayerLearnSkillPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
    }

    /// <summary> A reply while the panel is open refreshes it with the new list. </summary>
    public void Open(Proto_SC_Skill info)
    {
        m_Info = info;
        if (eUIState == EUIState.Open)
        {
            Refresh();
            return;
        }
        base.Open();
    }

    protected override void OnShow()
    {
        m_Uid = string.IsNullOrEmpty(m_Info.KUid) ? PlayerDataHolder.SelectPlayerUid : m_Info.KUid;
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Confirm.onClick.AddListener(() => OnClickConfirm());
        m_Com_LearnSkillList.collector.gameObject.SetActive(false);
        TrustEventHandle(Manager<SkillManager>.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == EventType)
            {
                m_Info = (Proto_SC_Skill)obj;
                Refresh();
            }
        }));
        ShowChoices();
        Refresh();
    }

    /// <summary>What is chosen besides the skill: nothing for the character.</summary>
    protected virtual void ShowChoices()
    {
    }

    protected override void OnDestroy()
    {
        foreach (var row in m_Rows) row.ClearGeneralObjects();
        m_Rows.Clear();
    }

    private bool IsLearn => m_Info.Type == LearnType;

    protected Com_LearnSkillList GetRow(int i)
    {
        if (i >= m_Rows.Count)
        {
            var row = new Com_LearnSkillList();
            row.InitGeneralObjects(GameObject.Instantiate(m_Com_LearnSkillList.collector.gameObject, m_Obj_List.transform));
            int index = i;
            row.toggle.onValueChanged.AddListener(ison => { if (ison) Select(index); });
            m_Rows.Add(row);
        }
        m_Rows[i].collector.gameObject.SetActive(true);
        return m_Rows[i];
    }

    private void Select(int index)
    {
        m_Select = index;
        for (int i = 0; i < m_Rows.Count; i++) m_Rows[i].SetSelectBg(i == index);
    }

    protected void Refresh()
    {
        m_Txt_Title.text = m_Info.Type;
        m_Select = -1;
        m_Forget.Clear();
        int count = 0;
        if (IsLearn)
        {
            foreach (var skill in m_Info.Skills) GetRow(count++).SetData(skill, m_Uid);
        }
        else
        {
            count = AddForgetRows();
        }
        for (int i = count; i < m_Rows.Count; i++) m_Rows[i].collector.gameObject.SetActive(false);
    }

    /// <summary>The rows of the skills that may be forgotten, with their indexes in m_Forget; their count.</summary>
    protected virtual int AddForgetRows()
    {
        int count = 0;
        foreach (var magic in PlayerDataHolder.GetMagicDatasFromUid(m_Uid).Values)
        {
            if (magic.useFlag != 1) continue;
            m_Forget.Add(magic.index);
            GetRow(count++).SetData(magic);
        }
        return count;
    }

    /// <summary>Whether the one the skill is for is chosen.</summary>
    protected virtual bool HasTarget()
    {
        return true;
    }

    /// <summary> Learns or forgets the chosen row; with no row chosen nothing is sent. </summary>
    public bool OnClickConfirm()
    {
        if (m_Select < 0)
        {
            Manager<NotifyManager>.Instance.Tip("请选择技能");
            return false;
        }
        if (!HasTarget())
        {
            return false;
        }
        var skill = Manager<SkillManager>.Instance;
        if (IsLearn) skill.SendSkillMessage(m_Info.Type, m_Select, 0, Target);
        else skill.SendSkillMessage(m_Info.Type, m_Forget[m_Select], 0, Target);
        return true;
    }
}
