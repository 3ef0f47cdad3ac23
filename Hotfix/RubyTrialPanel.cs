/*
 * Drives a full-screen panel for a ranked trial. The generated half binds 48 collector entries to
 * fields and sub-components, and the hand-written half fills them from a Proto_SC_LoopyTrial
 * snapshot. Open(info) stores that snapshot and a uid before showing, so OnShow can wire
 * listeners, start a countdown to the weekly settlement, show the reward and boss models and the
 * free challenge count, and draw the daily ranking. Server replies come back through
 * BountyOfferedManager.OnEvent: a sync reply replaces the snapshot and redraws the panel, and a
 * team reply fills the team popup.
 */
#pragma warning disable 1591

using Mellatix.ShortVideo;
using Moli;
using System;
using UnityEngine;
using UnityEngine.Events;

#region UI挂件控制脚本
//宝石试炼
public partial class RubyTrialPanel : UIPanel, IUIGeneral
{
	/// <summary>
	/// Prefab asset path that GetResPath hands to the UI loader.
	/// </summary>
	public const string RESPATH = @"assets/res/prefabs/ui/panels/rubytrialpanel/rubytrialpanel.prefab";
	public string GetResPath() 
	{
		return RESPATH;
	}

	public ReferenceCollector collector;
	public UnityEngine.UI.Button m_Btn_Bg;
	public CustomButton m_Btn_Close;
	public TMPro.TextMeshProUGUI m_Txt_Title;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public Com_TipBtn m_Com_TipBtn;
	public CustomToggle m_Tog_Class1;
	public CustomToggle m_Tog_Class2;
	public TMPro.TextMeshProUGUI m_Txt_RankType;
	public TMPro.TextMeshProUGUI m_Txt_TrailName;
	public Com_RubyRankSelf m_Com_RubyRankSelf;
	public UnityEngine.UI.ScrollRect m_URollv_Rank;
	public Com_RubyRankItem m_Com_RubyRankItem1;
	public Com_RubyRankItem m_Com_RubyRankItem2;
	public Com_RubyRankItem m_Com_RubyRankItem3;
	public Com_RubyRankItem m_Com_RubyRankItem4;
	public Com_RubyRankItem m_Com_RubyRankItem5;
	public Com_RubyRankItem m_Com_RubyRankItem6;
	public Com_RubyRankItem m_Com_RubyRankItem7;
	public Com_RubyRankItem m_Com_RubyRankItem8;
	public Com_RubyRankItem m_Com_RubyRankItem9;
	public Com_RubyRankItem m_Com_RubyRankItem10;
	public TMPro.TextMeshProUGUI m_Txt_Time;
	public Com_PetAnimator m_Com_AnimAward;
	public TMPro.TextMeshProUGUI m_Txt_TotleDang;
	public Com_PetAnimator m_Com_AnimBoss;
	public TMPro.TextMeshProUGUI m_Txt_BossName;
	public TMPro.TextMeshProUGUI m_Txt_FreeTime;
	public Com_Money m_Com_Money;
	public CustomButton m_Btn_CreateTeam;
	public CustomButton m_Btn_Challenge;
	public CustomButton m_Btn_SelfTeam;
	public Com_Currency m_Currency;
	public GameObject m_Obj_TeamInfo;
	public UnityEngine.UI.Button m_Btn_teamInfoBg;
	public CustomButton m_Btn_CloseEx;
	public Com_PlayerHead m_Com_PlayerHead1;
	public Com_PlayerHead m_Com_PlayerHead2;
	public Com_PlayerHead m_Com_PlayerHead3;
	public Com_PlayerHead m_Com_PlayerHead4;
	public Com_PlayerHead m_Com_PlayerHead5;
	public TMPro.TextMeshProUGUI m_Txt_TeamName;

