/*
 * Drives one adjustable row of an auto-skill setting that is bound to a Proto_AutoSkillInfo
 * record. The type passed in selects the mode: 0 edits the skill level, 1 the priority, and any
 * other value the skill's use condition. SetPlayerData or SetPetData works out the slider range,
 * the scale and the label, then seeds the slider while changeValue is false. After that, the minus
 * button, the plus button and direct slider drags all end in OnChangeValue, which redraws the
 * label, writes the scaled step into the record and sets needSendData on BattleAutoSkillManager.
 * InitGeneralObjects must run before any Set call, because it fetches the widgets and hooks the
 * listeners.
 */
using cfg;
using DG.Tweening;
using Hotfix_UI;
using System;
public class Com_AutoSkillCondition : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_autoskillcondition.prefab";
	/// <summary>
	/// 优先级文字显示
	/// </summary>
	private string[] priority = new string[] { "最高", "高", "中", "低", "最低" };
	public ReferenceCollector collector;
	public TMPro.TextMeshProUGUI m_Txt_Desc;
	public UnityEngine.GameObject m_Obj_Operate;
	public CustomButton m_Btn_Cut;
	public CustomButton m_Btn_Add;
	public UnityEngine.UI.Slider m_Sld_Change;
	private int m_Type;
	private int m_MaxValue;
	private int m_MinValue;
	private Proto_AutoSkillInfo m_AutoData;
	private string condition;
	/// <summary>
	/// scaleValue turns a slider step into the number that is stored and shown; for example, step 7
	/// at scale 5 gives 35.
	/// </summary>
	private int scaleValue;
	/// <summary>
	/// changeValue is cleared while the code sets the slider itself, because setting minValue,
	/// maxValue or value can raise onValueChanged; OnChangeValue then returns early, so setup never
	/// writes into the record or flags a send.
	/// </summary>
	private bool changeValue;
	private void OnInit()
	{
		m_Btn_Cut.onClick.AddListener(OnClickCut);
		m_Btn_Add.onClick.AddListener(OnClickAdd);
		m_Sld_Change.onValueChanged.AddListener(OnChangeValue);
	}
	private void OnClear()
	{
	}
	public string GetResPath()
	{
		return RESPATH;
	}
	public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			this.InitGeneralObjects(collector);
		}
	}
	/// <summary>
	/// Widgets are taken by position, so the prefab's reference order must stay text, operate root,
	/// minus button, plus button, slider; a slot of another type makes the as cast yield null.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] objs = collector.ReferenceMap;
		m_Txt_Desc = objs[0] as TMPro.TextMeshProUGUI;
		m_Obj_Operate = objs[1] as UnityEngine.GameObject;
		m_Btn_Cut = objs[2] as CustomButton;
		m_Btn_Add = objs[3] as CustomButton;
		m_Sld_Change = objs[4] as UnityEngine.UI.Slider;
		OnInit();
	}
	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Txt_Desc = null;
		m_Obj_Operate = null;
		m_Btn_Cut = null;
		m_Btn_Add = null;
		m_Sld_Change = null;
	}
	public void SetPlayerData(Proto_AutoSkillInfo autoData, MagicData magic, int type)
	{
		m_Type = type;
		m_MaxValue = 0;
		m_AutoData = autoData;
		if (type == 0)
		{
			// 设置等级范围
			m_MinValue = 1;
			// Keeps the level of the last tech before the first entry that is null or lacks Use or
			// Flg. For example, levels 1, 2, 3 where the third lacks Flg give a maximum of 2; a
			// failing first entry leaves 0, which hides the controls and forces UseLevel to 0.
			for (int i = 0; i < magic.techs.Length; i++)
			{
				Proto_TechData tech = magic.techs[i];
				if (tech == null || !tech.Use || !tech.Flg)
				{
					break;
				}
				m_MaxValue = tech.Level;
			}
			scaleValue = 1;
			m_Obj_Operate.SetActive(m_MaxValue > 0);
			if (m_MaxValue == 0)
			{
				autoData.UseLevel = 0;
				m_Txt_Desc.text = "技能等级：<color=#447A83>无法使用</color>";
			}
			else
			{
				// A stored UseLevel of 0 is shown and selected as the highest usable level.
				int skillLevel = autoData.UseLevel == 0 ? m_MaxValue : autoData.UseLevel;
				m_Txt_Desc.text = string.Format("技能等级：<color=#447A83>{0}</color>", skillLevel);
				changeValue = false;
				m_Sld_Change.maxValue = m_MaxValue;
				m_Sld_Change.minValue = m_MinValue;
				m_Sld_Change.value = skillLevel;
				changeValue = true;
			}
		}
		else if (m_Type == 1)
		{
			m_MinValue = 0;
			m_MaxValue = priority.Length - 1;
			scaleValue = 1;
			// Priority indexes the five labels directly, so it must lie in 0..4, which is the same
			// range the slider gets.
			m_Txt_Desc.text = "优先级：<color=#447A83>" + priority[autoData.Priority] + "</color>";
			changeValue = false;
			m_Sld_Change.maxValue = m_MaxValue;
			m_Sld_Change.minValue = m_MinValue;
			m_Sld_Change.value = autoData.Priority;
			changeValue = true;
		}
		else
		{
			SetCondition(magic.skillId);
		}
	}

	private void OnClickCut()
	{
		// The float is truncated and moved one step, but only inside the range; the assignment
		// raises onValueChanged, and that handler records the change.
		int value = (int)m_Sld_Change.value;
		if (value > m_MinValue)
		{
			m_Sld_Change.value = value - 1;
		}
	}
	private void OnClickAdd()
	{
		int value = (int)m_Sld_Change.value;
		if (value < m_MaxValue)
		{
			m_Sld_Change.value = value + 1;
		}
	}
	private void OnChangeValue(float value)
	{
		if (!changeValue)
		{
			return;
		}
		int intValue = (int)value;
		if (m_Type == 0)
		{
			m_Txt_Desc.text = string.Format("技能等级：<color=#447A83>{0}</color>", intValue * scaleValue);
		}
		else if (m_Type == 1)
		{
			m_Txt_Desc.text = "优先级：<color=#447A83>" + priority[intValue] + "</color>";
		}
		else
		{
			m_Txt_Desc.text = string.Format(condition, intValue * scaleValue);
		}
		ChangeRecordData(intValue);
	}
	/// <summary>
	/// Level and condition modes store step times scaleValue, while priority stores the raw step;
	/// every user change marks the data for sending.
	/// </summary>
	private void ChangeRecordData(int value)
	{
		if (m_Type == 0)
		{
			m_AutoData.UseLevel = value * scaleValue;
		}
		else if (m_Type == 1)
		{
			m_AutoData.Priority = value;
		}
		else
		{
			m_AutoData.UseCondition1 = value * scaleValue;
		}
		Manager<BattleAutoSkillManager>.Instance.needSendData = true;
	}

	private void SetCondition(int skillId)
	{
		bool showOperate = true;
		int type = Manager<ConfigManager>.Instance.GetTbSkillConfig().Get(skillId).AutoSkillType;
		// Percentage types use 20 steps of 5, covering 5 to 100 percent, and types 2 and 3 count 1
		// to 8. Types 11 to 13 and any unlisted type are fixed texts with the controls hidden and
		// a 1..1 range.
		switch (type)
		{
			case 2:
			case 3:
				m_MinValue = 1;
				m_MaxValue = 8;
				scaleValue = 1;
				condition = "敌人数量大于：<color=#447A83>{0}个</color>";
				break;
			case 4:
				scaleValue = 5;
				m_MinValue = 1;
				m_MaxValue = 20;
				condition = "敌人剩余魔力大于：<color=#447A83>{0}%</color>";
				break;
			case 5:
				scaleValue = 5;
				m_MinValue = 1;
				m_MaxValue = 20;
				condition = "自身血量低于：<color=#447A83>{0}%</color>";
				break;
			case 6:
			case 7:
				scaleValue = 5;
				m_MinValue = 1;
				m_MaxValue = 20;
				condition = "队友平均血量低于：<color=#447A83>{0}%</color>";
				break;
			case 8:
			case 9:
			case 10:
			case 14:
				scaleValue = 5;
				m_MinValue = 1;
				m_MaxValue = 20;
				condition = "友方血量低于：<color=#447A83>{0}%</color>";
				break;
			// These texts have no {0}, so string.Format returns them unchanged and ignores the
			// value.
			case 11:
				showOperate = false;
				scaleValue = 1;
				m_MinValue = 1;
				m_MaxValue = 1;
				condition = "不存在当前技能效果";
				break;
			case 12:
				showOperate = false;
				scaleValue = 1;
				m_MinValue = 1;
				m_MaxValue = 1;
				condition = "友方存在异常状态";
				break;
			case 13:
				showOperate = false;
				scaleValue = 1;
				m_MinValue = 1;
				m_MaxValue = 1;
				condition = "友方有倒地或昏迷";
				break;
			default:// 没有条件
				showOperate = false;
				scaleValue = 1;
				m_MinValue = 1;
				m_MaxValue = 1;
				condition = "无条件";
				break;
		}
		m_Obj_Operate.SetActive(showOperate);
		changeValue = false;
		m_Sld_Change.maxValue = m_MaxValue;
		m_Sld_Change.minValue = m_MinValue;
		// A stored 0 selects the top step; otherwise integer division maps the value back to a
		// step. For example, 50 at scale 5 gives step 10, and 37 gives step 7, which is then shown
		// as 35.
		int value = m_AutoData.UseCondition1 == 0 ? m_MaxValue : m_AutoData.UseCondition1 / scaleValue;
		m_Txt_Desc.text = string.Format(condition, value * scaleValue);
		m_Sld_Change.value = value;
		changeValue = true;
	}

	/// <summary>
	/// Unlike SetPlayerData, level mode here only shows the stored UseLevel, hides the controls and
	/// leaves the slider and its range alone; condition mode takes the skill id from the tech.
	/// </summary>
	public void SetPetData(Proto_AutoSkillInfo autoData, Proto_TechData tech, int type)
	{
		m_Type = type;
		m_MaxValue = 0;
		m_AutoData = autoData;
		if (type == 0)
		{
			m_Txt_Desc.text = string.Format("技能等级：<color=#447A83>{0}</color>", autoData.UseLevel);
			m_Obj_Operate.SetActive(false);
		}
		else if (m_Type == 1)
		{
			m_MinValue = 0;
			m_MaxValue = priority.Length - 1;
			scaleValue = 1;
			m_Txt_Desc.text = "优先级：<color=#447A83>" + priority[autoData.Priority] + "</color>";
			changeValue = false;
			m_Sld_Change.maxValue = m_MaxValue;
			m_Sld_Change.minValue = m_MinValue;
			m_Sld_Change.value = autoData.Priority;
			changeValue = true;
		}
		else
		{
			SetCondition(tech.SkillId);
		}
	}
}
