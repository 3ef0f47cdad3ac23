/*
 * A popup for a weekly lottery activity. It starts from the server state passed to Open. It
 * listens for ActivityManager events and updates a countdown once a second. Events with Type
 * "同步数据" switch the panel between a buying phase (State 0) and a results phase (State 1). "购买彩票"
 * and "同步日志" add rows to the local buy log. One LoopListView2 shows either that buy log, wrapping
 * and auto-scrolling once it is long enough, or the winners sorted by rank. Timer, event handle,
 * list-view flags and award clones are created in OnShow and reset in OnDestroy.
 */
using Hotfix.Core;
using cfg;
using cfg.Activity;
using System;
using System.Collections.Generic;
using System.Linq;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DiglettLotteryPanel : UIPanel, IUIGeneral
{
	public string GetResPath() { return RESPATH; }
	public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/diglettlotterypanel.prefab";
	public ReferenceCollector collector;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public Com_DiglettLotteryItem m_Com_DiglettLotteryFirst;
	public Com_DiglettLotteryItem m_Com_DiglettLotterySecond;
	public Com_DiglettLotteryItem m_Com_DiglettLotteryThird;
	public ScrollRect m_URollv_OtherAwards;
	public Com_PetAndItem m_Com_PetAndItem;
	public TextMeshProUGUI m_Txt_Time;
	public TextMeshProUGUI m_Txt_ListTitle;
	public ScrollRect m_URollv_ScrollView;
	public TextMeshProUGUI m_Txt_Result;
	public CustomButton m_Btn_Buy;
	public TextMeshProUGUI m_Txt_BuyLeft;
	public TextMeshProUGUI m_Txt_Notice;
	public CustomButton m_Btn_Close;
	public Com_Currency m_Currency;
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
		m_Com_Mulit = new Com_Mulit();
		m_Com_Mulit.InitGeneralObjects(referenceObjs[0] as ExportUI);
		m_Obj_Default = referenceObjs[1] as GameObject;
		m_Com_DiglettLotteryFirst = new Com_DiglettLotteryItem();
		m_Com_DiglettLotteryFirst.InitGeneralObjects(referenceObjs[2] as ExportUI);
		m_Com_DiglettLotterySecond = new Com_DiglettLotteryItem();
		m_Com_DiglettLotterySecond.InitGeneralObjects(referenceObjs[3] as ExportUI);
		m_Com_DiglettLotteryThird = new Com_DiglettLotteryItem();
		m_Com_DiglettLotteryThird.InitGeneralObjects(referenceObjs[4] as ExportUI);
		m_URollv_OtherAwards = referenceObjs[5] as ScrollRect;
		m_Com_PetAndItem = new Com_PetAndItem();
		m_Com_PetAndItem.InitGeneralObjects(referenceObjs[6] as ExportUI);
		m_Txt_Time = referenceObjs[7] as TextMeshProUGUI;
		m_Txt_ListTitle = referenceObjs[8] as TextMeshProUGUI;
		m_URollv_ScrollView = referenceObjs[9] as ScrollRect;
		m_Txt_Result = referenceObjs[10] as TextMeshProUGUI;
		m_Btn_Buy = referenceObjs[11] as CustomButton;
		m_Txt_BuyLeft = referenceObjs[12] as TextMeshProUGUI;
		m_Txt_Notice = referenceObjs[13] as TextMeshProUGUI;
		m_Btn_Close = referenceObjs[14] as CustomButton;
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(referenceObjs[15] as ExportUI);
	}
	public void ClearGeneralObjects()
	{
		collector = null;
		m_Com_Mulit.ClearGeneralObjects();
		m_Com_Mulit = null;
		m_Obj_Default = null;
		m_Com_DiglettLotteryFirst.ClearGeneralObjects();
		m_Com_DiglettLotteryFirst = null;
		m_Com_DiglettLotterySecond.ClearGeneralObjects();
		m_Com_DiglettLotterySecond = null;
		m_Com_DiglettLotteryThird.ClearGeneralObjects();
		m_Com_DiglettLotteryThird = null;
		m_URollv_OtherAwards = null;
		m_Com_PetAndItem.ClearGeneralObjects();
		m_Com_PetAndItem = null;
		m_Txt_Time = null;
		m_Txt_ListTitle = null;
		m_URollv_ScrollView = null;
		m_Txt_Result = null;
		m_Btn_Buy = null;
		m_Txt_BuyLeft = null;
		m_Txt_Notice = null;
		m_Btn_Close = null;
		m_Currency.ClearGeneralObjects();
		m_Currency = null;
	}

	#region 循环列表
	/// <summary>
	/// Number of buy-log rows that OnGetItemByIndex wraps indices over. It mirrors mBuyLog.Count
	/// after each log change, is set to 0 by EmptyBuyList, and goes back to 100 in OnDestroy.
	/// </summary>
	private int mLoopCount = 100;
	private bool mCanAutoMove = true;
	/// <summary>
	/// Once the buy log has at least this many rows (11), the list is given an unbounded count and
	/// indices wrap. Auto-scroll in Update needs strictly more rows than this, so with exactly 11
	/// the list wraps but does not move by itself.
	/// </summary>
	private const int needLoopNum = 11;
	#endregion
	#region 字段
	private MEventHandle mEventHandle;
	private LoopListView2 mLoopListView;
	/// <summary>
	/// InitListView may run only once per showing, so every later count change goes through
	/// SetListItemCount. This flag picks between the two and also keeps Update and EmptyBuyList off
	/// a list that is not initialised.
	/// </summary>
	private bool listViewInited;
	/// <summary>
	/// Index 0 titles the countdown while buying is open, index 1 while results are shown.
	/// </summary>
	private readonly string[] mTitle = { "开奖倒计时","展示倒计时" };
	private Dictionary<int, Com_PetAndItem> mAwardTempDict;
	private List<Proto_EarthMouseLotteryBuyLog> mBuyLog;
	private List<Proto_EarthMouseLotteryWinner> mWinners;
	private TbEarthMouseLotteryConfig mConfig;
	private Proto_SC_EarthMouseLottery m_Info;
	private string m_Uid;
	private bool mIsBuyTime;
	private bool isOpen;
	private Timer mTimer;
	private DateTime mEndDate;
	#endregion

	/// <summary>
	/// Opens on the popup layer with blocking repel behaviour, in the custom repel group set below.
	/// </summary>
	public DiglettLotteryPanel() : base(EUILayer.Popup, EUIRepelType.Block)
	{
		base.customRepelGroupId = 511;
	}

	public void Open(Proto_SC_EarthMouseLottery info)
	{
		// m_Info is read synchronously by OnShow, so it must be set before Open() is called.
		m_Info = info;
		m_Uid = info.KUid;
		// isOpen stays true until the end of OnShow. Any OnChangeUid call made while showing
		// therefore sends no extra data request, because the info passed here is applied directly.
		isOpen = true;
		Open();
	}

	protected override void OnShow()
	{
		// The order below matters. OnEvent at the end uses mConfig, mBuyLog, mLoopListView and the
		// award widgets, so all of them are prepared first.
		mEventHandle = Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent);
		mConfig = Manager<ConfigManager>.Instance.GetTbEarthMouseLotteryConfig();
		mBuyLog = new List<Proto_EarthMouseLotteryBuyLog>();
		mLoopListView = m_URollv_ScrollView.GetComponent<LoopListView2>();
		mLoopListView.mOnBeginDragAction = OnBeginDrag;
		mLoopListView.mOnEndDragAction = OnEndDrag;
		m_Btn_Close.onClick.AddListener(Close);
		m_Btn_Buy.onClick.AddListener(OnClickBuyTicket);
		InitShowAwards();

		// Feeds the data from Open through the normal event path, so first display and later
		// server pushes share one code path.
		OnEvent(ACTIVITY_TYPE_EVENT.DiglettLottery, m_Info);
		// 60*60*24*3 = 259200, the number of seconds in three days, with a one-second interval.
		// RefreshTime is also called right away so the label is filled before the first tick.
		mTimer = Timer.Create(RefreshTime, 1f, 60 * 60 * 24 * 3);
		mTimer.Start();
		RefreshTime();
		var v = Manager<ConfigManager>.Instance.GetTbWindowsTipsConfig().GetOrDefault(41);
		if (v != null)
		{
			m_Txt_Notice.text = v.Msg;
		}
		m_Com_Mulit.Init(OnChangeUid, "", true);
		NeedUpdate = true;
		isOpen = false;
	}
	/// <summary>
	/// Puts the loop-list state back to its field defaults, so a later reopen starts like a fresh
	/// instance.
	/// </summary>
	protected override void OnDestroy()
	{
		Manager<ActivityManager>.Instance.OnEvent.Remove(mEventHandle);
		foreach (var item in mAwardTempDict.Values)
		{
			item.ClearGeneralObjects();
		}
		mAwardTempDict.Clear();
		mAwardTempDict = null;
		mTimer?.Destroy();
		mTimer = null;
		m_Info = null;
		mConfig = null;
		NeedUpdate = false;
		mBuyLog.Clear();
		mBuyLog = null;
		mWinners?.Clear();
		mWinners = null;
		isOpen = false;
		mLoopCount = 100;
		mLoopListView = null;
		listViewInited = false;
		mCanAutoMove = true;
	}
	private void OnChangeUid(string uid)
	{
		m_Uid = uid;
		m_Currency.SetUid(uid);
		// Switching account after the panel is shown asks the server for that uid's lottery data.
		// The answer comes back through OnEvent.
		if(!isOpen)
		{
			Manager<ActivityManager>.Instance.SendDiglettLotteryMsg("请求数据", uid);
		}
	}
	#region 初始化界面
	/// <summary>
	/// Ranks 1–3 each show only the first entry of their award list. Each Rank4Award entry gets its
	/// own clone of the m_Com_PetAndItem template under the OtherAwards content, keyed by its index
	/// so OnDestroy can clear it.
	/// </summary>
	private void InitShowAwards()
	{
		m_Com_DiglettLotteryFirst.SetData(mConfig.Rank1Award[0]);
		m_Com_DiglettLotterySecond.SetData(mConfig.Rank2Award[0]);
		m_Com_DiglettLotteryThird.SetData(mConfig.Rank3Award[0]);
		mAwardTempDict = new Dictionary<int, Com_PetAndItem>();
		for (int i = 0; i < mConfig.Rank4Award.Count; i++)
		{
			var index = i;
			var cfg = mConfig.Rank4Award[index];
			var com_Award = new Com_PetAndItem();
			var obj_Award = UnityEngine.Object.Instantiate(m_Com_PetAndItem.collector.gameObject, m_URollv_OtherAwards.content);
			com_Award.InitGeneralObjects(obj_Award);
			mAwardTempDict.Add(index, com_Award);
			com_Award.SetData(cfg);
			com_Award.collector.gameObject.SetActive(true);
		}
	}
	#endregion
	/// <summary>
	/// While buying is open, all three top slots show their waiting state. Otherwise mWinners has
	/// been sorted by ascending Rank in OnEvent, so positions 0–2 fill the first, second and third
	/// slots. With two winners, for example, the third slot gets the "无人中奖" text.
	/// </summary>
	private void RefreshTopThreeState()
	{
		if (mIsBuyTime)
		{
			m_Com_DiglettLotteryFirst.WaitOpen();
			m_Com_DiglettLotterySecond.WaitOpen();
			m_Com_DiglettLotteryThird.WaitOpen();
			return;
		}

		if (mWinners.Count >= 1)
		{
			m_Com_DiglettLotteryFirst.SetWinner(mWinners[0].Name);
		}
		else
		{
			m_Com_DiglettLotteryFirst.SetWinner("无人中奖");
		}
		if (mWinners.Count >= 2)
		{
			m_Com_DiglettLotterySecond.SetWinner(mWinners[1].Name);
		}
		else
		{
			m_Com_DiglettLotterySecond.SetWinner("无人中奖");
		}
		if (mWinners.Count >= 3)
		{
			m_Com_DiglettLotteryThird.SetWinner(mWinners[2].Name);
		}
		else
		{
			m_Com_DiglettLotteryThird.SetWinner("无人中奖");
		}
	}
	/// <summary>
	/// Shows the buy list empty: no rows, and no wrapped indices for OnGetItemByIndex.
	/// </summary>
	private void EmptyBuyList()
	{
		mLoopCount = 0;
		// Before the first InitListView there is no list-view count to change. Resetting
		// mLoopCount is enough, because the later Init passes the real count.
		if (listViewInited)
		{
			mLoopListView.SetListItemCount(0);
			mLoopListView.RefreshAllShownItem();
		}
	}

	/// <summary>
	/// Counts down to mEndDate, which SetEndDate computes from config weekdays whenever a data sync
	/// arrives.
	/// </summary>
	private void RefreshTime()
	{
		var now = TimeManager.GetServerDateTime();
		var title = mIsBuyTime ? mTitle[0] : mTitle[1];
		// Once the end time has passed, this branch runs on every tick. A data request goes out
		// each second until a sync arrives and SetEndDate moves mEndDate into the future. The
		// local buy log is dropped so a fresh log can be loaded.
		if(mEndDate < now)
		{
			//结束
			m_Txt_Time.text = title + ":<color=#FFD73E>0小时0分0秒</color>";
			//重新拿一下日志
			Manager<ActivityManager>.Instance.SendDiglettLotteryMsg("请求数据", m_Uid);
			mBuyLog.Clear();
			if (mIsBuyTime)
			{
				EmptyBuyList();
			}
		}
		else
		{
			// Days are shown only when at least one whole day remains. For example, 1 day 2 hours
			// 3 minutes 4 seconds gives "1天2小时3分4秒", while 5 hours 0 minutes 9 seconds gives
			// "5小时0分9秒".
			var timeAll = mEndDate - now;
			if (timeAll.Days > 0)
			{
				m_Txt_Time.text = string.Format("{0}:<color=#FFD73E>{1}天{2}小时{3}分{4}秒</color>", title, timeAll.Days, timeAll.Hours, timeAll.Minutes, timeAll.Seconds);
			}
			else
			{
				m_Txt_Time.text = string.Format("{0}:<color=#FFD73E>{1}小时{2}分{3}秒</color>", title, timeAll.Hours, timeAll.Minutes, timeAll.Seconds);
			}
		}
	}
	#region 循环列表
	/// <summary>
	/// Row provider for the list. In the results phase it shows winners only within bounds. In the
	/// buying phase it shows buy-log rows, wrapped when the list is unbounded. Returning null tells
	/// the list view there is no row at that index.
	/// </summary>
	private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
	{
		int itemindex = 0;
		if (mIsBuyTime)
		{
			if(mLoopCount >= needLoopNum)
			{
				if(index >= 0)
				{
					// With an unbounded list, indices grow without limit in both directions.
					// Wrapping with mLoopCount = 12 maps index 13 to row 1.
					itemindex = index % mLoopCount;
				}
				else
				{
					// C# % keeps the dividend's sign, so negatives are shifted into range. With
					// mLoopCount = 12, index -1 gives 12 + 0 - 1 = 11, index -12 gives 12 + (-11)
					// - 1 = 0, and index -13 gives 11 again.
					itemindex = mLoopCount + (index + 1) % mLoopCount - 1;
				}
			}
			else
			{
				if(index >= mLoopCount || index < 0)
				{
					return null;
				}
				itemindex = index;
			}
		}
		else
		{
			if (index < 0 || index >= mWinners.Count)
			{
				return null;
			}
			itemindex = index;
		}
		var listItem = listView.NewListViewItem("Txt_Result");
		var text = listItem.GetComponent<TextMeshProUGUI>();
		if (mIsBuyTime)
		{
			// Buy-log rows are wider than winner rows. Size is set on every fetch because the same
			// row prefab serves both phases.
			text.transform.rectTransform().sizeDelta = new Vector2(384, 32);
			text.text = $"<color=#F18F10>{mBuyLog[itemindex].Name}</color>参与了锦鲤抽奖，提升中奖概率";
		}
		else
		{
			text.transform.rectTransform().sizeDelta = new Vector2(230, 32);
			var name = mWinners[itemindex];
			var colorStr = "#8E460F";
			// Ranks 1–3 get their own title colours. Any other rank keeps the default brown.
			if(name.Rank == 1)
			{
				colorStr = "#E14E27";
			}
			else if(name.Rank == 2)
			{
				colorStr = "#5996FC";
			}
			else if (name.Rank == 3)
			{
				colorStr = "#9DC100";
			}
			text.text = $"<color={colorStr}>{name.Title}:</color>{name.Name}";
		}
		return listItem;
	}

    protected override void Update()
    {
		// Scrolls the list by a fixed 0.5 per frame. This happens only in the buying phase, after
		// initialisation, while the user is not dragging, and when there are more rows than the
		// wrap threshold.
		if(mIsBuyTime && listViewInited && mCanAutoMove && mLoopCount > needLoopNum)
		{
			mLoopListView.MovePanelByOffset(0.5f);
		}
	}
	#endregion

	/// <summary>
	/// 购买彩票
	/// </summary>
	private void OnClickBuyTicket()
	{
		// State 1 is the results phase, in which no purchase is accepted.
		if (m_Info.State == 1)
		{
			Manager<NotifyManager>.Instance.Tip("还没有到可以购买的时候哦！");
			return;
		}
		// BuyCount is also incremented locally in OnEvent after each successful purchase, so this
		// limit check applies straight away without a resync.
		if(m_Info.BuyCount >= mConfig.BuyLimit)
		{
			Manager<NotifyManager>.Instance.Tip("已达到购买上限");
			return;
		}
		string tip = "每多购买1次抽奖，可提升中奖概率";
		string tipMsg = "你将花费";
		// Nothing is sent here. The purchase request is sent only from OnBuySureCallback, after
		// the user confirms the cost Price[0] in the hint panel.
		UIManager.GetUIPanel<SuppressBossHintPanel>().Open(SuppressBossType.通用物品, tip, OnBuySureCallback, mConfig.Price[0], tipMsg, "参与抽奖");
	}
	private void OnBuySureCallback()
	{
		Manager<ActivityManager>.Instance.SendDiglettLotteryMsg("购买彩票", m_Uid);
	}

	private void OnEvent(ACTIVITY_TYPE_EVENT type, object obj)
	{
		switch (type)
		{
			case ACTIVITY_TYPE_EVENT.DiglettLottery:
				var recv = obj as Proto_SC_EarthMouseLottery;
				// A full state sync. Any State other than 0 leaves mIsBuyTime false, and only
				// State 1 refreshes mWinners.
				if(recv.Type == "同步数据")
				{
					m_Info = recv;
					mIsBuyTime = m_Info.State == 0;
					if(recv.State == 1)
					{
						//可展示
						mWinners = m_Info.Winners.ToList();
						// Sorted by ascending Rank so that RefreshTopThreeState and the list both
						// read the winners in prize order.
						mWinners.Sort((x, y) => { return x.Rank.CompareTo(y.Rank); });
						if (!listViewInited)
						{
							listViewInited = true;
							mLoopListView.InitListView(mWinners.Count, OnGetItemByIndex);
						}
						else
						{
							mLoopListView.SetListItemCount(mWinners.Count);
							mLoopListView.RefreshAllShownItem();
						}
						m_Txt_ListTitle.text = "获奖名单";
						m_Btn_Buy.gameObject.SetActive(false);
						m_Txt_BuyLeft.gameObject.SetActive(false);
					}
					else
					{
						m_Txt_ListTitle.text = "购买名单";
						m_Btn_Buy.gameObject.SetActive(true);
						m_Txt_BuyLeft.gameObject.SetActive(true);
						// Remaining purchases are limit minus bought. For example, BuyLimit 5 and
						// BuyCount 2 give "3/5".
						m_Txt_BuyLeft.text = string.Format("可购买：<color=#F18F10>{0}</color>/{1}次", mConfig.BuyLimit - m_Info.BuyCount, mConfig.BuyLimit);
						// With no local log yet, the list is shown empty and the log is requested.
						// The reply arrives as "同步日志".
						if (mBuyLog.Count == 0)
						{
							EmptyBuyList();
							Manager<ActivityManager>.Instance.SendDiglettLotteryMsg("请求日志", m_Uid);
						}
					}
					RefreshTopThreeState();
					SetEndDate();
				}
				else if(recv.Type == "购买彩票")
				{
					// The panel's purchase result: the count is updated and the player's own entry
					// is appended locally, without waiting for a full sync.
					m_Info.BuyCount += 1;
					m_Txt_BuyLeft.text = string.Format("可购买：<color=#F18F10>{0}</color>/{1}次", mConfig.BuyLimit - m_Info.BuyCount, mConfig.BuyLimit);
					var cfg = new Proto_EarthMouseLotteryBuyLog();
					// The entry uses the name of the player for the uid currently selected in the
					// panel.
					var name = PlayerDataHolder.GetPlayerFromUid(m_Uid).name;
					cfg.Name = name;
					mBuyLog.Add(cfg);
					mLoopCount = mBuyLog.Count;
					// Below 11 rows the exact count is passed, so 10 rows give 10. From 11 rows
					// on, -1 is passed, which goes with the index wrapping in OnGetItemByIndex.
					var showLength = mBuyLog.Count < needLoopNum ? mBuyLog.Count : -1;
					if (!listViewInited)
					{
						listViewInited = true;
						mLoopListView.InitListView(showLength, OnGetItemByIndex);
					}
					else
					{
						mLoopListView.SetListItemCount(showLength);
						mLoopListView.RefreshAllShownItem();
					}
				}
				else if(recv.Type == "同步日志")
				{
					// ClearLog == 1 replaces the local log. Any other value appends the received
					// entries to what is already there.
					if(recv.ClearLog == 1)
					{
						mBuyLog.Clear();
					}
					mBuyLog.AddRange(recv.BuyLog);
					// If the log is still empty, the list view is left as it is, and EmptyBuyList
					// has already cleared it where needed.
					if(mBuyLog.Count > 0)
					{
						mLoopCount = mBuyLog.Count;
						var showLength = mBuyLog.Count < needLoopNum ? mBuyLog.Count : -1;
						if (!listViewInited)
						{
							listViewInited = true;
							mLoopListView.InitListView(showLength, OnGetItemByIndex);
						}
						else
						{
							mLoopListView.SetListItemCount(showLength);
							mLoopListView.RefreshAllShownItem();
						}
					}
				}
				break;
		}
	}

	/// <summary>
	/// Dragging pauses the auto-scroll in Update, and releasing the drag resumes it.
	/// </summary>
	private void OnBeginDrag()
	{
		mCanAutoMove = false;
	}
	private void OnEndDrag()
	{
		mCanAutoMove = true;
	}

	/// <summary>
	/// The buying phase counts down to the day after end_weekday, and the results phase to
	/// star_weekday. Weekdays are taken to be 0–6, so an end_weekday of 6 becomes 7 and wraps to 0.
	/// </summary>
	private void SetEndDate()
	{
		int week;
		if(mIsBuyTime)
		{
			week = mConfig.BuyDate["end_weekday"] + 1;
		}
		else
		{
			week = mConfig.BuyDate["star_weekday"];
		}
		if(week > 6)
		{
			week = 0;
		}
		mEndDate = TimeManager.GetNearestDateByWeek(week);
	}
}