	public void InitGeneralObjects(GameObject collectorObj) 
	{ 
		// When the object has no ReferenceCollector, nothing is bound and every field keeps its
		// previous value.
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector != null) { InitGeneralObjects(collector); }
	}

	/// <summary>
	/// Fields are bound by fixed index into ReferenceMap, so this order must match the order saved
	/// in the prefab's collector. A shifted entry makes the `as` cast give null rather than throw.
	/// Each Com_* part is a new wrapper that binds itself from its own ExportUI entry.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Btn_Bg = objs[0] as UnityEngine.UI.Button;
		m_Btn_Close = objs[1] as CustomButton;
		m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;
		m_Obj_TabList = objs[3] as GameObject;
		m_Tog_Tab_1 = objs[4] as CustomToggle;
		m_Tog_Tab_2 = objs[5] as CustomToggle;
		m_Tog_Tab_3 = objs[6] as CustomToggle;
		m_Tog_Tab_4 = objs[7] as CustomToggle;
		m_Tog_Tab_5 = objs[8] as CustomToggle;
		m_Com_Mulit = new Com_Mulit();
		m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
		m_Obj_Default = objs[10] as GameObject;
		m_Com_TipBtn = new Com_TipBtn();
		m_Com_TipBtn.InitGeneralObjects(objs[11] as ExportUI);
		m_Tog_Class1 = objs[12] as CustomToggle;
		m_Tog_Class2 = objs[13] as CustomToggle;
		m_Txt_RankType = objs[14] as TMPro.TextMeshProUGUI;
		m_Txt_TrailName = objs[15] as TMPro.TextMeshProUGUI;
		m_Com_RubyRankSelf = new Com_RubyRankSelf();
		m_Com_RubyRankSelf.InitGeneralObjects(objs[16] as ExportUI);
		m_URollv_Rank = objs[17] as UnityEngine.UI.ScrollRect;
		m_Com_RubyRankItem1 = new Com_RubyRankItem();
		m_Com_RubyRankItem1.InitGeneralObjects(objs[18] as ExportUI);
		m_Com_RubyRankItem2 = new Com_RubyRankItem();
		m_Com_RubyRankItem2.InitGeneralObjects(objs[19] as ExportUI);
		m_Com_RubyRankItem3 = new Com_RubyRankItem();
		m_Com_RubyRankItem3.InitGeneralObjects(objs[20] as ExportUI);
		m_Com_RubyRankItem4 = new Com_RubyRankItem();
		m_Com_RubyRankItem4.InitGeneralObjects(objs[21] as ExportUI);
		m_Com_RubyRankItem5 = new Com_RubyRankItem();
		m_Com_RubyRankItem5.InitGeneralObjects(objs[22] as ExportUI);
		m_Com_RubyRankItem6 = new Com_RubyRankItem();
		m_Com_RubyRankItem6.InitGeneralObjects(objs[23] as ExportUI);
		m_Com_RubyRankItem7 = new Com_RubyRankItem();
		m_Com_RubyRankItem7.InitGeneralObjects(objs[24] as ExportUI);
		m_Com_RubyRankItem8 = new Com_RubyRankItem();
		m_Com_RubyRankItem8.InitGeneralObjects(objs[25] as ExportUI);
		m_Com_RubyRankItem9 = new Com_RubyRankItem();
		m_Com_RubyRankItem9.InitGeneralObjects(objs[26] as ExportUI);
		m_Com_RubyRankItem10 = new Com_RubyRankItem();
		m_Com_RubyRankItem10.InitGeneralObjects(objs[27] as ExportUI);
		m_Txt_Time = objs[28] as TMPro.TextMeshProUGUI;
		m_Com_AnimAward = new Com_PetAnimator();
		m_Com_AnimAward.InitGeneralObjects(objs[29] as ExportUI);
		m_Txt_TotleDang = objs[30] as TMPro.TextMeshProUGUI;
		m_Com_AnimBoss = new Com_PetAnimator();
		m_Com_AnimBoss.InitGeneralObjects(objs[31] as ExportUI);
		m_Txt_BossName = objs[32] as TMPro.TextMeshProUGUI;
		m_Txt_FreeTime = objs[33] as TMPro.TextMeshProUGUI;
		m_Com_Money = new Com_Money();
		m_Com_Money.InitGeneralObjects(objs[34] as ExportUI);
		m_Btn_CreateTeam = objs[35] as CustomButton;
		m_Btn_Challenge = objs[36] as CustomButton;
		m_Btn_SelfTeam = objs[37] as CustomButton;
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(objs[38] as ExportUI);
		m_Obj_TeamInfo = objs[39] as GameObject;
		m_Btn_teamInfoBg = objs[40] as UnityEngine.UI.Button;
		m_Btn_CloseEx = objs[41] as CustomButton;
		m_Com_PlayerHead1 = new Com_PlayerHead();
		m_Com_PlayerHead1.InitGeneralObjects(objs[42] as ExportUI);
		m_Com_PlayerHead2 = new Com_PlayerHead();
		m_Com_PlayerHead2.InitGeneralObjects(objs[43] as ExportUI);
		m_Com_PlayerHead3 = new Com_PlayerHead();
		m_Com_PlayerHead3.InitGeneralObjects(objs[44] as ExportUI);
		m_Com_PlayerHead4 = new Com_PlayerHead();
		m_Com_PlayerHead4.InitGeneralObjects(objs[45] as ExportUI);
		m_Com_PlayerHead5 = new Com_PlayerHead();
		m_Com_PlayerHead5.InitGeneralObjects(objs[46] as ExportUI);
		m_Txt_TeamName = objs[47] as TMPro.TextMeshProUGUI;

	}

	/// <summary>
	/// Nested wrappers clear their own bindings before being dropped. Because ClearGeneralObjects
	/// is called on each wrapper, InitGeneralObjects must have run first; otherwise the first call
	/// on a null wrapper throws.
	/// </summary>
	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Btn_Bg = null;
		m_Btn_Close = null;
		m_Txt_Title = null;
		m_Obj_TabList = null;
		m_Tog_Tab_1 = null;
		m_Tog_Tab_2 = null;
		m_Tog_Tab_3 = null;
		m_Tog_Tab_4 = null;
		m_Tog_Tab_5 = null;
		m_Com_Mulit.ClearGeneralObjects();
		m_Com_Mulit = null;
		m_Obj_Default = null;
		m_Com_TipBtn.ClearGeneralObjects();
		m_Com_TipBtn = null;
		m_Tog_Class1 = null;
		m_Tog_Class2 = null;
		m_Txt_RankType = null;
		m_Txt_TrailName = null;
		m_Com_RubyRankSelf.ClearGeneralObjects();
		m_Com_RubyRankSelf = null;
		m_URollv_Rank = null;
		m_Com_RubyRankItem1.ClearGeneralObjects();
		m_Com_RubyRankItem1 = null;
		m_Com_RubyRankItem2.ClearGeneralObjects();
		m_Com_RubyRankItem2 = null;
		m_Com_RubyRankItem3.ClearGeneralObjects();
		m_Com_RubyRankItem3 = null;
		m_Com_RubyRankItem4.ClearGeneralObjects();
		m_Com_RubyRankItem4 = null;
		m_Com_RubyRankItem5.ClearGeneralObjects();
		m_Com_RubyRankItem5 = null;
		m_Com_RubyRankItem6.ClearGeneralObjects();
		m_Com_RubyRankItem6 = null;
		m_Com_RubyRankItem7.ClearGeneralObjects();
		m_Com_RubyRankItem7 = null;
		m_Com_RubyRankItem8.ClearGeneralObjects();
		m_Com_RubyRankItem8 = null;
		m_Com_RubyRankItem9.ClearGeneralObjects();
		m_Com_RubyRankItem9 = null;
		m_Com_RubyRankItem10.ClearGeneralObjects();
		m_Com_RubyRankItem10 = null;
		m_Txt_Time = null;
		m_Com_AnimAward.ClearGeneralObjects();
		m_Com_AnimAward = null;
		m_Txt_TotleDang = null;
		m_Com_AnimBoss.ClearGeneralObjects();
		m_Com_AnimBoss = null;
		m_Txt_BossName = null;
		m_Txt_FreeTime = null;
		m_Com_Money.ClearGeneralObjects();
		m_Com_Money = null;
		m_Btn_CreateTeam = null;
		m_Btn_Challenge = null;
		m_Btn_SelfTeam = null;
		m_Currency.ClearGeneralObjects();
		m_Currency = null;
		m_Obj_TeamInfo = null;
		m_Btn_teamInfoBg = null;
		m_Btn_CloseEx = null;
		m_Com_PlayerHead1.ClearGeneralObjects();
		m_Com_PlayerHead1 = null;
		m_Com_PlayerHead2.ClearGeneralObjects();
		m_Com_PlayerHead2 = null;
		m_Com_PlayerHead3.ClearGeneralObjects();
		m_Com_PlayerHead3 = null;
		m_Com_PlayerHead4.ClearGeneralObjects();
		m_Com_PlayerHead4 = null;
		m_Com_PlayerHead5.ClearGeneralObjects();
		m_Com_PlayerHead5 = null;
		m_Txt_TeamName = null;

	}
}
#endregion

