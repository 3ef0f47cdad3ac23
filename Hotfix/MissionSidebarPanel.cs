/*
 * Sidebar panel that shows one of several sections at a time: task list, team or create-team,
 * family or team ranking, family battle list, dungeon info child panel, flurry PK ranking or dojo.
 * Each section is picked by its own toggle. InitGeneralObjects must run before OnShow, because
 * OnShow reads the fields it fills to cache rects and attach the toggle and arrow listeners.
 * Minimap map-change events decide which toggles are visible and which one is switched on.
 * PlayShow slides and fades the content with DOTween, both for the arrow button's collapse and
 * expand and for repel and cancel-repel. OnDestroy removes the map listener, closes the child
 * panel and kills the stored tweens.
 */
using System.Collections.Generic;
using DG.Tweening;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using cfg.Active;
using cfg.Other;
using static Manager<cfg.ConfigManager>;

public class MissionSidebarPanel : UIPanel, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/missionsidebarpanel.prefab";

	public GameObject m_Obj_Main1;
	public GameObject m_Obj_Main;

	public GameObject m_Obj_GuildBar;

	public CustomToggle m_Tog_Task;
	public CustomToggle m_Tog_FlurryPK;
	public CustomToggle m_Tog_Ectype;
	public CustomToggle m_Tog_DoJo;
	public CustomToggle m_Tog_Team;
	public CustomToggle m_Tog_FamilyRank;
	public CustomToggle m_Tog_TeamRank;
	public CustomToggle m_Tog_FamilyBattle;

	public Com_Task m_Com_Task;
	public Com_Team m_Com_Team;
	public Com_CreateTeam m_Com_CreateTeam;
	public Com_RankSmall m_Com_RankSmall;
	public Com_FamilyBattleList m_Com_FamilyBattleList;

    public Com_FlurryPKRank m_Com_FlurryPKRank;
	public Com_HunderDoJoPanel m_Com_HunderDoJoPanel;

	public CustomButton m_Btn_RightArrow;

	/// <summary>
	/// Whether the arrow button last left the sidebar expanded; starts true and is flipped by
	/// OnClickRightArrow. PlayShow's open path reads it so the arrow faces the right way after a
	/// cancel-repel.
	/// </summary>
	bool isExpand = true;

	private RectTransform m_MainRect;
	private RectTransform m_MainRect1;

	private RectTransform m_RightArrowRect;
	
	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// One-shot guard for the arrow rotation inside a show tween's OnUpdate. PlayShow resets it to
	/// false before a show, and the rotation is applied once the tween's elapsed time reaches
	/// targetTimeForCallback (0.05 s), or 0.02 s in open mode.
	/// </summary>
	bool callbackExecuted = false;
	float targetTimeForCallback = 0.05f;

	public ReferenceCollector collector;
	/// <summary>
	/// If the object has no ReferenceCollector, nothing is assigned and every field stays null, so
	/// a later OnShow would fail on the first dereference.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
			InitGeneralObjects(collector);
        }
	}

	/// <summary>
	/// The indices 0 to 18 are tied to the order of entries in the prefab's ReferenceCollector. An
	/// `as` cast yields null instead of throwing when an entry has the wrong type. Each Com_
	/// section is created new here and bound to its own ExportUI entry.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
        var data = collector.ReferenceMap;
		m_Obj_Main1 = data[0] as GameObject;
		m_Obj_Main = data[1] as GameObject;
		m_Obj_GuildBar = data[2] as GameObject;
		m_Tog_Task = data[3] as CustomToggle;
		m_Tog_FlurryPK = data[4] as CustomToggle;
		m_Tog_Ectype = data[5] as CustomToggle;
		m_Tog_DoJo = data[6] as CustomToggle;
		m_Tog_Team = data[7] as CustomToggle;
		m_Tog_FamilyRank = data[8] as CustomToggle;
		m_Tog_TeamRank = data[9] as CustomToggle;
		m_Tog_FamilyBattle = data[10] as CustomToggle;
		m_Com_Task = new Com_Task();
		m_Com_Task.InitGeneralObjects(data[11] as ExportUI);
		m_Com_Team = new Com_Team();
		m_Com_Team.InitGeneralObjects(data[12] as ExportUI);
		m_Com_CreateTeam = new Com_CreateTeam();
		m_Com_CreateTeam.InitGeneralObjects(data[13] as ExportUI);
		m_Com_RankSmall = new Com_RankSmall();
		m_Com_RankSmall.InitGeneralObjects(data[14] as ExportUI);
		m_Com_FamilyBattleList = new Com_FamilyBattleList();
		m_Com_FamilyBattleList.InitGeneralObjects(data[15] as ExportUI);
		m_Com_FlurryPKRank = new Com_FlurryPKRank();
		m_Com_FlurryPKRank.InitGeneralObjects(data[16] as ExportUI);
		m_Com_HunderDoJoPanel = new Com_HunderDoJoPanel();
		m_Com_HunderDoJoPanel.InitGeneralObjects(data[17] as ExportUI);
		m_Btn_RightArrow = data[18] as CustomButton;
	}
	
	/// <summary>
	/// Calls into every Com_ section before dropping it, so InitGeneralObjects must have run first.
	/// </summary>
	public void ClearGeneralObjects(){
		this.collector = null;
		m_Obj_Main1 = null;
		m_Obj_Main = null;
		m_Obj_GuildBar = null;
		m_Tog_Task = null;
		m_Tog_FlurryPK = null;
		m_Tog_Ectype = null;
		m_Tog_DoJo = null;
		m_Tog_Team = null;
		m_Tog_FamilyRank = null;
		m_Tog_TeamRank = null;
		m_Tog_FamilyBattle = null;
		m_Com_Task.ClearGeneralObjects();
		m_Com_Task = null;
		m_Com_Team.ClearGeneralObjects();
		m_Com_Team = null;
		m_Com_CreateTeam.ClearGeneralObjects();
		m_Com_CreateTeam = null;
		m_Com_RankSmall.ClearGeneralObjects();
		m_Com_RankSmall = null;
		m_Com_FamilyBattleList.ClearGeneralObjects();
		m_Com_FamilyBattleList = null;
		m_Com_FlurryPKRank.ClearGeneralObjects();
		m_Com_FlurryPKRank = null;
		m_Com_HunderDoJoPanel.ClearGeneralObjects();
		m_Com_HunderDoJoPanel = null;
		m_Btn_RightArrow = null;
	}

    public MissionSidebarPanel()
		: base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.CustomAll, 0)
	{
		// Sets the base panel's custom repel group id; the value is used as given.
		base.customRepelGroupId = 32;
	}

    protected override void OnShow()
	{
		// Cached for PlayShow. TaskRect is shared with TaskManager while the panel lives and
		// cleared in OnDestroy.
		m_RightArrowRect = m_Btn_RightArrow.GetComponent<RectTransform>();
		m_MainRect = m_Obj_Main.GetComponent<RectTransform>();
		m_MainRect1 = m_Obj_Main1.GetComponent<RectTransform>();
		Manager<TaskManager>.Instance.TaskRect = m_MainRect;
		m_Btn_RightArrow.onClick.AddListener(OnClickRightArrow);
		
		m_Tog_Task.onValueChanged.AddListener(OnClickTask);
		m_Tog_Team.onValueChanged.AddListener(OnClickTeam);
		m_Tog_FamilyRank.onValueChanged.AddListener(OnClickFamilyRank);
		m_Tog_TeamRank.onValueChanged.AddListener(OnClickTeamRank);
		m_Tog_FamilyBattle.onValueChanged.AddListener(OnClickFamilyBattle);
		m_Tog_Ectype.onValueChanged.AddListener(OnClickEctype);
		m_Tog_FlurryPK.onValueChanged.AddListener(OnClickFlurryPK);
		m_Tog_DoJo.onValueChanged.AddListener(OnClickDoJo);

        // The listeners are already attached at this point, so if setting IsOn raises
        // onValueChanged, OnClickTask runs and shows the task section.
        m_Tog_Task.IsOn = true;

		//默认刷新
		m_Com_Team.SetData(m_Tog_Team);
		// Both team views get the same team toggle, since OnClickTeam chooses between them.
		m_Com_CreateTeam.SetData(m_Tog_Team);
        NeedUpdate = true;

        // The handle is kept so OnDestroy can remove exactly this listener.
        m_Event = Manager<MiniMapManager>.Instance.OnEvent.Add(OnMapChange);

		// On layouts that need the main UI scaled, the outer container is scaled and pinned at y =
		// -116.
		if (AppManager.NeedsMainUIScale())
		{
			m_Obj_Main1.transform.localScale = AppManager.ScaleUI;
			var bg = m_Obj_Main1.GetComponent<RectTransform>();
			var v = bg.anchoredPosition;
			v.y = -116f;
			bg.anchoredPosition = v;
		}
	}

	protected override void OnDestroy()
	{
		// Tweens are killed here so their OnUpdate and OnComplete callbacks do not run against
		// references this method has just nulled.
		Manager<TaskManager>.Instance.TaskRect = null;
		m_MainRect = null;
		m_MainRect1 = null;
		m_RightArrowRect = null;
		Manager<MiniMapManager>.Instance.OnEvent.Remove(m_Event);
		m_Event = null;
		m_ChildEctypeInfoPanel?.Close();
		m_ChildEctypeInfoPanel = null;
        m_Tween1?.Kill();
		m_Tween1 = null;
        m_Tween2?.Kill();
		m_Tween2 = null;
        m_Tween3?.Kill();
		m_Tween3 = null;
	}

    protected override void OnCustomCancelRepel()
	{
		// Waits four frames, then plays the short open-mode show that brings the outer container
		// back to x = -5.
		CommonUtils.DelayFrameDoAction(4, () =>
		{
			PlayShow(true, true);
		});
	}

	protected override void OnCustomRepel()
    {
		// Hides everything at once. After four frames the open-mode hide slides the outer
		// container to x = 250, and its completion deactivates m_Obj_Main.
		m_Btn_RightArrow.gameObject.SetActive(false);
		m_Obj_Main1.SetActive(false);
		m_Obj_Main.SetActive(false);
		CommonUtils.DelayFrameDoAction(4, () =>
		{
			PlayShow(false, true);
		});
	}


    /// <summary>
    /// Set after the task tab is switched on and cleared by every other tab. A later on-event for
    /// the task toggle, with no other tab in between, opens the full taskPanel instead of
    /// re-showing the task section.
    /// </summary>
    bool isOpenClickTask = false;

    private void OnClickTask(bool ison)
    {
        if (ison)
        {
            if (isOpenClickTask)
            {
                UIManager.GetUIPanel<taskPanel>().Open();
            }
            else
            {
                m_Com_Task.collector.gameObject.SetActive(true);
                m_Com_CreateTeam.collector.gameObject.SetActive(false);
                m_Com_Team.collector.gameObject.SetActive(false);
                m_Com_RankSmall.collector.gameObject.SetActive(false);
                m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
                m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
                m_Com_HunderDoJoPanel.collector.gameObject.SetActive(false);
            }
            isOpenClickTask = true;
        }
    }
    private void OnClickTeam(bool ison)
	{
		if (ison)
		{
			m_Com_Task.collector.gameObject.SetActive(false);
			m_Com_RankSmall.collector.gameObject.SetActive(false);
			m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
			// hasTeam is true when teamData is null, its first entry is null, or that entry's
			// UseFlag is 0. When true, the create-team view is shown; otherwise the team view is
			// shown and refreshed.
			var hasTeam = PlayerDataHolder.teamData == null || PlayerDataHolder.teamData[0] == null || PlayerDataHolder.teamData[0].UseFlag == 0;
			m_Com_CreateTeam.collector.gameObject.SetActive(hasTeam);
			m_Com_Team.collector.gameObject.SetActive(!hasTeam);
			m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
			m_Com_HunderDoJoPanel.collector.gameObject.SetActive(false);
			if (!hasTeam)
				m_Com_Team.RefreshUi();
            isOpenClickTask = false;
		}
    }
    private void OnClickFamilyRank(bool ison)
    {
        if (ison)
        {
            m_Com_Task.collector.gameObject.SetActive(false);
            m_Com_CreateTeam.collector.gameObject.SetActive(false);
            m_Com_Team.collector.gameObject.SetActive(false);
            m_Com_RankSmall.collector.gameObject.SetActive(true);
            m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
            m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
            m_Com_HunderDoJoPanel.collector.gameObject.SetActive(false);
            isOpenClickTask = false;
            m_Com_RankSmall.ShowFamilyList();
        }
		else
		{
			// Switching the family ranking tab off hides the shared ranking section.
			// OnClickTeamRank does the same.
			m_Com_RankSmall.Hide();
		}
	}

	private void OnClickTeamRank(bool ison)
	{
		if (ison)
		{
			m_Com_Task.collector.gameObject.SetActive(false);
			m_Com_CreateTeam.collector.gameObject.SetActive(false);
			m_Com_Team.collector.gameObject.SetActive(false);
			m_Com_RankSmall.collector.gameObject.SetActive(true);
			m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
			m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
			m_Com_HunderDoJoPanel.collector.gameObject.SetActive(false);
			isOpenClickTask = false;
			m_Com_RankSmall.ShowTeamList();
		}
		else
		{
			m_Com_RankSmall.Hide();
		}
	}
	private void OnClickFamilyBattle(bool ison)
	{
		if (ison)
		{
			m_Com_Task.collector.gameObject.SetActive(false);
			m_Com_CreateTeam.collector.gameObject.SetActive(false);
			m_Com_Team.collector.gameObject.SetActive(false);
			m_Com_RankSmall.collector.gameObject.SetActive(false);
			m_Com_FamilyBattleList.collector.gameObject.SetActive(true);
			m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
			m_Com_HunderDoJoPanel.collector.gameObject.SetActive(false);
			isOpenClickTask = false;
			m_Com_FamilyBattleList.RefreshData();
		}
        else
        {
			m_Com_RankSmall.Hide();
		}
	}
	

    /// <summary>
    /// Kept so the dungeon tab can hide and unhide the child panel rather than reopen it, and so
    /// OnDestroy or leaving a tower map can close it.
    /// </summary>
    ChildEctypeInfoPanel m_ChildEctypeInfoPanel = null;

    private void OnClickEctype(bool ison)
	{
		if (ison)
		{
			m_Com_Task.collector.gameObject.SetActive(false);
			m_Com_CreateTeam.collector.gameObject.SetActive(false);
			m_Com_Team.collector.gameObject.SetActive(false);
			m_Com_RankSmall.collector.gameObject.SetActive(false);
			m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
			m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
			m_Com_HunderDoJoPanel.collector.gameObject.SetActive(false);
			isOpenClickTask = false;

			m_ChildEctypeInfoPanel = UIManager.GetChildPanel<ChildEctypeInfoPanel>();
			// The first time, the child panel opens under m_Obj_Main. If it is already showing, it
			// is only unhidden.
			if (m_ChildEctypeInfoPanel.eUIState != EUIState.Showing)
			{
				m_ChildEctypeInfoPanel.Open(this, m_Obj_Main.transform);
			}
			else
			{
				m_ChildEctypeInfoPanel.SetHide(false);
			}
		}
        else
        {
            // Hides the child panel, which stays open, when the dungeon tab is switched off.
            m_ChildEctypeInfoPanel.SetHide(true);
		}
    }

    private void OnClickFlurryPK(bool ison)
	{
		if(ison)
        {
			m_Com_Task.collector.gameObject.SetActive(false);
			m_Com_CreateTeam.collector.gameObject.SetActive(false);
			m_Com_Team.collector.gameObject.SetActive(false);
			m_Com_RankSmall.collector.gameObject.SetActive(false);
			m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
			m_Com_FlurryPKRank.collector.gameObject.SetActive(true);
			m_Com_HunderDoJoPanel.collector.gameObject.SetActive(false);
			isOpenClickTask = false;
		}
	}

	private void OnClickDoJo(bool ison)
	{
		if(ison)
        {
			m_Com_Task.collector.gameObject.SetActive(false);
			m_Com_CreateTeam.collector.gameObject.SetActive(false);
			m_Com_Team.collector.gameObject.SetActive(false);
			m_Com_RankSmall.collector.gameObject.SetActive(false);
			m_Com_FamilyBattleList.collector.gameObject.SetActive(false);
			m_Com_FlurryPKRank.collector.gameObject.SetActive(false);
			m_Com_HunderDoJoPanel.collector.gameObject.SetActive(true);
			isOpenClickTask = false;
		}
	}

	/// <summary>
	/// m_Tween1 is the current show tween, m_Tween2 the open-mode hide and m_Tween3 the arrow-mode
	/// hide. The arrow-rect and fade tweens are not stored, so they are neither paused nor killed.
	/// </summary>
	Tween m_Tween1;
	Tween m_Tween2;
	Tween m_Tween3;

    /// <summary>
    /// flg picks show or hide. open picks the repel path, which moves the outer container
    /// m_MainRect1 with a 0.05 s duration, or the arrow path, which moves m_MainRect together with
    /// the arrow rect and a fade. Example, arrow collapse: the arrow goes to x = -25 in 0.17 s, the
    /// content to x = 400 in 0.15 s, the alpha to 0 in 0.17 s, and the arrow flips to 180° at once;
    /// on completion m_Obj_Main is deactivated.
    /// </summary>
    private void PlayShow(bool flg, bool open = false)
	{
		float duration = 0.17f;
		float duration1 = 0.15f;
		float ttime = targetTimeForCallback;
		// Pausing the previous tweens stops a pending hide's OnComplete from deactivating
		// m_Obj_Main after a newer show has started.
		m_Tween1?.Pause();
		m_Tween2?.Pause();
		m_Tween3?.Pause();
		if (open)
		{
			duration = 0.05f;
			ttime = 0.02f;
		}
		if (flg)
		{
			callbackExecuted = false;
			if (open)
			{
				m_Obj_Main1.SetActive(true);
				m_Btn_RightArrow.gameObject.SetActive(true);
				m_Tween1 = m_MainRect1.DOAnchorPosX(-5, duration).SetEase(Ease.Linear).OnComplete(() =>
				   {
				   }).
				   OnUpdate(() =>
				   {
					   // Elapsed(true) includes loops. Once it passes ttime, the arrow is set to
					   // 0° if expanded or 180° if collapsed, and the guard stops it from being
					   // set again.
					   if (!callbackExecuted && m_Tween1.Elapsed(true) >= ttime)
					   {
						   if (isExpand)
							   m_Btn_RightArrow.transform.Find("Arrow").transform.localRotation = Quaternion.Euler(0, 0, 0);
						   else
							   m_Btn_RightArrow.transform.Find("Arrow").transform.localRotation = Quaternion.Euler(0, 180, 0);
						   callbackExecuted = true;
					   }
				   });
				m_Obj_Main.SetActive(true);
			}
			else
			{
				// On expand the arrow slides back to x = -275 over 0.17 s while the content
				// returns to x = 0 over 0.15 s. Its rotation resets to 0° once 0.05 s have passed.
				m_RightArrowRect.DOAnchorPosX(-275, duration).SetEase(Ease.Linear);
				m_Tween1 = m_MainRect.DOAnchorPosX(0, duration1).SetEase(Ease.Linear).OnUpdate(() =>
				   {
					   if (!callbackExecuted && m_Tween1.Elapsed(true) >= ttime)
					   {
						   m_Btn_RightArrow.transform.Find("Arrow").transform.localRotation = Quaternion.Euler(0, 0, 0);
						   callbackExecuted = true;
					   }
				   });
				// The content needs a CanvasGroup; its alpha goes back to 1 alongside the slide.
				m_MainRect.GetComponent<CanvasGroup>().DOFade(1, duration).SetEase(Ease.Linear);
				m_Obj_Main.SetActive(true);
			}
		}
		else
		{
			if (open)
			{
				m_Tween2 = m_MainRect1.DOAnchorPosX(250, duration).SetEase(Ease.Linear).OnComplete(() =>
				   {
					   m_Obj_Main.SetActive(false);
				   });
				// In open-mode hide the arrow is reset to 0° at once, whatever isExpand holds.
				m_Btn_RightArrow.transform.Find("Arrow").transform.localRotation = Quaternion.Euler(0, 0, 0);
			}
			else
			{
				m_RightArrowRect.DOAnchorPosX(-25, duration).SetEase(Ease.Linear);
				m_Tween3 = m_MainRect.DOAnchorPosX(400, duration1).SetEase(Ease.Linear).OnComplete(() =>
				{
					m_Obj_Main.SetActive(false);
				});
				m_MainRect.GetComponent<CanvasGroup>().DOFade(0, duration).SetEase(Ease.Linear);
				m_Btn_RightArrow.transform.Find("Arrow").transform.localRotation = Quaternion.Euler(0, 180, 0);
			}
		}
    }

    private void OnClickRightArrow()
    {
		// Flips the state first, so expand runs PlayShow(true) and collapse runs PlayShow(false),
		// both on the arrow path.
		isExpand = !isExpand;
        if (isExpand)
        {
            PlayShow(true);
        }
        else
        {
            PlayShow(false);
        }
    }

    protected override void Update()
	{
		// Per-frame work is forwarded only to the team section.
		m_Com_Team.OnUpdate();
	}

	MEventHandle m_Event;
	/// <summary>
	/// On MAP_CHANGE the payload is unboxed as an int map id. The first matching case wins, in this
	/// order: brawl map, family battle land floor, tower map, flurry PK warp floor, hundred-layer
	/// map id range (inclusive), otherwise fallback. Example: a map id inside [MapIdMin, MapIdMax]
	/// that matches none of the earlier cases shows the dojo and team tabs and switches dojo on.
	/// </summary>
	private void OnMapChange(MINI_MAP_TYPE_EVENT type, object mapId)
    {
        if (type == MINI_MAP_TYPE_EVENT.MAP_CHANGE)
		{
            var newMapId = (int)mapId;
			var isFamilyBattle = false;
			var familyConfig = Manager<FamilyManager>.Instance.FamilyBattleLandsConfig;
            for (int i = 0; i < familyConfig.Count; i++)
            {
                // A map counts as a family battle if it equals the "floor" entry of any lands
                // config's ACampEnter.
                if (familyConfig[i].ACampEnter["floor"] == newMapId)
                {
					isFamilyBattle = true;
					break;
				}
            }
			Manager<ConfigManager>.Instance.GetTbMonsterTowerBaseConfig();
			var towerMapIds = Manager<BountyOfferedManager>.Instance.m_TowerMapId;
			TbModelFlurryPkConfig modelFlurryPk = Manager<ConfigManager>.Instance.GetTbModelFlurryPkConfig();
			int warpFloor = modelFlurryPk.WarpFloor;

			TbHundredLayerBattleBaseConfig battleBase = Manager<ConfigManager>.Instance.GetTbHundredLayerBattleBaseConfig();
			if (newMapId == Manager<FamilyManager>.Instance.m_BrawlMapId)
			{
				m_Tog_FamilyRank.gameObject.SetActive(true);
				m_Tog_TeamRank.gameObject.SetActive(true);
                // The brawl map shows only the two ranking tabs and opens on the family ranking.
                m_Tog_FamilyRank.IsOn = true;
                m_Tog_Task.gameObject.SetActive(false);
				m_Tog_Team.gameObject.SetActive(false);
				m_Tog_FamilyBattle.gameObject.SetActive(false);
				m_Tog_Ectype.gameObject.SetActive(false);
				m_Tog_FlurryPK.gameObject.SetActive(false);
				m_Tog_DoJo.gameObject.SetActive(false);
			}
            else if (isFamilyBattle)
			{
				m_Tog_Team.gameObject.SetActive(true);
				m_Tog_FamilyBattle.gameObject.SetActive(true);
				m_Tog_FamilyRank.gameObject.SetActive(false);
				m_Tog_TeamRank.gameObject.SetActive(false);
				m_Tog_Task.gameObject.SetActive(false);
				m_Tog_FamilyBattle.IsOn = true;
				m_Tog_Ectype.gameObject.SetActive(false);
				m_Tog_FlurryPK.gameObject.SetActive(false);
				m_Tog_DoJo.gameObject.SetActive(false);
			}
            else if (towerMapIds.ContainsKey(newMapId))
			{
				m_Tog_Team.gameObject.SetActive(true);
				m_Tog_FamilyBattle.gameObject.SetActive(false);
				m_Tog_FamilyRank.gameObject.SetActive(false);
				m_Tog_TeamRank.gameObject.SetActive(false);
				m_Tog_Task.gameObject.SetActive(false);
				m_Tog_Ectype.gameObject.SetActive(true);
				m_Tog_FlurryPK.gameObject.SetActive(false);
				m_Tog_DoJo.gameObject.SetActive(false);
				// Tower maps show the team and dungeon tabs and switch dungeon on, which opens or
				// unhides the child panel.
				m_Tog_Ectype.IsOn = true;
			}
			else if(newMapId== warpFloor)
			{
				m_Tog_Team.gameObject.SetActive(true);
				m_Tog_FamilyBattle.gameObject.SetActive(false);
				m_Tog_FamilyRank.gameObject.SetActive(false);
				m_Tog_TeamRank.gameObject.SetActive(false);
				m_Tog_Task.gameObject.SetActive(false);
				m_Tog_Ectype.gameObject.SetActive(false);
				m_Tog_FlurryPK.gameObject.SetActive(true);
				m_Tog_DoJo.gameObject.SetActive(false);
				m_Tog_FlurryPK.IsOn=true;
			}
			else if(newMapId >= battleBase.MapIdMin && newMapId <= battleBase.MapIdMax)
			{
				m_Tog_DoJo.gameObject.SetActive(true);
				m_Tog_Team.gameObject.SetActive(true);
				m_Tog_FamilyBattle.gameObject.SetActive(false);
				m_Tog_FamilyRank.gameObject.SetActive(false);
				m_Tog_TeamRank.gameObject.SetActive(false);
				m_Tog_Task.gameObject.SetActive(false);
				m_Tog_Ectype.gameObject.SetActive(false);
				m_Tog_FlurryPK.gameObject.SetActive(false);
				m_Tog_DoJo.IsOn=true;
			}
			else if (m_Tog_FamilyRank.gameObject.activeSelf || m_Tog_TeamRank.gameObject.activeSelf || m_Tog_FamilyBattle.gameObject.activeSelf || m_Tog_Ectype.gameObject.activeSelf || m_Tog_FlurryPK.gameObject.activeSelf||m_Tog_DoJo.gameObject.activeSelf)
			{
				m_Tog_Task.gameObject.SetActive(true);
				m_Tog_Team.gameObject.SetActive(true);
                m_Tog_Task.IsOn = true;
                m_Tog_FamilyRank.gameObject.SetActive(false);
				m_Tog_TeamRank.gameObject.SetActive(false);
				m_Tog_FamilyBattle.gameObject.SetActive(false);
				m_Tog_Ectype.gameObject.SetActive(false);
				m_Tog_FlurryPK.gameObject.SetActive(false);
				m_Tog_DoJo.gameObject.SetActive(false);
				if (m_ChildEctypeInfoPanel != null)
                {
					m_ChildEctypeInfoPanel.Close();
					m_ChildEctypeInfoPanel = null;
				}
			}
		}
    }
}
