/*
 * Shows a popup with the details of one daily activity task. The caller passes the task config,
 * its completion count and a go-to callback to Open. Open stores them before the base Open, so
 * they are set by the time OnShow fills the text fields and wires the buttons. ShowAwards then
 * clones the template award item once per reward and caches each clone by index in m_AwardsItem.
 * OnDestroy releases those clones' references and drops the cache.
 */
using System;
using System.Collections.Generic;
using cfg;
using cfg.Active;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskInfoPanel : UIPanel, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/dailytaskinfopanel.prefab";

	public ReferenceCollector collector;

	public Button m_Btn_MaskBg;

	public Com_Item m_Com_Item;

	public GameObject m_Obj_Main;

	public Image m_Img_Icon;

	public TextMeshProUGUI m_Txt_Name;

	public TextMeshProUGUI m_Txt_Liveness;

	public TextMeshProUGUI m_Txt_Time;

	public TextMeshProUGUI m_Txt_Type;

	public TextMeshProUGUI m_Txt_Level;

	public TextMeshProUGUI m_Txt_Describe;

	public GameObject m_Obj_NoAwards;

	public ScrollRect m_URollv_Award;

	public CustomButton m_Btn_Goto;

	private DailyActivityTaskConfig m_Config;

	private Action m_Action;

	private Dictionary<int, Com_Item> m_AwardsItem;

	private int m_FinishTimes;

	public string GetResPath()
	{
		return "assets/res/prefabs/ui/panels/activitypanel/dailytaskinfopanel.prefab";
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
		if (component != null)
		{
			InitGeneralObjects(component);
		}
	}

	/// <summary>
	/// Binds the prefab's ReferenceMap by position, so the indices must match the order the prefab
	/// exports. The Com_Item at index 1 is kept only as the template that ShowAwards clones.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] referenceMap = collector.ReferenceMap;
		m_Btn_MaskBg = referenceMap[0] as Button;
		m_Com_Item = new Com_Item();
		m_Com_Item.InitGeneralObjects(referenceMap[1] as ExportUI);
		m_Obj_Main = referenceMap[2] as GameObject;
		m_Img_Icon = referenceMap[3] as Image;
		m_Txt_Name = referenceMap[4] as TextMeshProUGUI;
		m_Txt_Liveness = referenceMap[5] as TextMeshProUGUI;
		m_Txt_Time = referenceMap[6] as TextMeshProUGUI;
		m_Txt_Type = referenceMap[7] as TextMeshProUGUI;
		m_Txt_Level = referenceMap[8] as TextMeshProUGUI;
		m_Txt_Describe = referenceMap[9] as TextMeshProUGUI;
		m_Obj_NoAwards = referenceMap[10] as GameObject;
		m_URollv_Award = referenceMap[11] as ScrollRect;
		m_Btn_Goto = referenceMap[12] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_MaskBg = null;
		m_Com_Item.ClearGeneralObjects();
		m_Com_Item = null;
		m_Obj_Main = null;
		m_Img_Icon = null;
		m_Txt_Name = null;
		m_Txt_Liveness = null;
		m_Txt_Time = null;
		m_Txt_Type = null;
		m_Txt_Level = null;
		m_Txt_Describe = null;
		m_Obj_NoAwards = null;
		m_URollv_Award = null;
		m_Btn_Goto = null;
	}

	public DailyTaskInfoPanel()
		: base(EUILayer.Standard, EUIRepelType.No, EUIRepelType.No, 0)
	{
	}

	/// <summary>
	/// Stores the config, the count and the callback before calling the base Open, because OnShow
	/// reads all three.
	/// </summary>
	public void Open(DailyActivityTaskConfig config, int finishTimes, Action gotoCallback)
	{
		m_Config = config;
		m_Action = gotoCallback;
		m_FinishTimes = finishTimes;
		Open();
	}

	protected override void OnShow()
	{
		// A fresh cache on each show, so award clones are looked up by the index of the current
		// config's reward list.
		m_AwardsItem = new Dictionary<int, Com_Item>();
		if (m_Config.ShowGoBtn)
		{
			m_Btn_Goto.gameObject.SetActive(true);
			m_Btn_Goto.onClick.AddListener(OnClickGoTo);
		}
		else
		{
			m_Btn_Goto.gameObject.SetActive(false);
		}
		m_Btn_MaskBg.onClick.AddListener(Close);
		m_Txt_Name.text = m_Config.TaskName;
		// Both sides are scaled by ActivePointAward. For example, finishTimes 2, FinishCnt 5 and
		// an award of 10 points give 20/50.
		m_Txt_Liveness.text = string.Format("活跃度：<color=#f3fbff>{0}/{1}</color>", m_FinishTimes * m_Config.ActivePointAward, m_Config.FinishCnt * m_Config.ActivePointAward);
		if (!string.IsNullOrEmpty(m_Config.Icon))
		{
			m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/CommonIconResource/" + m_Config.Icon + ".png").SetNativeSize(true);
		}
		m_Txt_Time.text = m_Config.TaskTimeDescribe;
		m_Txt_Type.text = m_Config.TaskTypeDescribe;
		// An empty level description shows a placeholder word; otherwise the description gets a
		// level suffix.
		m_Txt_Level.text = ((!string.IsNullOrEmpty(m_Config.TaskLevelDescribe)) ? (m_Config.TaskLevelDescribe + "级") : "无");
		m_Txt_Describe.text = m_Config.TaskDescribe;
		ShowAwards();
	}

	protected override void OnDestroy()
	{
		m_Action = null;
		// Only the cached award clones are cleared here; the template item is left to
		// ClearGeneralObjects.
		foreach (Com_Item value in m_AwardsItem.Values)
		{
			value.ClearGeneralObjects();
		}
		m_AwardsItem.Clear();
		m_AwardsItem = null;
	}

	private void ShowAwards()
	{
		List<Award_s> taskAwards = m_Config.TaskAwards;
		// A null or empty reward list shows the no-awards object and hides the scroll view
		// instead.
		if (m_Config.TaskAwards == null || m_Config.TaskAwards.Count < 1)
		{
			m_Obj_NoAwards.gameObject.SetActive(true);
			m_URollv_Award.gameObject.SetActive(false);
			return;
		}
		m_Obj_NoAwards.gameObject.SetActive(false);
		m_URollv_Award.gameObject.SetActive(true);
		for (int i = 0; i < taskAwards.Count; i++)
		{
			// Copied per iteration so that each click delegate captures its own award index rather
			// than the loop variable.
			int index = i;
			Com_Item value;
			// Reuses a cached clone for this index if there is one; otherwise it instantiates the
			// template under the scroll content and caches it.
			if (!m_AwardsItem.ContainsKey(index))
			{
				GameObject obj = UnityEngine.Object.Instantiate(m_Com_Item.collector.gameObject, m_URollv_Award.content);
				value = new Com_Item();
				value.InitGeneralObjects(obj);
				m_AwardsItem.Add(index, value);
			}
			else
			{
				value = m_AwardsItem[index];
			}
			value.collector.gameObject.SetActive(true);
			// Type 1 is shown as an item with its name, and clicking it opens the item template at
			// a fixed anchored position.
			if (taskAwards[i].Type == 1)
			{
				value.SetDataById(taskAwards[i].Id, taskAwards[i].Count, showOne: false, showName: true);
				value.m_Button.onClick.AddListener(delegate
				{
					Manager<ItemManager>.Instance.ShowItemTemplate(taskAwards[index].Id, new Vector2(409f, -74f), new Vector2(0.5f, 1f), new Vector2(0.5f, 1f), new Vector2(0.5f, 1f));
				});
			}
			else if (taskAwards[i].Type == 3)
			{
				// Type 3 treats Id as a currency enum, and the clone's click listeners are removed
				// so the currency entry opens nothing.
				value.SetCurrencyData((PROTO_CURRENCY)taskAwards[i].Id, taskAwards[i].Count);
				value.m_Button.onClick.RemoveAllListeners();
			}
		}
	}

	/// <summary>
	/// Navigates via the config's go-to target, runs the caller's callback if one was given, then
	/// closes the popup.
	/// </summary>
	private void OnClickGoTo()
	{
		Manager<ItemManager>.Instance.GoToSource(m_Config.Gototarget);
		m_Action?.Invoke();
		Close();
	}
}