public partial class RubyTrialPanel : UIPanel
{
	/// <summary>
	/// Latest server snapshot. A sync event replaces it as a whole, and no fields are merged.
	/// </summary>
	private Proto_SC_LoopyTrial m_Info;
	/// <summary>
	/// Uid used for the currency display, the paid cost and award claims. It starts as the
	/// snapshot's KUid and then follows the Com_Mulit selection through OnUidChange.
	/// </summary>
	private string m_Uid;

	/// <summary>
	/// The ten rank rows in display order; row i shows rank i+1.
	/// </summary>
	private Com_RubyRankItem[] m_RankItem;
	private Timer m_Timer;
	private cfg.Activity.TbLoopyTrialBaseConfig m_baseConfig;
	private UICharacterEntity mAwardEntity;
	private UICharacterEntity mBossEntity;

	/// <summary>
	/// The five heads of the team popup, filled in order from info.TeamInfo.
	/// </summary>
	private Com_PlayerHead[] m_TeamHead;
	public RubyTrialPanel() : base(EUILayer.FullScreen, EUIRepelType.HideOther, EUIRepelType.Default, 0)
	{
		customRepelGroupId = 511;

	}
	/// <summary>
	/// Stores the snapshot before Open() because OnShow reads m_Info without a null check.
	/// </summary>
	public void Open(Proto_SC_LoopyTrial info)
	{
		m_Info = info;
		m_Uid = info.KUid;
		Open();
	}

