/*
 * Drives one row of a skill list, which shows one of three states: a filled skill entry, an empty
 * slot, or a lock button. InitGeneralObjects binds the row's widgets by fixed index and builds the
 * nested Com_Skill and Com_Money children. It must run before any SetData, SetEmpty or SetLock
 * call, since those dereference the bound fields. One SetData overload fills the row from a
 * Proto_SkillItem and shows its cost. The other takes MagicData, hides the cost, and falls back to
 * SetEmpty when the data is null or useFlag is not 1.
 */
using Moli;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_LearnSkillList : IUIGeneral
{
   public const string RESPATH = "assets/res/prefabs/ui/panels/skillpanel/com_learnskilllist.prefab";
    public ReferenceCollector collector;
	public Image m_Img_lightBg;
	public GameObject m_Obj_NotEmpty;
	public Com_Skill m_Com_Skill;
	public TextMeshProUGUI m_Txt_Name;
	public GameObject m_Obj_UnIcon;
	public GameObject m_Obj_Icon;
	public Com_Money m_Com_Money;
	public TextMeshProUGUI m_Txt_Position;
	public GameObject m_Obj_Empty;
	public Button m_Btn_Lock;
    public CustomToggle toggle;
	/// <summary>
	/// Runs at the end of InitGeneralObjects, after collector is assigned, so the toggle is read
	/// from the same GameObject that holds the collector.
	/// </summary>
	private void OnInit()
	{
		toggle = collector.gameObject.GetComponent<CustomToggle>();
	}

	private void OnClear()
	{
		toggle = null;
	}

	#region 模板方法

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

	/// <summary>
	/// Indices 0 to 9 must match the order of the collector's ReferenceMap. If the prefab is
	/// reordered, the `as` casts yield null instead of throwing, and slots 2 and 6 are handed to
	/// the child components as ExportUI.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Img_lightBg=objs[0] as Image;
		m_Obj_NotEmpty=objs[1] as GameObject;
		m_Com_Skill = new Com_Skill();
		m_Com_Skill.InitGeneralObjects(objs[2] as ExportUI);
		
		m_Txt_Name=objs[3] as TextMeshProUGUI;
		m_Obj_UnIcon=objs[4] as GameObject;
		m_Obj_Icon=objs[5] as GameObject;
		m_Com_Money = new Com_Money();
		m_Com_Money.InitGeneralObjects(objs[6] as ExportUI);
		
		m_Txt_Position=objs[7] as TextMeshProUGUI;
		m_Obj_Empty=objs[8] as GameObject;
		m_Btn_Lock=objs[9] as Button;
        OnInit();
	}

	/// <summary>
	/// Calls ClearGeneralObjects on Com_Skill and Com_Money before dropping them, so this needs a
	/// prior InitGeneralObjects; a second call would find those children already null.
	/// </summary>
	public void ClearGeneralObjects()
	{
        OnClear();
		collector = null;
		m_Img_lightBg=null;
		m_Obj_NotEmpty=null;
		m_Com_Skill.ClearGeneralObjects();
		m_Com_Skill = null;
		
		m_Txt_Name=null;
		m_Obj_UnIcon=null;
		m_Obj_Icon=null;
		m_Com_Money.ClearGeneralObjects();
		m_Com_Money = null;
		
		m_Txt_Position=null;
		m_Obj_Empty=null;
		m_Btn_Lock=null;
	}
	#endregion

	/// <summary>
	/// 学习中的技能列表
	/// </summary>
	/// <param name="skillInfo"></param>
	/// <param name="uid">宠物或者人物uid</param>
	public void SetData(Proto_SkillItem skillInfo, string uid)
	{
		// Unlike the MagicData overload, this one leaves m_Obj_Icon and m_Obj_UnIcon untouched, so
		// their state stays whatever SetSelectBg last set.
		m_Obj_NotEmpty.gameObject.SetActive(true);
		m_Obj_Empty.gameObject.SetActive(false);
		m_Btn_Lock.gameObject.SetActive(false);
		
		m_Txt_Name.text = skillInfo.Name;
		m_Com_Money.SetData(uid, (PROTO_CURRENCY)skillInfo.CurrencyType, skillInfo.Gold);
		m_Com_Money.collector.gameObject.SetActive(true);
		
		m_Txt_Position.text = $"技能栏:{skillInfo.Slot}";
		m_Com_Skill.SetSkillIcon(skillInfo.Icon);
		m_Com_Skill.SetLevel(skillInfo.Level);
	}

	/// <summary>
	/// 已学习的技能列表
	/// </summary>
	/// <param name="skillInfo"></param>
	public void SetData(MagicData skillInfo)
	{
		// Only useFlag equal to 1 counts as a filled slot; for example, useFlag 0 or a null
		// skillInfo shows the empty state.
		if (skillInfo != null && skillInfo.useFlag == 1)
		{
			m_Obj_NotEmpty.gameObject.SetActive(true);
			m_Obj_Empty.gameObject.SetActive(false);
			m_Obj_UnIcon.gameObject.SetActive(false);
			m_Obj_Icon.gameObject.SetActive(false);
			m_Btn_Lock.gameObject.SetActive(false);
			
			m_Txt_Name.text = skillInfo.name;
			m_Com_Money.collector.gameObject.SetActive(false);
			m_Txt_Position.text = $"技能栏:{skillInfo.requireSlot}";
			m_Com_Skill.SetSkillIcon(skillInfo.Icon.ToInt(0));
			m_Com_Skill.SetLevel(skillInfo.level);
		}
		else
		{
			SetEmpty();
		}
	}

	public void SetEmpty()
	{
		m_Obj_NotEmpty.gameObject.SetActive(false);
		m_Obj_Empty.gameObject.SetActive(true);
		m_Btn_Lock.gameObject.SetActive(false);
		m_Obj_UnIcon.gameObject.SetActive(false);
		m_Obj_Icon.gameObject.SetActive(false);
	}

	/// <summary>
	/// Unlike SetEmpty, this leaves m_Obj_Icon and m_Obj_UnIcon as they were.
	/// </summary>
	public void SetLock()
	{
		m_Obj_NotEmpty.gameObject.SetActive(false);
		m_Obj_Empty.gameObject.SetActive(false);
		m_Btn_Lock.gameObject.SetActive(true);
	}

	public void SetSelectBg(bool select)
	{
		m_Obj_Icon.SetActive(select);
		m_Obj_UnIcon.SetActive(!select);
	}

}
