/*
 * A child view for a daily exchange in an activity with id 30. The first FreeExchangeCnt exchanges
 * of a day are free. Later ones cost the first entry of CostExchangeMagic, up to DayExchangeLimit.
 * Open stores the activity data and loads config before showing. OnShow wires the buttons and
 * draws everything through RefreshBasisShow. Owners push new server data through RefreshUI. Each
 * refresh restarts a one-second countdown to the activity's Showend.
 */
using Hotfix.Core;
using cfg.Activity;
using cfg.Active;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using cfg;

public class GatherChildPanel : UIChild, IUIGeneral
{
	public string GetResPath() { return RESPATH; }
	public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/gatherchildpanel.prefab";
	public ReferenceCollector collector;
	public GameObject m_Obj_PropRoot;
	public Com_PetAndItem m_Com_PetAndItem;
	public GameObject m_Obj_ConsumeRoot;
	public Com_ExpendItem m_Com_ExpendItem;
	public CustomButton m_Btn_ViewAwards;
	public TextMeshProUGUI m_Txt_Time;
	public TextMeshProUGUI m_Txt_Condition;
	public TextMeshProUGUI m_Txt_Desc;
	public CustomButton m_Btn_Buy;
	public TextMeshProUGUI m_Txt_BuyHint;
	public TextMeshProUGUI m_Txt_BuyDesc;
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
		if(tempCollector != null)
		{
			InitGeneralObjects(tempCollector);
		}
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var referenceObjs = collector.ReferenceMap;
		m_Obj_PropRoot = referenceObjs[0] as GameObject;
		m_Com_PetAndItem = new Com_PetAndItem();
		m_Com_PetAndItem.InitGeneralObjects(referenceObjs[1] as ExportUI);
		m_Obj_ConsumeRoot = referenceObjs[2] as GameObject;
		m_Com_ExpendItem = new Com_ExpendItem();
		m_Com_ExpendItem.InitGeneralObjects(referenceObjs[3] as ExportUI);
		m_Btn_ViewAwards = referenceObjs[4] as CustomButton;
		m_Txt_Time = referenceObjs[5] as TextMeshProUGUI;
		m_Txt_Condition = referenceObjs[6] as TextMeshProUGUI;
		m_Txt_Desc = referenceObjs[7] as TextMeshProUGUI;
		m_Btn_Buy = referenceObjs[8] as CustomButton;
		m_Txt_BuyHint = referenceObjs[9] as TextMeshProUGUI;
		m_Txt_BuyDesc = referenceObjs[10] as TextMeshProUGUI;
	}
	public void ClearGeneralObjects()
	{
		collector = null;
		m_Obj_PropRoot = null;
		m_Com_PetAndItem.ClearGeneralObjects();
		m_Com_PetAndItem = null;
		m_Obj_ConsumeRoot = null;
		m_Com_ExpendItem.ClearGeneralObjects();
		m_Com_ExpendItem = null;
		m_Btn_ViewAwards = null;
		m_Txt_Time = null;
		m_Txt_Condition = null;
		m_Txt_Desc = null;
		m_Btn_Buy = null;
		m_Txt_BuyHint = null;
		m_Txt_BuyDesc = null;
	}

	private string m_Uid;
	private ActivityConfig m_ActivityConfig;
	private TbNewYearDropExchangeBaseConfig m_BaseConfig;
	private Proto_SC_Activity m_Proto_SC_Activity;
	/// <summary>
	/// Pool of reward widgets cloned from the m_Com_PetAndItem template. It is reused by position
	/// across refreshes and only grows.
	/// </summary>
	private List<Com_PetAndItem> m_PetAndItemLst;
	private Timer m_RotateTimer;

	#region UI
	public void Open(UIBase ui, Transform trans, Proto_SC_Activity info, string uid)
	{
		// InitBasisData must run before Open, because OnShow's refresh reads the configs loaded
		// there.
		m_Uid = uid;
		m_Proto_SC_Activity = info;
		InitBasisData();
		Open(ui, trans);
	}
	protected override void OnShow()
	{
		m_Btn_Buy.onClick.AddListener(OnClickBuyItem);
		m_Btn_ViewAwards.onClick.AddListener(OnClickLookAward);
		RefreshBasisShow();
	}
	#endregion

	#region 数据
	private void InitBasisData()
	{
		m_PetAndItemLst = new List<Com_PetAndItem>();
		Manager<ConfigManager>.Instance.GetTbActivityConfig().DataMap.TryGetValue(30, out m_ActivityConfig);
		m_BaseConfig = Manager<ConfigManager>.Instance.GetTbNewYearDropExchangeBaseConfig();
	}
	#endregion
	#region 刷新界面
	/// <summary>
	/// Only the activity data is replaced. The uid argument is not stored, so the panel keeps the
	/// uid given to Open.
	/// </summary>
	public void RefreshUI(Proto_SC_Activity info, string uid)
	{
		m_Proto_SC_Activity = info;
		RefreshBasisShow();
	}
	/// <summary>
	/// Worked example with FreeExchangeCnt 1 and DayExchangeLimit 5. At 0 used exchanges it shows
	/// "免费兑换", hides the cost and lists CostExchangeFree. At 2 used it shows "钻石兑换", shows the cost
	/// and lists CostExchangeMagic from index 1. At 5 used it shows "已售罄", hides the cost and still
	/// lists from index 1.
	/// </summary>
	public void RefreshBasisShow()
	{
		var userLevel = PlayerDataHolder.GetPlayerFromUid(m_Uid).level;
		m_Txt_Condition.text = string.Format("角色达到{0}级可兑换", m_BaseConfig.Level);
		// The level hint is shown only while the player is below the configured level.
		m_Txt_Condition.gameObject.SetActive(userLevel < m_BaseConfig.Level);
		//兑换礼包
		int haveExNum = m_Proto_SC_Activity.TodayWishTimes;
		var freeExNum = m_BaseConfig.FreeExchangeCnt;
		var eggs = m_BaseConfig.CostExchangeMagic;
		m_Txt_BuyHint.text = "免费兑换";
		m_Com_ExpendItem.SetData(eggs[0]);
		m_Txt_BuyDesc.text = string.Format("今日限购:{0}/{1}", haveExNum, m_BaseConfig.DayExchangeLimit);
		// The cost widget appears only in the paid range, meaning at or above the free count and
		// below the daily limit.
		m_Obj_ConsumeRoot.SetActive(haveExNum >= freeExNum && haveExNum < m_BaseConfig.DayExchangeLimit);
		if(haveExNum >= freeExNum && haveExNum < m_BaseConfig.DayExchangeLimit)
		{
			m_Txt_BuyHint.text = "钻石兑换";
		}
		else if(haveExNum >= m_BaseConfig.DayExchangeLimit)
		{
			m_Txt_BuyHint.text = "已售罄";
		}
		// Every pooled widget is hidden first, so pooled widgets beyond this refresh's reward
		// count stay hidden.
		foreach(var ui in m_PetAndItemLst)
		{
			ui.collector.gameObject.SetActive(false);
		}
		int i = 0;
		// CostExchangeMagic has index 0 for the price and index 1 onward for the rewards, so the
		// paid list skips the first entry.
		foreach(Award_s reward in haveExNum >= freeExNum ? eggs.GetRange(1, eggs.Count - 1) : m_BaseConfig.CostExchangeFree)
		{
			Com_PetAndItem item;
			if(m_PetAndItemLst.Count > i)
			{
				item = m_PetAndItemLst[i];
			}
			else
			{
				item = new Com_PetAndItem();
				var iobj = Util.Clone(m_Com_PetAndItem.collector.gameObject, m_Obj_PropRoot.transform);
				item.InitGeneralObjects(iobj);
				m_PetAndItemLst.Add(item);
			}
			item.collector.gameObject.SetActive(true);
			// Every reward gets data. Only rewards of Type 1 also get an owned/required count.
			item.SetData(reward, default(Vector2), false);
			// Type-1 rewards also show the owned amount against the required count, coloured by
			// the two hex colours passed in.
			if(reward.Type == 1)
			{
				var itemCount = Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, reward.Id);
				item.m_Com_Item.SetDataWithColor(reward.Id, itemCount, reward.Count, "#f7534b", "#03A924", false);
			}
			i++;
		}
		//刷新购买按钮状态
		m_Btn_Buy.SetNormal();
		// The button is first reset to normal, then grayed below level 35 or once the daily limit
		// is reached.
		if(userLevel < 35 || haveExNum >= m_BaseConfig.DayExchangeLimit)
		{
			m_Btn_Buy.SetGray();
		}
		// Stopping first means repeated refreshes keep a single running timer. OnTimeCall runs at
		// once so the label is filled before the first tick.
		StopTimer();
		OnTimeCall();
		m_RotateTimer = Timer.Create(OnTimeCall, 1f, -1, false, 1f);
		m_RotateTimer.Start();
	}
	/// <summary>
	/// Showend and the server time are compared as second counts.
	/// </summary>
	private void OnTimeCall()
	{
		if (m_ActivityConfig.Showend > TimeManager.GetServerTime())
		{
			// For example, 90061 seconds left gives a TimeSpan of 1 day 1 hour 1 minute, shown as
			// "01天01时01分".
			var remainTime = TimeSpan.FromSeconds(m_ActivityConfig.Showend - TimeManager.GetServerTime());
			m_Txt_Time.text = string.Format("<color=#FFD73E>{0:D2}天{1:D2}时{2:D2}分</color>", remainTime.Days, remainTime.Hours, remainTime.Minutes);
		}
		else
		{
			m_Txt_Time.text = "<color=#FFD73E>已结束</color>";
			// The timer is only stopped here. StopTimer destroys it on the next refresh or on
			// OnDestroy.
			m_RotateTimer?.Stop();
		}
	}
	#endregion

	#region UI事件
	/// <summary>
	/// 购买物品
	/// </summary>
	private void OnClickBuyItem()
	{
		// This only sends the exchange request. The counts on screen change when RefreshUI is
		// called with new activity data.
		Manager<ActivityManager>.Instance.SendActivity("兑换奖励", m_Uid, 30, 30, "", 0);
	}
	/// <summary>
	/// 查看奖励
	/// </summary>
	private void OnClickLookAward()
	{
		UIManager.GetUIPanel<BlindboxAllAwardPanel>().Open(3);
	}
	#endregion

	/// <summary>
	/// Safe to call repeatedly: with no timer it returns at once, otherwise it stops, destroys and
	/// forgets the timer.
	/// </summary>
	private void StopTimer()
	{
		if(m_RotateTimer == null)
		{
			return;
		}
		m_RotateTimer.Stop();
		m_RotateTimer.Destroy();
		m_RotateTimer = null;
	}
	protected override void OnDestroy()
	{
		StopTimer();
		m_PetAndItemLst = null;
	}
}