	protected override void OnShow()
	{
		m_baseConfig = Manager<cfg.ConfigManager>.Instance.GetTbLoopyTrialBaseConfig();
		TrustEventHandle(Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnEvent));
		// Built here rather than in the constructor because the row and head fields are only bound
		// once InitGeneralObjects has run.
		m_RankItem = new Com_RubyRankItem[] { m_Com_RubyRankItem1, m_Com_RubyRankItem2, m_Com_RubyRankItem3, m_Com_RubyRankItem4, m_Com_RubyRankItem5, m_Com_RubyRankItem6, 
		m_Com_RubyRankItem7, m_Com_RubyRankItem8, m_Com_RubyRankItem9, m_Com_RubyRankItem10 };

		m_TeamHead = new Com_PlayerHead[] { m_Com_PlayerHead1, m_Com_PlayerHead2, m_Com_PlayerHead3, m_Com_PlayerHead4, m_Com_PlayerHead5 };

		// Each tab reacts only when it turns on, so a switch between tabs redraws once for the new
		// tab, not for both.
		m_Tog_Class1.onValueChanged.AddListener((bool ison) =>
		{
			if(ison)
			{
				RefreshRank(1);

			}
		});

		m_Tog_Class2.onValueChanged.AddListener((bool ison) =>
		{
			if (ison)
			{
				RefreshRank(2);

			}
		});

		m_Com_RubyRankSelf.m_Btn_Get.onClick.AddListener(OnClickGetAward);
		m_Btn_CreateTeam.onClick.AddListener(OnClickCreateTeam);
		m_Btn_Challenge.onClick.AddListener(OnClickChallenge);
		m_Btn_SelfTeam.onClick.AddListener(OnClickSelfTeam);
		m_Btn_CloseEx.onClick.AddListener(() =>
		{

			m_Obj_TeamInfo.SetActive(false);

		});
		m_Btn_teamInfoBg.onClick.AddListener(() =>
		{
			m_Obj_TeamInfo.SetActive(false);

		});

