/*
 * One row of the task list. SetData binds a task config and a callback and fills the fixed texts.
 * SetState then fills the counts, the activity points, the finished mark and the red dot for a
 * given completion count. SetState reads m_Config and whether the Go button is active, so it has
 * to follow SetData. Tapping the row opens the task info panel; tapping Go jumps to the task's
 * target and then runs the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using cfg.Active;

public class Com_DailyTaskItem :IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_dailytaskitem.prefab";
	public ReferenceCollector collector;
	public Image m_Img_Icon;
	public TextMeshProUGUI m_Txt_TaskType;
	public TextMeshProUGUI m_Txt_Name;
	public TextMeshProUGUI m_Txt_Times;
	public TextMeshProUGUI m_Txt_Liveness;
	public GameObject m_Obj_Finish;
	public CustomButton m_Btn_Go;
	private string m_Uid;
	private DailyActivityTaskConfig m_Config;
	private Action m_Action;
	private Button m_Button;
	private int m_FinishTimes;
	private GameObject redDot;
	private void OnInit()
	{
		// The row's own Button sits on the collector's root object and opens the info panel.
		m_Button = collector.GetComponent<Button>();
		m_Btn_Go.onClick.AddListener(OnClickGo);
		m_Button.onClick.AddListener(ShowTaskInfo);
		redDot = m_Btn_Go.transform.Find("dot").gameObject;
	}
	private void OnClear()
	{
		m_Config = null;
		m_Action = null;
		m_Button = null;
	}
	public string GetResPath()
	{
		return RESPATH;
	}
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (tempCollector != null)
		{
			InitGeneralObjects(tempCollector);
		}
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Img_Icon = objs[0] as Image;
		m_Txt_TaskType = objs[1] as TextMeshProUGUI;
		m_Txt_Name = objs[2] as TextMeshProUGUI;
		m_Txt_Times = objs[3] as TextMeshProUGUI;
		m_Txt_Liveness = objs[4] as TextMeshProUGUI;
		m_Obj_Finish = objs[5] as GameObject;
		m_Btn_Go = objs[6] as CustomButton;
		OnInit();
	}
	public void ClearGeneralObjects()
	{
		OnClear();
		this.collector = null;
		m_Img_Icon = null;
		m_Txt_TaskType = null;
		m_Txt_Name = null;
		m_Txt_Times = null;
		m_Txt_Liveness = null;
		m_Obj_Finish = null;
		m_Btn_Go = null;
	}

	public void SetData(DailyActivityTaskConfig config, Action gotoCallback)
	{
		m_Config = config;
		m_Action = gotoCallback;
		// ResetType 0 labels the task daily; every other value labels it weekly.
		var taskType = config.ResetType == 0 ? "每日" : "每周";
		m_Txt_TaskType.text = taskType;
		m_Txt_Name.text = config.TaskName;
		// With no icon name, whatever sprite was loaded before stays in place.
		if (!string.IsNullOrEmpty(config.Icon))
		{
			m_Img_Icon.LoadSpriteFromProject($"Assets/Res/Art/UI/AtlasTex/CommonIconResource/{config.Icon}.png").SetNativeSize();
		}

		m_Btn_Go.gameObject.SetActive(m_Config.ShowGoBtn);
	}

	public void SetState(int times, string uid)
	{ 
		m_Uid = uid;
		m_FinishTimes = times;
		// Example: times 2, FinishCnt 5, ActivePointAward 10 gives 2/5 and 20/50.
		m_Txt_Times.text = $"次数：<color=#8E460F>{times}/{m_Config.FinishCnt}</color>";
		m_Txt_Liveness.text = $"活跃度：<color=#8E460F>{times * m_Config.ActivePointAward}/{m_Config.FinishCnt * m_Config.ActivePointAward}</color>";
		// The red dot follows the config's NeedReddot only while the task is unfinished; a
		// finished task always hides it.
		var temp = m_Config.NeedReddot;
		if (times < m_Config.FinishCnt)
		{
			m_Obj_Finish.SetActive(false);
		}
		else
		{
			m_Obj_Finish.SetActive(true);
			var rect = m_Obj_Finish.transform.rectTransform();
			// The finished mark is raised when the Go button is visible and centred when it is
			// hidden.
			if (m_Btn_Go.gameObject.activeSelf)
			{
				rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 33.1f);
			}
			else
			{
				rect.anchoredPosition = Vector2.zero;
			}

			temp = false;
		}

		redDot.SetActive(temp);
	}
	
	private void OnClickGo()
	{	
		Manager<ItemManager>.Instance.GoToSource(m_Config.Gototarget);  
		m_Action?.Invoke();
	}

	private void ShowTaskInfo()
	{
		UIManager.GetUIPanel<DailyTaskInfoPanel>().Open(m_Config, m_FinishTimes, m_Action);
	}
}
