/*
 * Shows one character's adventure pass (the panel's Chinese name is 战令冒险): a level and experience
 * bar, a horizontally scrolling grid of per-level free and bought rewards, a featured pet from the
 * last level's prize, and a task page split into day, week and season lists. Open(info) stores the
 * server snapshot, and OnShow then wires the widgets and draws everything from m_Info and the
 * prize, level and task config tables. Player actions send requests through
 * ActivityManager.SendAdventurerMsg. The replies come back through OnEvent, which patches m_Info
 * and redraws only the visible tab. Switching character with m_Com_Mulit requests a fresh
 * snapshot, which then replaces m_Info wholesale.
 */
using System.Collections.Generic;
using cfg;
using cfg.Active;
using cfg.Daily;
using cfg.Dungeon;
using Framework;
using Hotfix.Core;
using Moli;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using String = System.String;
using Vector2 = UnityEngine.Vector2;
using Random = UnityEngine.Random;
using cfg.LifeBranch;
using cfg.Pet;
using cfg.PetCultivate;
using UnityEngine.EventSystems;
using System.Linq;
using System;
using System.Resources;
using UnityEngine.Playables;
using UnityEngine.Rendering;

/// <summary>
/// Panel whose widget fields are bound by position from a ReferenceCollector; the order of objs
/// indices must match the prefab's collector, or the `as` casts yield null widgets.
/// </summary>
public class AdventurerPanel : UIPanel, IUIGeneral 
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/adventurerpanel/adventurerpanel.prefab";
	public ReferenceCollector collector;
	public UnityEngine.UI.Button m_Btn_Bg;
	public CustomButton m_Btn_Close;
	public TMPro.TextMeshProUGUI m_Txt_Title;
	public UnityEngine.GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public UnityEngine.GameObject m_Obj_TaskRedDot;
	public TMPro.TextMeshProUGUI m_Txt_TaskCanGetNum;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public UnityEngine.GameObject m_Obj_Default;
	public UnityEngine.GameObject m_Obj_AwardsPage;
	public TMPro.TextMeshProUGUI m_Txt_Level;
	public TMPro.TextMeshProUGUI m_Txt_Season;
	public TMPro.TextMeshProUGUI m_Txt_Time;
	public UnityEngine.UI.Image m_Img_Exp;
	public TMPro.TextMeshProUGUI m_Txt_Exp;
	public CustomButton m_Btn_BuyLevel;
	public UnityEngine.GameObject m_Obj_ExplorerOpen;
	public UnityEngine.GameObject m_Obj_ExplorerNotOpen;
	public CustomButton m_Btn_OpenExplorer;
	public LoopGridScroll m_GRoll_ItemList;
	public TMPro.TextMeshProUGUI m_Txt_Name;
	public CustomButton m_Btn_Detail;
	public UnityEngine.UI.Image m_Img_PetLand;
	public TMPro.TextMeshProUGUI m_Txt_PetLandNum;
	public UnityEngine.UI.Image m_Img_PetFire;
	public TMPro.TextMeshProUGUI m_Txt_PetFireNum;
	public UnityEngine.UI.Image m_Img_PetWater;
	public TMPro.TextMeshProUGUI m_Txt_PetWaterNum;
	public UnityEngine.UI.Image m_Img_PetWind;
	public TMPro.TextMeshProUGUI m_Txt_PetWindNum;
	public Com_Race m_Com_Race;
	public Com_UICharacterDisplay m_Com_PetModel;
	public Com_AdventurerTemp m_Com_AdventurerFixd;
	public UnityEngine.GameObject m_Obj_TaskPage;
	public CustomToggle m_Tog_DailyTask;
	public CustomToggle m_Tog_WeeklyTask;
	public CustomToggle m_Tog_SeasonTask;
	public UnityEngine.UI.ScrollRect m_URollv_TaskList;
	public Com_AdventurerTaskItem m_Com_AdventurerTaskItem;
	public CustomButton m_Btn_OneKey;
	public Com_Currency m_Currency;
	
	/// <summary>
	/// Uid of the character whose data is shown; OnEvent ignores replies for any other uid.
	/// </summary>
	private string m_Uid;
	/// <summary>
	/// Server snapshot that every draw reads; OnEvent patches it in place, except for the "战令冒险"
	/// reply, which replaces it.
	/// </summary>
	private Proto_SC_BattlePassAdventure m_Info;
	private int m_OpenLevel; // 默认显示到的等级进度
	private readonly string m_SeasonMsg = "下赛季即将开启";
	/// <summary>
	/// Countdown timer, created at most once per show and destroyed in OnDestroy.
	/// </summary>
	private Timer m_Timer;
	/// <summary>
	/// Reward-cell wrappers keyed by GameObject instance id, so a recycled grid cell reuses its
	/// wrapper instead of rebinding it.
	/// </summary>
	private Dictionary<int, Com_AdventurerTemp> m_AwardsList;
	/// <summary>
	/// When true, the next RefreshAwardsUI scrolls the grid to the highest claimed free level and
	/// then clears the flag; character switches and OnDestroy set it again.
	/// </summary>
	private bool resetPos = true; // 是否重置位置
	private TbZLAdventruePrizeConfig m_AwardsConfig;
	private TbZLAdventrueLevelConfig m_LevelConfig;
	private UICharacterDisplay mPetDisplay;
	/// <summary>
	/// Content transform of the reward grid's ScrollRect; its x offset drives the pinned reward
	/// cell in OnCellValid.
	/// </summary>
	private Transform m_Content;

	private MEventHandle m_Handle;
	
	public string GetResPath()
	{
		return RESPATH;
	}
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var co = collectorObj.GetComponent<ReferenceCollector>();
		if (co != null)
		{
			InitGeneralObjects(co);
		}
	}

	/// <summary>
	/// Binds each field to a fixed slot of ReferenceMap. Nested components (Com_*) are constructed
	/// here and initialised from their own ExportUI, so ClearGeneralObjects must clear them before
	/// dropping them.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as UnityEngine.UI.Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = objs[3] as UnityEngine.GameObject;
        m_Tog_Tab_1 = objs[4] as CustomToggle;
        m_Tog_Tab_2 = objs[5] as CustomToggle;
        m_Obj_TaskRedDot = objs[6] as UnityEngine.GameObject;
        m_Txt_TaskCanGetNum = objs[7] as TMPro.TextMeshProUGUI;
        m_Tog_Tab_3 = objs[8] as CustomToggle;
        m_Tog_Tab_4 = objs[9] as CustomToggle;
        m_Tog_Tab_5 = objs[10] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[11] as ExportUI); 
        m_Obj_Default = objs[12] as UnityEngine.GameObject;
        m_Obj_AwardsPage = objs[13] as UnityEngine.GameObject;
        m_Txt_Level = objs[14] as TMPro.TextMeshProUGUI;
        m_Txt_Season = objs[15] as TMPro.TextMeshProUGUI;
        m_Txt_Time = objs[16] as TMPro.TextMeshProUGUI;
        m_Img_Exp = objs[17] as UnityEngine.UI.Image;
        m_Txt_Exp = objs[18] as TMPro.TextMeshProUGUI;
        m_Btn_BuyLevel = objs[19] as CustomButton;
        m_Obj_ExplorerOpen = objs[20] as UnityEngine.GameObject;
        m_Obj_ExplorerNotOpen = objs[21] as UnityEngine.GameObject;
        m_Btn_OpenExplorer = objs[22] as CustomButton;
        m_GRoll_ItemList = objs[23] as LoopGridScroll;
        m_Txt_Name = objs[24] as TMPro.TextMeshProUGUI;
        m_Btn_Detail = objs[25] as CustomButton;
        m_Img_PetLand = objs[26] as UnityEngine.UI.Image;
        m_Txt_PetLandNum = objs[27] as TMPro.TextMeshProUGUI;
        m_Img_PetFire = objs[28] as UnityEngine.UI.Image;
        m_Txt_PetFireNum = objs[29] as TMPro.TextMeshProUGUI;
        m_Img_PetWater = objs[30] as UnityEngine.UI.Image;
        m_Txt_PetWaterNum = objs[31] as TMPro.TextMeshProUGUI;
        m_Img_PetWind = objs[32] as UnityEngine.UI.Image;
        m_Txt_PetWindNum = objs[33] as TMPro.TextMeshProUGUI;
        m_Com_Race = new Com_Race();
        m_Com_Race.InitGeneralObjects(objs[34] as ExportUI); 
        m_Com_PetModel = new Com_UICharacterDisplay();
        m_Com_PetModel.InitGeneralObjects(objs[35] as ExportUI); 
        m_Com_AdventurerFixd = new Com_AdventurerTemp();
        m_Com_AdventurerFixd.InitGeneralObjects(objs[36] as ExportUI); 
        m_Obj_TaskPage = objs[37] as UnityEngine.GameObject;
        m_Tog_DailyTask = objs[38] as CustomToggle;
        m_Tog_WeeklyTask = objs[39] as CustomToggle;
        m_Tog_SeasonTask = objs[40] as CustomToggle;
        m_URollv_TaskList = objs[41] as UnityEngine.UI.ScrollRect;
        m_Com_AdventurerTaskItem = new Com_AdventurerTaskItem();
        m_Com_AdventurerTaskItem.InitGeneralObjects(objs[42] as ExportUI); 
        m_Btn_OneKey = objs[43] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[44] as ExportUI); 
	}

	/// <summary>
	/// Mirrors InitGeneralObjects: nested components get ClearGeneralObjects before their field is
	/// nulled, so calling this twice would hit null nested components.
	/// </summary>
	public void ClearGeneralObjects()
	{
		collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Obj_TaskRedDot = null;
        m_Txt_TaskCanGetNum = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Obj_AwardsPage = null;
        m_Txt_Level = null;
        m_Txt_Season = null;
        m_Txt_Time = null;
        m_Img_Exp = null;
        m_Txt_Exp = null;
        m_Btn_BuyLevel = null;
        m_Obj_ExplorerOpen = null;
        m_Obj_ExplorerNotOpen = null;
        m_Btn_OpenExplorer = null;
        m_GRoll_ItemList = null;
        m_Txt_Name = null;
        m_Btn_Detail = null;
        m_Img_PetLand = null;
        m_Txt_PetLandNum = null;
        m_Img_PetFire = null;
        m_Txt_PetFireNum = null;
        m_Img_PetWater = null;
        m_Txt_PetWaterNum = null;
        m_Img_PetWind = null;
        m_Txt_PetWindNum = null;
        m_Com_Race.ClearGeneralObjects();
        m_Com_Race = null;
        m_Com_PetModel.ClearGeneralObjects();
        m_Com_PetModel = null;
        m_Com_AdventurerFixd.ClearGeneralObjects();
        m_Com_AdventurerFixd = null;
        m_Obj_TaskPage = null;
        m_Tog_DailyTask = null;
        m_Tog_WeeklyTask = null;
        m_Tog_SeasonTask = null;
        m_URollv_TaskList = null;
        m_Com_AdventurerTaskItem.ClearGeneralObjects();
        m_Com_AdventurerTaskItem = null;
        m_Btn_OneKey = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
	}
	#region Task
	/// <summary>
	/// Index order matches m_TaskPage (daily, weekly, season), and the strings are the Cls keys
	/// that InitTaskData groups task configs under.
	/// </summary>
	private readonly string[] m_TaskType = { "day", "week", "season" };
	/// <summary>
	/// Task configs grouped by Cls; built lazily on first visit to the task page and dropped in
	/// OnDestroy.
	/// </summary>
	private Dictionary<string, List<ZLAdventrueTaskConfig>> m_TaskDatas;
	/// <summary>
	/// Pooled task rows keyed by display position (0, 1, 2…), not by task id, so rows are reused
	/// across sub-tabs.
	/// </summary>
	private Dictionary<int, Com_AdventurerTaskItem> m_TaskItemDict;
	private CustomToggle[] m_TaskPage;
	/// <summary>
	/// True from Open(info) until the end of OnShow, so OnChangeUid does not re-request data that
	/// was just passed in.
	/// </summary>
	private bool isOpen;
	#endregion
	/// <summary>
	/// Registers the panel on the secondary UI layer with its repel types; customRepelGroupId is a
	/// fixed group value.
	/// </summary>
	public AdventurerPanel() : base(EUILayer.SecondaryUI, EUIRepelType.MainPanel, EUIRepelType.CurrencyPanel)
		{
			customRepelGroupId = 511;
		}

	/// <summary>
	/// 打开战令冒险
	/// </summary>
	public void Open(Proto_SC_BattlePassAdventure info)
	{
		// Must be called instead of the bare Open(), because OnShow dereferences m_Info at once.
		m_Info = info;
		m_Uid = info.KUid;
		isOpen = true;
		Open();
	}

	/// <summary>
	/// Order matters: configs and m_Content must be ready before ShowPetModel, the grid Load and
	/// RefreshAwardsUI use them, and isOpen is cleared only after m_Com_Mulit.Init.
	/// </summary>
	protected override void OnShow()
	{
		m_Handle = Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent);
		m_AwardsList = new Dictionary<int, Com_AdventurerTemp>();
		m_AwardsConfig = Manager<ConfigManager>.Instance.GetTbZLAdventruePrizeConfig();
		m_LevelConfig = Manager<ConfigManager>.Instance.GetTbZLAdventrueLevelConfig();
		m_OpenLevel = 1;
		m_Content = m_GRoll_ItemList.gameObject.GetComponent<ScrollRect>().content;
		m_Tog_Tab_1.onValueChanged.AddListener(OnClickAwardsPage);
		m_Tog_Tab_2.onValueChanged.AddListener(OnClickTaskPage);
		m_Btn_Bg.onClick.AddListener(Close);
		m_Btn_Close.onClick.AddListener(Close);
		m_Btn_OpenExplorer.onClick.AddListener(OnClickOpenExplorer);
		m_Btn_BuyLevel.onClick.AddListener(OnClickBuyLevel);
		m_Btn_OneKey.onClick.AddListener(OnClickOneKeyExp);
		
		ShowEndTime();
		ShowPetModel();
		m_GRoll_ItemList.OnCellValid = OnCellValid;
		// One grid cell per level row; OnCellValid maps cell index i to level i + 1.
		m_GRoll_ItemList.Load(m_LevelConfig.DataList.Count,0);
		
		RefreshAwardsUI();
		CheckTaskState();
		
		m_Com_Mulit.Init(OnChangeUid, "",true);
		isOpen = false;
	}
	
	/// <summary>
	/// Unhooks the activity event first, so no reply lands on a torn-down panel. resetPos returns
	/// to true so the next show scrolls to the last claim.
	/// </summary>
	protected override void OnDestroy()
	{
		Manager<ActivityManager>.Instance.OnEvent.Remove(m_Handle);
		m_Timer?.Destroy();
		m_Timer = null;
		m_Info = null;
		resetPos = true;
		foreach (var item in m_AwardsList.Values)
		{
			item.ClearGeneralObjects();
		}
		m_AwardsList.Clear();
		m_AwardsList = null;
		m_LevelConfig = null;
		m_AwardsConfig = null;
		mPetDisplay?.Destroy();
		mPetDisplay = null;
		
		// task
		m_TaskDatas?.Clear();
		m_TaskDatas = null;
		m_CurTaskType = null;
		if (m_TaskItemDict != null)
		{
			foreach (var item in m_TaskItemDict.Values) {
				item.ClearGeneralObjects();
			}
			m_TaskItemDict.Clear();
			m_TaskItemDict = null;
		}
	}

	/// <summary>
	/// m_Currency follows the selection even when it is rejected. A character below Needlv gets a
	/// tip and the selection reverts. Reselecting the current uid does nothing. A new uid is
	/// recorded, and outside the opening window the panel requests its snapshot and arms resetPos
	/// for the reply.
	/// </summary>
	private void OnChangeUid(string uid)
	{
		var p = PlayerDataHolder.GetPlayerFromUid(uid);
		m_Currency.SetUid(uid);
		if (p.level >= m_Info.Needlv)
		{
			if (m_Uid == uid) return;
			m_Uid = uid;
			if (isOpen) return;
			Manager<ActivityManager>.Instance.SendAdventurerMsg("战令冒险",uid);
			resetPos = true;
		}
		else
		{
			Manager<NotifyManager>.Instance.Tip($"需要角色达到{m_Info.Needlv}级才能参与",false);
			m_Com_Mulit.ReturnLastSelect();
		}
	}
	#region UI
	
	private void ShowEndTime()
	{
		// An Endtime of 0 means no running season, so the next-season message is shown and no
		// timer is started.
		if (m_Info.Endtime == 0)
		{
			m_Txt_Time.text = m_SeasonMsg;
			return;
		}
		// The null guard keeps repeated calls from stacking timers.
		if (m_Timer == null)
		{
			var leftTime = m_Info.Endtime - TimeManager.GetServerTime();
			if (leftTime > 0)
			{
				m_Timer = Timer.Create(OnTimeCountDown, 1.0f, leftTime, false, 1.0f);
				m_Timer.Start();
				// Called once by hand so the text is filled before the first timer tick.
				OnTimeCountDown();
			}
			else
			{
				m_Txt_Time.text = m_SeasonMsg;
			}
		}
	}

	private void OnTimeCountDown()
	{
		// Example: 90061 seconds left gives 1 day, 1 hour, 1 minute; seconds are not shown.
		var leftTime = m_Info.Endtime - TimeManager.GetServerTime();
		if (leftTime > 0)
		{
			var span = TimeSpan.FromSeconds(leftTime);
			m_Txt_Time.text = $"活动倒计时：<color=#F6DC64>{span.Days}天{span.Hours}小时{span.Minutes}分</color>";
		}
		else
		{
			m_Txt_Time.text = m_SeasonMsg;
		}
	}

	private void ShowPetModel()
	{
		// The featured pet comes from the prize row of the last level (level = row count) for this
		// GodId; the display is created only when that row exists.
		ZLAdventruePrizeConfig awards = m_AwardsConfig.Get(m_Info.GodId, m_LevelConfig.DataList.Count);
		if (awards == null) return;
		mPetDisplay = UICharacterDisplay.Create(m_Com_PetModel);
		int petId = -1;
		// The pet is the free prize entry with Type 2; if several match, the last one wins, and
		// with none the model stays empty.
		for (int i = 0; i < awards.PrizeFree.Count; i++)
		{
			if (awards.PrizeFree[i].Type == 2) // 魔灵
				petId = awards.PrizeFree[i].Id;
		}

		if (petId != -1)
		{
			var petBase = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(petId);
			if (petBase != null)
			{
				mPetDisplay.SetCharacter((uint)petBase.ETIMGNUMBER);
				m_Img_PetLand.gameObject.SetActive(petBase.ETEARTHAT > 0);
				// Element values are divided by 10 for display, e.g. 35 shows as 3.5; an icon is
				// hidden when its value is 0 or less.
				m_Txt_PetLandNum.text = $"{petBase.ETEARTHAT/10f}";
				m_Img_PetWater.gameObject.SetActive(petBase.ETWATERAT > 0);
				m_Txt_PetWaterNum.text = $"{petBase.ETWATERAT/10f}";
				m_Img_PetFire.gameObject.SetActive(petBase.ETFIREAT > 0);
				m_Txt_PetFireNum.text = $"{petBase.ETFIREAT/10f}";
				m_Img_PetWind.gameObject.SetActive(petBase.ETWINDAT > 0);
				m_Txt_PetWindNum.text = $"{petBase.ETWINDAT/10f}";
				m_Com_Race.SetData(petBase.ETTRIBE);
				m_Txt_Name.text = petBase.ETNAME;
				// The lambda captures petId, so the detail button opens this pet's template.
				m_Btn_Detail.onClick.AddListener(() =>
				{
					Manager<PetManager>.Instance.ShowPetTemplate(petId);
				});
			}
		}
	}
	
	private void RefreshAwardsUI()
	{
		m_Txt_Level.text = $"{m_Info.Level}";
		m_Obj_ExplorerOpen.gameObject.SetActive(m_Info.AdvBuy);
		m_Obj_ExplorerNotOpen.gameObject.SetActive(!m_Info.AdvBuy);
		// At the top level there is no next row to measure against, so the bar is pinned full.
		if (m_Info.Level == m_LevelConfig.DataList.Count)
		{
			m_Txt_Exp.text = "MAX";
			m_Img_Exp.fillAmount = 1.0f;
		}
		else
		{
			// Progress is relative to the current level's threshold. Example: cur.Exp 100,
			// next.Exp 250, m_Info.Exp 160 gives "60/150" and a fill of 0.4.
			var cur = m_LevelConfig.GetOrDefault(m_Info.Level);
			var next = m_LevelConfig.GetOrDefault(m_Info.Level + 1);
			if (next != null)
			{
				var curExp = m_Info.Exp - cur.Exp;
				var need = next.Exp - cur.Exp;
				m_Txt_Exp.text = $"{curExp}/{need}";
				m_Img_Exp.fillAmount = (float)curExp / (float)need;
			}
		}
		// 有经验刷新位置
		if (resetPos)
		{
			// Finds the highest level whose free reward is marked claimed; with none it stays 0.
			// The scroll is deferred three frames, after the grid has loaded.
			int lastGetLevel = 0;
			foreach (KeyValuePair<int,bool> pair in m_Info.GetsFree)
			{
				if(pair.Value) 
					if (pair.Key > lastGetLevel)
						lastGetLevel = pair.Key;
			}
			CommonUtils.DelayFrameDoAction(3, () =>
			{
				m_GRoll_ItemList.ScrollTo(lastGetLevel);
			});
			resetPos = false;
		}
	}
	#endregion
	
	private void OnCellValid(int index, GameObject obj)
	{
		// Cell indices start at 0 while levels start at 1.
		var level = index + 1;
		ZLAdventruePrizeConfig awards = m_AwardsConfig.Get(m_Info.GodId, level);
		var instanceId = obj.GetInstanceID();
		Com_AdventurerTemp tempCell;
		if (m_AwardsList.ContainsKey(instanceId))
			tempCell = m_AwardsList[instanceId];
		else
		{
			tempCell = new Com_AdventurerTemp();
			tempCell.InitGeneralObjects(obj);
			m_AwardsList.Add(instanceId, tempCell);
		}
		// A level missing from GetsFree or GetsBuys counts as unclaimed.
		bool isGet = m_Info.GetsFree.ContainsKey(level) && m_Info.GetsFree[level];
		bool isGetBuy = m_Info.GetsBuys.ContainsKey(level) && m_Info.GetsBuys[level];
		if(awards != null)
			tempCell.SetData(awards, isGet, isGetBuy, m_Info.Level, m_Info.AdvBuy, GetAwardsCallback);
		
		// 刷新固定格
		var contentPos = System.Math.Abs(m_Content.localPosition.x);
		var rect = m_GRoll_ItemList.transform as RectTransform;
		var currentCell = (int)((contentPos - rect.sizeDelta.x/2 + rect.sizeDelta.x)/1040f+1)*10;
		if (currentCell > m_LevelConfig.DataList.Count)
			currentCell = m_LevelConfig.DataList.Count;
		ZLAdventruePrizeConfig fixdAwards = m_AwardsConfig.Get(m_Info.GodId, currentCell);
		if(fixdAwards != null)
			m_Com_AdventurerFixd.SetAwardsData(fixdAwards);
	}

	/// <summary>
	/// Only sends the claim request; the cell changes when OnEvent receives the "领取奖励" reply.
	/// </summary>
	private void GetAwardsCallback(int level)
	{
		Manager<ActivityManager>.Instance.SendAdventurerMsg("领取奖励",m_Uid,level);
	}
	
	#region 页签切换
	
	/// <summary>
	/// Both tab handlers act only on the toggle that turned on, so the toggle turning off does not
	/// redraw a page.
	/// </summary>
	private void OnClickAwardsPage(bool ison)
	{
		if (ison)
		{
			m_Obj_AwardsPage.SetActive(true);
			m_Obj_TaskPage.SetActive(false);
			RefreshAwardsUI();
		}
	}

	private void OnClickTaskPage(bool ison)
	{
		if (ison)
		{
			m_Obj_AwardsPage.SetActive(false);
			m_Obj_TaskPage.SetActive(true);
			RefreshTaskUI();
		}
	}

	#endregion
	
	/// <summary>
	/// 点击开启探险者
	/// </summary>
	private void OnClickOpenExplorer()
	{
		UIManager.GetUIPanel<AdventurerUnLockPanel>().Open(m_Uid);
	}

	/// <summary>
	/// 点击购买等级
	/// </summary>
	private void OnClickBuyLevel()
	{
		// Checked here so the buy panel never opens at the top level.
		if (m_Info.Level >= m_LevelConfig.DataList.Count)
		{
			Manager<NotifyManager>.Instance.Tip("已达到最大等级，无需购买", false);
			return;
		}
		UIManager.GetUIPanel<AdventurerBuyLevelPanel>().Open(m_Uid,m_Info.GodId,m_Info.Level,m_Info.AdvBuy);
	}
	
	/// <summary>
	/// Dispatches on info.Type. Each branch copies only the fields that reply type carries into
	/// m_Info, and redraws only when the relevant tab is visible.
	/// </summary>
	private void OnEvent(ACTIVITY_TYPE_EVENT type,object obj)
	{
		if (type == ACTIVITY_TYPE_EVENT.Adventurer)
		{
			var info = obj as Proto_SC_BattlePassAdventure;
			if (info.KUid == m_Uid)
			{
				if (info.Type == "领取奖励")
				{
					// The maps are refilled rather than replaced, so m_Info stays the same object;
					// if tab 1 is off, only the data changes.
					m_Info.GetsFree.Clear();
					m_Info.GetsBuys.Clear();
					foreach (var kvp in info.GetsFree)
					{
						m_Info.GetsFree.Add(kvp.Key, kvp.Value);
					}
					foreach (var kvp in info.GetsBuys)
					{
						m_Info.GetsBuys.Add(kvp.Key, kvp.Value);
					}

					if (m_Tog_Tab_1.IsOn)
					{
						m_GRoll_ItemList.Refresh();
						return;
					}
				} 
				else if (info.Type == "领取经验" || info.Type == "购买等级")
				{
					// An experience claim also replaces the claimed-task set and recounts the red
					// dot. The level-bar code below repeats RefreshAwardsUI's logic but detects
					// the top level by the missing next row.
					m_Info.Level = info.Level;
					m_Info.Exp = info.Exp;
					if (info.Type == "领取经验")
					{
						m_Info.Tgstatus.Clear();
						foreach (var kvp in info.Tgstatus)
						{
							m_Info.Tgstatus.Add(kvp.Key, kvp.Value);
						}
						CheckTaskState();
						m_GRoll_ItemList.Refresh();
					}
					if (m_Tog_Tab_1.IsOn)
					{
						m_Txt_Level.text = $"{m_Info.Level}";
						var cur = m_LevelConfig.GetOrDefault(m_Info.Level);
						var next = m_LevelConfig.GetOrDefault(m_Info.Level + 1);
						if (next != null)
						{
							var curExp = m_Info.Exp - cur.Exp;
							var need = next.Exp - cur.Exp;
							m_Txt_Exp.text = $"{curExp}/{need}";
							m_Img_Exp.fillAmount = (float)curExp / (float)need;
						}
						else
						{
							m_Txt_Exp.text = "MAX";
							m_Img_Exp.fillAmount = 1.0f;
						}
						m_GRoll_ItemList.Refresh();
					}
					else if (m_Tog_Tab_2.IsOn)
					{
						RefreshTaskUI();
					}
				} 
				else if (info.Type == "激活探险家") 
				{
					// 激活探险家
					m_Info.AdvBuy = info.AdvBuy;
					m_GRoll_ItemList.Refresh();
				}
				else if (info.Type == "战令冒险")
				{
					// A full snapshot, typically the reply to a character switch; the active tab's
					// IsOn is re-assigned so its page redraws from the new data.
					m_Info = info;
					if (m_Tog_Tab_1.IsOn)
					{
						m_Tog_Tab_1.IsOn = true;
					}
					else if (m_Tog_Tab_2.IsOn)
					{
						m_Tog_Tab_2.IsOn = true;
					}
					CheckTaskState(); 
					m_GRoll_ItemList.Refresh();
				}
			}
		}
	}
	/// <summary>
	/// Re-assigns IsOn on whichever task sub-toggle is already on, so the list redraws; if none is
	/// on, no list is drawn.
	/// </summary>
	private void RefreshTaskUI()
	{
		InitTaskData();
		for (int i = 0; i < m_TaskPage.Length; i++)
		{
			if (m_TaskPage[i].isOn)
			{
				m_TaskPage[i].IsOn = true;
			}
		}
	}

	#region Task Function

	/// <summary>
	/// Runs its body only once per show: it groups configs by Cls and attaches the sub-tab
	/// listeners. Later calls keep the existing data.
	/// </summary>
	private void InitTaskData()
	{
		if (m_TaskDatas == null)
		{
			var taskDatas = Manager<ConfigManager>.Instance.GetTbZLAdventrueTaskConfig().DataList;
			m_TaskDatas = new Dictionary<string, List<ZLAdventrueTaskConfig>>();
			m_TaskItemDict = new Dictionary<int, Com_AdventurerTaskItem>();
			for (int i = 0; i < taskDatas.Count; i++)
			{
				var item = taskDatas[i];
				if (!m_TaskDatas.ContainsKey(item.Cls))
				{
					m_TaskDatas.Add(item.Cls, new List<ZLAdventrueTaskConfig>());
				}
				m_TaskDatas[item.Cls].Add(item);
			}

			m_TaskPage = new[] { m_Tog_DailyTask, m_Tog_WeeklyTask, m_Tog_SeasonTask };
			for (int i = 0; i < m_TaskPage.Length; i++)
			{
				// idx copies the loop variable, so each lambda passes its own page index.
				int idx = i;
				m_TaskPage[i].onValueChanged.AddListener((ison) =>
				{
					if (ison)
					{
						OnClickTaskPage(idx);
					}
				});
			}
		}
	}
	
	/// <summary>
	/// Hides every pooled row, then refills rows 0..n-1 in sorted order; rows beyond the new count
	/// stay hidden.
	/// </summary>
	private void OnClickTaskPage(int index)
	{
		foreach (var item in m_TaskItemDict.Values)
		{
			item.collector.gameObject.SetActive(false);
		}
		var type = m_TaskType[index];
		m_CurTaskType = type;
		if (m_TaskDatas.TryGetValue(type, out var configs))
		{
			// State per task: 2 if claimed, otherwise 0 when progress reaches NeedNum and 1 when
			// it does not; tasks with no progress entry count as 0 progress.
			Dictionary<int,int> taskStateDic = new Dictionary<int, int>();
			for (int i = 0; i < configs.Count; i++)
			{
				var config = configs[i];
				var prog = m_Info.Tprogres.ContainsKey(config.Id) ? m_Info.Tprogres[config.Id] : 0;
				if (m_Info.Tgstatus.ContainsKey(config.Id))
				{
					taskStateDic[config.Id] = 2; // 已领取
				}
				else
				{
					taskStateDic[config.Id] = prog >= config.NeedNum ? 0 : 1; // 0 可领取，1 未完成
				}
			}
			// 排序 0 > 1 > 2
			var orderConfigs = configs.OrderBy(item => taskStateDic[item.Id]).ThenBy(item => item.Id);

			int index1 = 0;
			foreach (var config in orderConfigs)
			{
				Com_AdventurerTaskItem cell;
				if (m_TaskItemDict.ContainsKey(index1))
					cell = m_TaskItemDict[index1];
				else
				{
					// New rows are cloned from the template item under the scroll content and kept
					// for reuse.
					var obj = GameObject.Instantiate(m_Com_AdventurerTaskItem.collector.gameObject,m_URollv_TaskList.content);
					cell= new Com_AdventurerTaskItem();
					cell.InitGeneralObjects(obj);
					m_TaskItemDict.Add(index1, cell);
				}
				var prog = m_Info.Tprogres.ContainsKey(config.Id) ? m_Info.Tprogres[config.Id] : 0;
				var isGet = m_Info.Tgstatus.ContainsKey(config.Id);
				// Each row gets Close as its callback, so a row action can close this panel.
				cell.SetData(config, prog, isGet, m_Uid,Close);
				cell.collector.gameObject.SetActive(true);
				index1++;
			}
		}
	}

	/// <summary>
	/// The task type of the last shown sub-tab; it stays null until a sub-tab is opened, and the
	/// one-key claim sends it as is.
	/// </summary>
	private string m_CurTaskType;
	/// <summary>
	/// 点击一键领取
	/// </summary>
	private void OnClickOneKeyExp()
	{
		Manager<ActivityManager>.Instance.SendAdventurerMsg("全部经验",m_Uid,0,m_CurTaskType);
	}

	/// <summary>
	/// 检查任务状态，显示小红点或者"可领奖数"
	/// </summary>
	private void CheckTaskState()
	{
		var taskDatas = Manager<ConfigManager>.Instance.GetTbZLAdventrueTaskConfig().DataList;
		int taskCanGetNum = 0;
		for (int i = 0; i < taskDatas.Count; i++)
		{
			var item = taskDatas[i];
			if (!m_Info.Tgstatus.ContainsKey(item.Id))
			{
				var prog = m_Info.Tprogres.ContainsKey(item.Id) ? m_Info.Tprogres[item.Id] : 0;
				if (prog >= item.NeedNum)
				{
					taskCanGetNum++;
				}
			}
		}

		if (taskCanGetNum > 0)
		{
			m_Obj_TaskRedDot.SetActive(true);
			m_Txt_TaskCanGetNum.text = taskCanGetNum.ToString();
		}
		else
		{
			m_Obj_TaskRedDot.SetActive(false);
		}
	}
	#endregion
}