		m_Btn_Close.onClick.AddListener(Close);
		m_Btn_Bg.onClick.AddListener(Close);

		// Time from server time (Unix seconds) to the date GetNearestDateByWeek(1, 0, 0) returns.
		// Its whole seconds become the timer's loop count, and OnTimeCountDown reads the remaining
		// count as seconds left.
		TimeSpan datedif = TimeManager.GetNearestDateByWeek(1, 0, 0) - DateTimeOffset.FromUnixTimeSeconds(TimeManager.GetServerTime());

		m_Timer = Timer.Create(OnTimeCountDown, 1, (int)datedif.TotalSeconds);

		m_Timer.Start();
		// Runs once directly so the text is filled before the first tick.
		OnTimeCountDown();
		ShowAwardAndBoss();
		RefreshChallengeTime();

		RefreshRank(1);

		// An empty team Name means there is no team yet: only the create button shows. Otherwise
		// only the challenge button shows.
		bool hasTeam = string.IsNullOrEmpty(m_Info.Name);
		m_Btn_Challenge.gameObject.SetActive(!hasTeam);
		m_Btn_CreateTeam.gameObject.SetActive(hasTeam);

		m_Com_Mulit.Init(OnUidChange);




	}

	/// <summary>
	/// Releases the timer and both model entities, and puts freeTime and m_SelfRank back to their
	/// starting values for the next show. The entities must exist, which ShowAwardAndBoss in OnShow
	/// ensures.
	/// </summary>
	protected override void OnDestroy()
	{
		m_Timer?.Destroy();
		m_Timer = null;
		mAwardEntity.Destroy();
		mAwardEntity = null;
		mBossEntity.Destroy();
		mBossEntity = null;
		freeTime = 0;
		m_SelfRank = -1;
	}

	void OnUidChange(string uid)
	{
		m_Uid = uid;
		m_Currency.SetUid(uid);
	}


	/// <summary>
	/// 1-based position of the player's own team in the most recently drawn list, or -1 when it is
	/// not among the ten rows. OnClickGetAward sends this value.
	/// </summary>
	int m_SelfRank = -1;

	/// <summary>
	/// rankType 1 draws the day list and any other value draws the week list. Entries beyond the
	/// row count are ignored, and rows beyond the entry count are hidden. Example: with 7 entries,
	/// rows 0–6 get ranks 1–7 and rows 7–9 are hidden. If entry 3 carries the team's name,
	/// m_SelfRank becomes 4.
	/// </summary>
	void RefreshRank(int rankType)
	{
		m_Txt_RankType.text = rankType == 1 ? "日排名" : "周排名";
		m_Txt_TrailName.text = rankType == 1 ? "战队" : "奖励";

		Google.Protobuf.Collections.RepeatedField<Proto_LoopyTrialRank> rank;
		if (rankType == 1)
			 rank = m_Info.DayRank;
		else
			rank = m_Info.WeekRank;
		m_SelfRank = -1;
		for (int i = 0; i < m_RankItem.Length; i++)
		{
			if(i < rank.Count)
			{
				m_RankItem[i].SetData(rank[i],i+1, rankType);
				// The own team is matched by name only, so an empty Name can only match an entry
				// whose name is also empty.
				if (rank[i].Name == m_Info.Name)
				{
					m_SelfRank = i + 1;
				}


			}
			else
			{
				m_RankItem[i].collector.gameObject.SetActive(false);
			}
		}


		m_Com_RubyRankSelf.m_Txt_Name.text = string.IsNullOrEmpty(m_Info.Name) ? "无" : m_Info.Name;
		// The claim button shows only on the weekly tab, and only when the team is in the drawn
		// rows and LastWeekGetAward is 0.
		m_Com_RubyRankSelf.m_Btn_Get.gameObject.SetActive(rankType == 2 && m_SelfRank != -1
			&& m_Info.LastWeekGetAward == 0);

		// Shows today's score on either tab.
		m_Com_RubyRankSelf.m_Txt_Num.text = m_Info.TodayScore.ToString();
	}

	void OnClickGetAward()
	{
		// Repeats the flag check the button's visibility used, then sends the claim with the uid
		// and rank from the last redraw.
		if (m_Info.LastWeekGetAward == 0)
		{
			Manager<BountyOfferedManager>.Instance.SendRubyTrialMsg("领取奖励", m_Uid, m_SelfRank);
		}
	}

	void OnTimeCountDown()
	{
		// When the count runs out, the text shows zero and the distance to the target date is
		// taken again. If it is positive, the timer restarts with that many loops so the countdown
		// carries on into the next period; otherwise the timer stays stopped.
		if (m_Timer.CurLoopTimes <= 0)
		{
			m_Timer.Stop();
			m_Txt_Time.text = "剩余结算时间：<color=#FF7E56>0天0小时0分</color>";
			TimeSpan datedif = TimeManager.GetNearestDateByWeek(1, 0, 0) - DateTimeOffset.FromUnixTimeSeconds(TimeManager.GetServerTime());
			if(datedif.TotalSeconds > 0)
			{
				m_Timer.SetLoop((int)datedif.TotalSeconds);
				m_Timer.ReStart();
			}
			return;
		}

		// Example: 90061 loops left give 1 day, 1 hour and 1 minute (86400 + 3600 + 60 + 1), and
		// the leftover second is not shown.
		TimeSpan timeSpan = System.TimeSpan.FromSeconds(m_Timer.CurLoopTimes);
		m_Txt_Time.text = string.Format("剩余结算时间：<color=#FF7E56>{0}天{1}小时{2}分</color>", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
	}

	void ShowAwardAndBoss()
	{
		// New display entities are made on each show and released in OnDestroy.
		mAwardEntity = new UICharacterEntity(m_Com_AnimAward.ToCharacterDisplayer());
		mBossEntity = new UICharacterEntity(m_Com_AnimBoss.ToCharacterDisplayer());
		// The reward model is the first Rank1Award entry, looked up in the enemy table, so the
		// config needs at least one award entry. A missing id leaves its text and model unset.
		int award = m_baseConfig.Rank1Award[0].Id;
		int boss = m_baseConfig.BossId;
		var awardConfig = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(award);
		if (awardConfig != null)
		{
			mAwardEntity.SetPetData(awardConfig, false);
			// Example: stats 20, 30, 25, 15 and 10 sum to 100, and the added 10 gives 110.
			int totalEt = awardConfig.ETBASEVITAL + awardConfig.ETBASESTR + awardConfig.ETBASETGH + awardConfig.ETBASEQUICK + awardConfig.ETBASEMAGIC + 10;


			m_Txt_TotleDang.text = string.Format("总档位上限  <color=#FF7E56>{0}</color>", totalEt);

		}

		var bossConfig = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(boss);
		if (bossConfig != null)
		{
			mBossEntity.SetPetData(bossConfig,false);
			m_Txt_BossName.text = bossConfig.ETNAME;
		}
	}

	int freeTime = 0;
	void RefreshChallengeTime()
	{

		// Clamped at zero. Example: 3 free tries with 5 already used gives -2, which shows as 0
		// and brings up the paid cost.
		int leftTime = m_baseConfig.DayFreeTimes - m_Info.TodayChallengeTimes;
		if (leftTime < 0)
			leftTime = 0;

		this.freeTime = leftTime;

		m_Txt_FreeTime.text = string.Format("{0}次", freeTime);

		if(freeTime == 0)
		{
			m_Com_Money.collector.gameObject.SetActive(true);
			// The PayCost id is cast to the currency enum, and its count is the price shown for
			// the current uid.
			m_Com_Money.SetData(m_Uid, (PROTO_CURRENCY)m_baseConfig.PayCost.Id, m_baseConfig.PayCost.Count, true, "#77C200", "#FF7E56");
		}
		else
			m_Com_Money.collector.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only RubyTrial events are handled, and the Type string picks the action. Other types leave
	/// the panel unchanged.
	/// </summary>
	private void OnEvent(OtherFunctionType type, object obj)
	{
		if(type == OtherFunctionType.RubyTrial)
		{
			var info = obj as Proto_SC_LoopyTrial;
			if(info.Type == "同步数据")
			{
				m_Info = info;
				// Redraws whichever tab is on, so the view stays on the player's chosen ranking.
				if (m_Tog_Class1.isOn)
				{
					RefreshRank(1);
				}
				else
					RefreshRank(2);
				RefreshChallengeTime();

				bool hasTeam = string.IsNullOrEmpty(m_Info.Name);
				m_Btn_Challenge.gameObject.SetActive(!hasTeam);
				m_Btn_CreateTeam.gameObject.SetActive(hasTeam);

			}
			else if(info.Type == "查看战队")
			{
				ShowTeamInfo(info);

			}

		}
	}

	void OnClickCreateTeam()
	{
		UIManager.GetUIPanel<RubyCreateTeamPanel>().Open();
	}

	void OnClickChallenge()
	{
		if(string.IsNullOrEmpty(m_Info.Name))
		{
			Manager<NotifyManager>.Instance.Tip("你还没有战队，无法挑战", false);
			return;
		}

		// A challenge needs a team name and a count of at least 5 from GetTeamMulitCount. Each
		// failed check shows a tip and sends nothing.
		if(Manager<TeamManager>.Instance.GetTeamMulitCount() < 5)
		{
			Manager<NotifyManager>.Instance.Tip("必须5个多控组队才能开启挑战", false);
			return;
		}

		// Sends with the main player's uid rather than m_Uid, then closes the panel.
		Manager<BountyOfferedManager>.Instance.SendRubyTrialMsg("挑战试炼", PlayerDataHolder.MainPlayerUid);

		Close();
	}

	void OnClickSelfTeam()
	{
		if(string.IsNullOrEmpty(m_Info.Name))
		{
			Manager<NotifyManager>.Instance.Tip("你还没有战队，无法查看", false);
			return;
		}

		// The reply comes back as a "查看战队" event and is drawn by ShowTeamInfo.
		Manager<BountyOfferedManager>.Instance.SendRubyTrialMsg("查看战队", PlayerDataHolder.MainPlayerUid);
	}

	void ShowTeamInfo(Proto_SC_LoopyTrial info)
	{
		m_Txt_TeamName.text = "战队名：" + info.Name;
		// Reads TeamInfo[0..4] one-to-one with the heads, so the reply must hold at least five
		// members.
		for (int i = 0; i < m_TeamHead.Length; i++)
		{
			var data = info.TeamInfo[i];
			m_TeamHead[i].SetHead(Manager<RoleManager>.Instance.GetHeadidByAnimId(data.Head));
			m_TeamHead[i].SetBox(data.HeadFrame, data.Level);
			m_TeamHead[i].m_Txt_Level.text = data.Level.ToString();
			m_TeamHead[i].m_Txt_Name.text = data.Name;
			// Clearing first keeps repeated views from stacking handlers on the same head.
			m_TeamHead[i].button.onClick.RemoveAllListeners();
			// A member whose Cdkey equals m_Uid gets a tip instead of a profile query. Each
			// closure captures its own loop-local data.
			if (data.Cdkey != m_Uid)
			{
				m_TeamHead[i].button.onClick.AddListener(() =>
				{
					// The queried profile is passed to ShowPlayerInfo, which opens
					// PlayerInfoPanel.
					PlayerDataHolder.initQueryCharacterInfo(data.Cdkey, null, ShowPlayerInfo);
				});
			}
			else
				m_TeamHead[i].button.onClick.AddListener(() =>
				{
					Manager<NotifyManager>.Instance.Tip("不能查看自己的信息哦！", false);
				});

		}



		m_Obj_TeamInfo.SetActive(true);
	}

	void ShowPlayerInfo(Proto_PlayerInfo info)
	{


		PlayerInfoData data = new PlayerInfoData();
		data.info = info;
		data.ismid = true;
		UIManager.GetUIPanel<PlayerInfoPanel>().Open(data, "");
	}
}
#pragma warning restore 1591
