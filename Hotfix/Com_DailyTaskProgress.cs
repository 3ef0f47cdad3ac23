/*
 * One award chest on the activity points bar. SetData binds its index, award, required points and
 * a claim callback, and SetAwardStatus updates the current points and whether the chest is open.
 * Clicking a chest that has enough points and is not yet open passes its index to the callback.
 * Any other click shows a tooltip for the award instead.
 */
using System;
using UnityEngine;
using TMPro;
using cfg;

public class Com_DailyTaskProgress :IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_dailytaskprogress.prefab";
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Progress;
	public CustomButton m_Btn_Award;
	public GameObject m_Obj_NotOpen;
	public GameObject m_Obj_Open;
	public GameObject m_Obj_Dot;
	private int m_AwardIndex;
	private int needPoint = 0;
	private int currPoint = 0;
	private string m_Uid;
	private Award_s m_Award;
	private Action<int> m_Action;
	private bool m_UpLocation;
	private void OnInit()
	{
		m_Btn_Award.onClick.AddListener(OnClickAward);
	}
	private void OnClear()
	{
		needPoint = 0;
		currPoint = 0;
		m_AwardIndex = 0;
		m_Award = null;
		m_Action = null;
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
		m_Txt_Progress = objs[0] as TextMeshProUGUI;
		m_Btn_Award = objs[1] as CustomButton;
		m_Obj_NotOpen = objs[2] as GameObject;
		m_Obj_Open = objs[3] as GameObject;
		m_Obj_Dot = objs[4] as GameObject;
		OnInit();
	}
	public void ClearGeneralObjects()
	{
		OnClear();
		this.collector = null;
		m_Txt_Progress = null;
		m_Btn_Award = null;
		m_Obj_NotOpen = null;
		m_Obj_Open = null;
		m_Obj_Dot = null;
	}

	public void SetData(int index, Award_s awards, int needPoint,Action<int> action, bool up = false)
	{
		m_AwardIndex = index;
		m_Award = awards;
		this.needPoint = needPoint;
		m_Action = action;
		m_UpLocation = up;
		m_Txt_Progress.text = needPoint.ToString();
	}

	public void SetAwardStatus(int nowPoint, bool state, string uid)
	{
		m_Uid = uid;
		currPoint = nowPoint;
		m_Obj_NotOpen.SetActive(!state);
		m_Obj_Open.SetActive(state);
		// The dot shows only when points reach the requirement and the chest is not open yet; for
		// example, 60 points against 50 shows it while unopened.
		m_Obj_Dot.SetActive(currPoint >= needPoint && !state);
	}

	private void OnClickAward()
	{
		if ( currPoint >= needPoint && m_Obj_NotOpen.activeSelf)
		{
			m_Action?.Invoke(m_AwardIndex);
		}
		else
		{
			var rect = m_Btn_Award.transform.rectTransform();
			// Chests at index 0 and 1 get a positive offset and left-side anchors, later ones a
			// negative offset and right-side anchors.
			var offsetY = m_AwardIndex < 2 ? 33 : -33;
			Vector2 anchor;
			float width;
			// With m_UpLocation the tooltip anchors to a top corner with width 300, otherwise to a
			// bottom corner with width 32. For example, index 3 without the flag gives offset -33,
			// anchor (1,0) and width 32.
			if (m_UpLocation)
			{
				anchor = m_AwardIndex < 2 ? Vector2.up : Vector2.one;
				width = 300;
			}
			else
			{
				anchor = m_AwardIndex < 2 ? Vector2.zero : Vector2.right;
				width = 32;
			}
			// Type 1 shows an item tip with the count, type 3 a currency tip with the id cast to
			// PROTO_CURRENCY; other types show nothing.
			if (m_Award.Type == 1)
			{
				Manager<ItemManager>.Instance.ShowItemTemplateByTrans(m_Award.Id, rect, offsetY, width, anchor, m_Award.Count);
			}
			else if (m_Award.Type == 3)
			{
				Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)m_Award.Id, rect, offsetY, width, anchor);
			}
		}
	}
}
