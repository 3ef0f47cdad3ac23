/*
 * Shows one slot in an auto-skill list, either as an empty placeholder with an add button or as a
 * filled entry with a skill icon and condition rows. The Set methods pick the mode and hand the
 * same Proto_AutoSkillInfo to the level and condition rows, which edit it in place. Clicks on the
 * add button or on the skill icon report the slot through the callback given to SetCallback, as
 * the pair of current type and index.
 */
using Hotfix_UI;
using System;
public class Com_AutoSkillSetItem : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_autoskillsetitem.prefab";
	public ReferenceCollector collector;
	public UnityEngine.GameObject m_Obj_NotEmpty;
	public Com_Skill m_Com_Skill;
	public Com_AutoSkillCondition m_Com_Level;
	public Com_AutoSkillCondition m_Com_Priority;
	public Com_AutoSkillCondition m_Com_Condition;
	public UnityEngine.GameObject m_Obj_Empty;
	public CustomButton m_Btn_AddSkill;

	/// <summary>
	/// m_Callback receives (m_Type, m_Index); m_Type is 0 for player entries, 1 for pet entries, or
	/// whatever SetEmpty was given.
	/// </summary>
	private Action<int, int> m_Callback;
	private int m_Type;
	private int m_Index;

	private void OnInit()
	{
		m_Btn_AddSkill.onClick.AddListener(OnClickAddSkill);
	}
	private void OnClear()
	{
        m_Callback = null;
    }
    public string GetResPath() { return RESPATH; }
	public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			this.InitGeneralObjects(collector);
		}
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] objs = collector.ReferenceMap;

		// Reference order is: filled root, skill, level row, priority row, condition row, empty
		// root, add button; the middle four slots are nested exporters, and each one drives a new
		// child component.
		m_Obj_NotEmpty = objs[0] as UnityEngine.GameObject;
		m_Com_Skill = new Com_Skill();
		m_Com_Skill.InitGeneralObjects(objs[1] as ExportUI);
		m_Com_Level = new Com_AutoSkillCondition();
		m_Com_Level.InitGeneralObjects(objs[2] as ExportUI);
		m_Com_Priority = new Com_AutoSkillCondition();
		m_Com_Priority.InitGeneralObjects(objs[3] as ExportUI);
		m_Com_Condition = new Com_AutoSkillCondition();
		m_Com_Condition.InitGeneralObjects(objs[4] as ExportUI);
		m_Obj_Empty = objs[5] as UnityEngine.GameObject;
		m_Btn_AddSkill = objs[6] as CustomButton;
		OnInit();
	}
	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;

		m_Obj_NotEmpty = null;
		m_Com_Skill.ClearGeneralObjects();
		m_Com_Skill = null;
		m_Com_Level.ClearGeneralObjects();
		m_Com_Level = null;
		m_Com_Priority.ClearGeneralObjects();
		m_Com_Priority = null;
		m_Com_Condition.ClearGeneralObjects();
		m_Com_Condition = null;
		m_Obj_Empty = null;
		m_Btn_AddSkill = null;
	}

	public void SetPlayerData(Proto_AutoSkillInfo autoData, MagicData magic)
	{
		m_Type = 0;
		m_Obj_Empty.SetActive(false);
		m_Obj_NotEmpty.SetActive(true);
		// The lambda reads m_Type and m_Index when clicked, not when built, so a later SetEmpty or
		// SetCallback changes what it reports; until a callback is set, the click does nothing.
		m_Com_Skill.SetMagicData(magic, null, (info) =>
		{
			m_Callback?.Invoke(m_Type, m_Index);
		});
		m_Com_Level.SetPlayerData(autoData, magic, 0);
		// Type 0 puts a row into level mode and type 2 into condition mode.
		m_Com_Condition.SetPlayerData(autoData, magic, 2);
	}
	/// <summary>
	/// 设置攻击技能
	/// </summary>
	public void ShowPlayerAttack(Proto_AutoSkillInfo autoData)
	{
		// Attack and defence entries get a tech built by BattleAutoSkillManager and go through the
		// children's pet path, so the level row is read-only while m_Type stays 0 for the
		// callback.
		Proto_TechData techData = Manager<BattleAutoSkillManager>.Instance.NewAttckData();
		m_Type = 0;
		m_Obj_Empty.SetActive(false);
		m_Obj_NotEmpty.SetActive(true);
		m_Com_Skill.SetData(techData, (info) =>
		{
			m_Callback?.Invoke(m_Type, m_Index);
		});
		m_Com_Level.SetPetData(autoData, techData, 0);
		m_Com_Condition.SetPetData(autoData, techData, 2);
	}
	/// <summary>
	/// 设置防御技能
	/// </summary>
	public void ShowPlayerDef(Proto_AutoSkillInfo autoData)
	{
		Proto_TechData techData = Manager<BattleAutoSkillManager>.Instance.NewDefenseData();
		m_Type = 0;
		m_Obj_Empty.SetActive(false);
		m_Obj_NotEmpty.SetActive(true);
		m_Com_Skill.SetData(techData, (info) =>
		{
			m_Callback?.Invoke(m_Type, m_Index);
		});
		m_Com_Level.SetPetData(autoData, techData, 0);
		m_Com_Condition.SetPetData(autoData, techData, 2);
	}
	public void SetPetData(Proto_AutoSkillInfo autoData, Proto_TechData tech)
	{
		m_Type = 1;
		m_Obj_Empty.SetActive(false);
		m_Obj_NotEmpty.SetActive(true);
		m_Com_Skill.SetData(tech, (info) =>
		{
			m_Callback?.Invoke(m_Type, m_Index);
		});
		m_Com_Level.SetPetData(autoData, tech, 0);
		m_Com_Condition.SetPetData(autoData, tech, 2);
	}

	/// <summary>
	/// Only toggles visibility; the child rows keep whatever data they last had.
	/// </summary>
	public void SetEmpty(int type)
	{
		m_Type = type;
		m_Obj_Empty.SetActive(true);
		m_Obj_NotEmpty.SetActive(false);
	}

	/// <summary>
	/// Must be called before clicks report anything; index identifies this slot to the caller.
	/// </summary>
	public void SetCallback(Action<int, int> callback, int index)
	{
		m_Callback = callback;
		m_Index = index;
	}

	private void OnClickAddSkill()
	{
		m_Callback?.Invoke(m_Type, m_Index);
	}
}
