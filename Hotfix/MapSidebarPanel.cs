/*
 * Drives the map sidebar HUD: the map name, coordinates, minimap, line (server) selector, game
 * clock and a grid of feature and activity buttons. InitGeneralObjects must bind the prefab
 * references first, because OnShow uses them all. OnShow then subscribes to manager events, builds
 * the paused DOTween tweens that slide the top row, left column and main block, and wires every
 * button to open a panel or send an activity request. Each frame, Update retries the minimap,
 * redraws it when the player moves, and rechecks the adventurer button once per second. UpdateStep
 * reapplies weather only when the in-game time section changes, and OnDestroy kills the tweens and
 * timers the panel created.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using TMPro;
using UnityEngine.EventSystems;
using cfg;
using cfg.Appearance;
using Proto;
using cfg.Activity;



/// <summary>
/// A UIPanel that also implements IUIGeneral so its prefab references can be bound and cleared by
/// index.
/// </summary>
public class MapSidebarPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/mapsidebarpanel.prefab";

    #region Override
    #region Generate
    // 由代码生成工具自动生成，请不要修改
    public ReferenceCollector collector;

    public GameObject m_Obj_Main;

    public GameObject m_Obj_Min;

    public GameObject m_Obj_MiniMap;

    public Button m_Btn_Bg;

    public GameObject m_Obj_Canvas;

    public Image m_Img_NameMask;

    public TextMeshProUGUI m_Txt_Name;

    public Com_GameTime m_Com_GameTime;

    public TextMeshProUGUI m_Txt_Coordinate;

    public CustomButton m_Btn_Server;

    public GameObject m_Obj_Server;

    public TextMeshProUGUI m_Txt_Server;

    public GameObject m_Obj_Top;

    public Button m_Btn_ControlTop;

    public RectTransform m_Tran_TopArrow;

    public RectTransform m_Tran_Top;

    public CustomButton m_Btn_Store;

    public CustomButton m_Btn_Activity;

    public CustomButton m_Btn_BountyOffered;

    public CustomButton m_Btn_Stall;

    public CustomButton m_Btn_Family;

    public CustomButton m_Btn_Watch;

    public CustomButton m_Btn_Custom;

    public CustomButton m_Btn_DailyTask;

    public CustomButton m_Btn_Upgrade;

    public CustomButton m_Btn_BeStronger;

    public CustomButton m_Btn_Strategy;

    public CustomButton m_Btn_OfflineTrade;

    public CustomButton m_Btn_BattleNavigation;

    public CustomButton m_Btn_DoJo;

    public CustomButton m_Btn_LuckCrystal;

    public CustomButton m_Btn_Shuang11;

    public CustomButton m_Btn_LuBi;

    public TextMeshProUGUI m_Txt_LuBiTime;

    public CustomButton m_Btn_Dharam;

    public TextMeshProUGUI m_Txt_DharamTime;

    public CustomButton m_Btn_Token;

    public GameObject m_Obj_TokenDot;

    public TextMeshProUGUI m_Txt_TokenTime;

    public CustomButton m_Btn_DiglettLottery;

    public CustomButton m_Btn_Trial;

    public RectTransform m_Tran_Left;

    public CustomButton m_Btn_ControlLeft;

    public RectTransform m_Tran_LeftArrow;

    public GameObject m_Obj_Left;

    public CustomButton m_Btn_BlindboxDraw;

    public CustomButton m_Btn_Top;

    public CustomButton m_Btn_Trade;

    public GameObject m_Obj_EctypeInfo;

    public TextMeshProUGUI m_Txt_EndCount;

    public TextMeshProUGUI m_Txt_EctypeName;


    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// Looks up the ReferenceCollector on the given object and binds from it; if the component is
    /// absent nothing is bound and every field stays null.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
            InitGeneralObjects(referenceCollector);
    }
    /// <summary>
    /// Binds fields by position in ReferenceMap, indices 0 through 50, so the collector's entry
    /// order must match this list exactly. A reordered or retyped entry gives null through the 'as'
    /// casts rather than an exception, and only fails later when the field is used. Index 7 is not
    /// a plain reference: it builds a Com_GameTime and hands it the ExportUI to bind its own
    /// children.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;

        m_Obj_Main = objs[0] as GameObject;
        m_Obj_Min = objs[1] as GameObject;
        m_Obj_MiniMap = objs[2] as GameObject;
        m_Btn_Bg = objs[3] as Button;
        m_Obj_Canvas = objs[4] as GameObject;
        m_Img_NameMask = objs[5] as Image;
        m_Txt_Name = objs[6] as TextMeshProUGUI;
        m_Com_GameTime = new Com_GameTime();
        m_Com_GameTime.InitGeneralObjects(objs[7] as ExportUI);

        m_Txt_Coordinate = objs[8] as TextMeshProUGUI;
        m_Btn_Server = objs[9] as CustomButton;
        m_Obj_Server = objs[10] as GameObject;
        m_Txt_Server = objs[11] as TextMeshProUGUI;
        m_Obj_Top = objs[12] as GameObject;
        m_Btn_ControlTop = objs[13] as Button;
        m_Tran_TopArrow = objs[14] as RectTransform;
        m_Tran_Top = objs[15] as RectTransform;
        m_Btn_Store = objs[16] as CustomButton;
        m_Btn_Activity = objs[17] as CustomButton;
        m_Btn_BountyOffered = objs[18] as CustomButton;
        m_Btn_Stall = objs[19] as CustomButton;
        m_Btn_Family = objs[20] as CustomButton;
        m_Btn_Watch = objs[21] as CustomButton;
        m_Btn_Custom = objs[22] as CustomButton;
        m_Btn_DailyTask = objs[23] as CustomButton;
        m_Btn_Upgrade = objs[24] as CustomButton;
        m_Btn_BeStronger = objs[25] as CustomButton;
        m_Btn_Strategy = objs[26] as CustomButton;
        m_Btn_OfflineTrade = objs[27] as CustomButton;
        m_Btn_BattleNavigation = objs[28] as CustomButton;
        m_Btn_DoJo = objs[29] as CustomButton;
        m_Btn_LuckCrystal = objs[30] as CustomButton;
        m_Btn_Shuang11 = objs[31] as CustomButton;
        m_Btn_LuBi = objs[32] as CustomButton;
        m_Txt_LuBiTime = objs[33] as TextMeshProUGUI;
        m_Btn_Dharam = objs[34] as CustomButton;
        m_Txt_DharamTime = objs[35] as TextMeshProUGUI;
        m_Btn_Token = objs[36] as CustomButton;
        m_Obj_TokenDot = objs[37] as GameObject;
        m_Txt_TokenTime = objs[38] as TextMeshProUGUI;
        m_Btn_DiglettLottery = objs[39] as CustomButton;
        m_Btn_Trial = objs[40] as CustomButton;
        m_Tran_Left = objs[41] as RectTransform;
        m_Btn_ControlLeft = objs[42] as CustomButton;
        m_Tran_LeftArrow = objs[43] as RectTransform;
        m_Obj_Left = objs[44] as GameObject;
        m_Btn_BlindboxDraw = objs[45] as CustomButton;
        m_Btn_Top = objs[46] as CustomButton;
        m_Btn_Trade = objs[47] as CustomButton;
        m_Obj_EctypeInfo = objs[48] as GameObject;
        m_Txt_EndCount = objs[49] as TextMeshProUGUI;
        m_Txt_EctypeName = objs[50] as TextMeshProUGUI;
    }
    /// <summary>
    /// Must run after InitGeneralObjects, because it calls into m_Com_GameTime before nulling it;
    /// called on an unbound panel that call throws.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;

        m_Obj_Main = null;
        m_Obj_Min = null;
        m_Obj_MiniMap = null;
        m_Btn_Bg = null;
        m_Obj_Canvas = null;
        m_Img_NameMask = null;
        m_Txt_Name = null;
        m_Com_GameTime.ClearGeneralObjects();
        m_Com_GameTime = null;

        m_Txt_Coordinate = null;
        m_Btn_Server = null;
        m_Obj_Server = null;
        m_Txt_Server = null;
        m_Obj_Top = null;
        m_Btn_ControlTop = null;
        m_Tran_TopArrow = null;
        m_Tran_Top = null;
        m_Btn_Store = null;
        m_Btn_Activity = null;
        m_Btn_BountyOffered = null;
        m_Btn_Stall = null;
        m_Btn_Family = null;
        m_Btn_Watch = null;
        m_Btn_Custom = null;
        m_Btn_DailyTask = null;
        m_Btn_Upgrade = null;
        m_Btn_BeStronger = null;
        m_Btn_Strategy = null;
        m_Btn_OfflineTrade = null;
        m_Btn_BattleNavigation = null;
        m_Btn_DoJo = null;
        m_Btn_LuckCrystal = null;
        m_Btn_Shuang11 = null;
        m_Btn_LuBi = null;
        m_Txt_LuBiTime = null;
        m_Btn_Dharam = null;
        m_Txt_DharamTime = null;
        m_Btn_Token = null;
        m_Obj_TokenDot = null;
        m_Txt_TokenTime = null;
        m_Btn_DiglettLottery = null;
        m_Btn_Trial = null;
        m_Tran_Left = null;
        m_Btn_ControlLeft = null;
        m_Tran_LeftArrow = null;
        m_Obj_Left = null;
        m_Btn_BlindboxDraw = null;
        m_Btn_Top = null;
        m_Btn_Trade = null;
        m_Obj_EctypeInfo = null;
        m_Txt_EndCount = null;
        m_Txt_EctypeName = null;
    }
    #endregion
    #endregion

    /// <summary>
    /// Display names indexed by the position of the current line within OnLineInfo.LineInfos. Nine
    /// entries, so a tenth line position would index past the end.
    /// </summary>
    private string[] m_LineName = { "一线", "二线", "三线", "四线", "五线", "六线", "七线", "八线", "九线" };
    /// <summary>
    /// Seconds between RefreshAdventurerState calls in Update.
    /// </summary>
    private float updateInterval = 1.0f;
    private Tweener m_ShowPanelTween = null;
    /// <summary>
    /// True while the top button row is shown; OnTopControlButtonClick flips it and
    /// OnLeftControlButtonClick reads it.
    /// </summary>
    public bool isTopExpand { get; private set; } = true;
    /// <summary>
    /// Last location the coordinates and minimap were drawn for; starts at (0,0), so the first
    /// Update redraws unless the player is at (0,0).
    /// </summary>
    private Vector2Int m_PreviousLocation;
    private float m_Timer = 0;
    /// <summary>
    /// Seconds of scroll per 100 units of name width; a 250-wide name takes 2 * 2.5 = 5 seconds per
    /// pass.
    /// </summary>
    private int speed = 2;
	[SerializeField] private RectTransform transTimeLine ;
    private RawImage m_MiniMapImage = null;
    /// <summary>
    /// Set by OnShow and cleared only once ShowMiniMap succeeds, so Update keeps retrying while the
    /// panel object is inactive.
    /// </summary>
    private bool m_RefreshMapFlag = false;
    /// <summary>
    /// Sky tint passed to the weather system for evening and night.
    /// </summary>
    private static readonly Color duskSkyColor = new Color(231f / 255, 235f / 255, 1f, 1f);
    /// <summary>
    /// Slide tweens for the top row and left column, replayed forward to hide and backward to show
    /// by the repel handlers.
    /// </summary>
    Tweener m_ShowPanelTween1 = null, m_ShowPanelTween2 = null;
    /// <summary>
    /// Last applied time section; UpdateStep compares against it so weather is set once per change.
    /// </summary>
    private TimeSection m_TimeSection;

    /// <summary>
    /// Registers the panel on the bottom layer with the given repel types and custom repel group 1,
    /// which the base class uses to call OnCustomRepel and OnCustomCancelRepel.
    /// </summary>
    public MapSidebarPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.Up)
    {
        customRepelGroupId = 1;
    }

    protected override void OnShow()
    {
        // A plain C# event, so it is removed by hand in OnDestroy; the manager events below go
        // through TrustEventHandle instead.
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        TrustEventHandle(Manager<RedDotManager>.Instance.OnRedPointEvent.Add(OnRedPointCallback));
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnRoleMgsCallback));
        TrustEventHandle(Manager<MiniMapManager>.Instance.OnEvent.Add(OnEvent));
        TrustEventHandle(Manager<ActivityManager>.Instance.OnEvent.Add(OnActivityEventCallback));
        TrustEventHandle(Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnTowerEctypeEvent));
        // Cached so ShowMiniMap can assign the generated texture each time.
        m_MiniMapImage = m_Obj_Canvas.GetComponent<RawImage>();
        Manager<MiniMapManager>.Instance.MiniMapGenerator.InitAutoMapColor();
        m_Btn_Bg.onClick.AddListener(OnClickMap);
        // These three tweens are created paused with auto-kill off so they can be replayed in both
        // directions. Playing forward moves top to Y 300, left to X -400 and main to X -600. The
        // main tween also uses SetUpdate(true), so it runs regardless of time scale.
        m_ShowPanelTween1 = m_Obj_Top.GetComponent<RectTransform>().DOAnchorPosY(300, 0.05f).SetEase(Ease.Unset).SetAutoKill(false).Pause();
        m_ShowPanelTween2 = m_Tran_Left.rectTransform().DOAnchorPosX(-400, 0.05f).SetEase(Ease.Unset).SetAutoKill(false).Pause();
        m_ShowPanelTween = m_Obj_Main.GetComponent<RectTransform>().DOAnchorPosX(-600, 0.03f).SetEase(Ease.Linear).SetAutoKill(false).SetUpdate(true).Pause();
        // Starting them backwards from their start position leaves the groups in place but marks
        // them as backwards, the state the repel handlers treat as shown.
        m_ShowPanelTween.PlayBackwards();
        m_ShowPanelTween1.PlayBackwards();
        m_ShowPanelTween2.PlayBackwards();
        // Primes the timer so the first Update runs RefreshAdventurerState at once instead of
        // after one interval.
        m_Timer = updateInterval;
        m_Btn_Server.onClick.AddListener(OnClickServer);
        NeedUpdate = true;
        m_RefreshMapFlag = true;
        m_Btn_Activity.onClick.AddListener(OnClickActivityCallback);
        m_Btn_BattleNavigation.onClick.AddListener(OnClickBattleNavigationCallback);
        // Stalls open only when the selected character's mapId is 0 and floor is 1000; any other
        // map or floor shows a tip instead.
        m_Btn_Stall.onClick.AddListener(() =>{
            var player = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
            if (player.mapId != 0 || player.floor != 1000)
            {
                Manager<NotifyManager>.Instance.Tip("当前选中的角色不在法兰城，不能摆摊");
            }
            else
            {
                Manager<StallManager>.Instance.OpenStall(PlayerDataHolder.SelectPlayerUid);
            }
        });
        m_Btn_Top.onClick.AddListener(() =>
        {
            Manager<LeaderboardManager>.Instance.OpenLeaderboard(false);
        });
        m_Btn_Family.onClick.AddListener(OnClickFamilyCallback);
        m_Btn_Store.onClick.AddListener(() =>
        {
            Manager<ShopManager>.Instance.Open(PlayerDataHolder.SelectPlayerUid);
        });
        m_Btn_Watch.onClick.AddListener(() =>
        {
            Manager<BattleWatchManager>.Instance.Open();
        });
        m_Btn_BountyOffered.onClick.AddListener(OnClickBountyOfferedCallBack);
        m_Btn_Custom.onClick.AddListener(OnClickCustom);
        m_Btn_Trade.onClick.AddListener(OnClickTrade);
        m_Btn_DailyTask.onClick.AddListener(OnClickDailyTask);
        m_Btn_Upgrade.onClick.AddListener(OnClcikUpgradeCallback);
        m_Btn_BlindboxDraw.onClick.AddListener(OnClickBlindboxDrawCallback);
        m_Btn_BeStronger.onClick.AddListener(OnClickBeStrongerCallback);
        m_Btn_Strategy.onClick.AddListener(OnClickStrategyCallback);
        m_Btn_OfflineTrade.onClick.AddListener(OnClickOfflineTradeCallback);
        m_Btn_DoJo.onClick.AddListener(OnClickDoJoCallback);
        m_Btn_LuckCrystal.onClick.AddListener(OnClickLuckCrystalCallback);
        m_Btn_Dharam.onClick.AddListener(OnClickOpenDharam);
        m_Btn_Token.onClick.AddListener(OnClickAventurerCallback);
        m_Btn_DiglettLottery.onClick.AddListener(OnClickDiglettLottery);
        m_Btn_Trial.onClick.AddListener(OnClickTrialCallback);
        m_Btn_Shuang11.onClick.AddListener(OnClickShuang11Callback);
        m_Btn_LuBi.onClick.AddListener(OnClickOpenGigtBag);
        // Position in this array is the index that the AUTO_OPEN_ACTIVITY event carries: 0 is the
        // blind box button and 1 is the bounty button.
        m_ActivityBtns = new[] { m_Btn_BlindboxDraw, m_Btn_BountyOffered };
        // These build m_TopExpandTweenSequence and m_LeftSequence, which the click handlers and
        // the chat and acoustic events dereference, so they must exist before any of those can
        // fire.
        InitTopExpand();
        InitLeftExpand();
        // Hidden until ShowMiniMap has a texture to show.
        m_Obj_Canvas.SetActive(false);
        SetAdvancedVersion();
        // On scaled layouts the three groups take the app's UI scale, and the top and left anchors
        // are set to fixed values (x 228 and y -155) in place of the prefab positions.
        if (AppManager.NeedsMainUIScale())
        {
            m_Obj_Top.transform.localScale = AppManager.ScaleUI;
            m_Tran_Left.localScale = AppManager.ScaleUI;
            m_Obj_Main.transform.localScale = AppManager.ScaleUI;

            var topRect = m_Obj_Top.GetComponent<RectTransform>();
            var topPos = topRect.anchoredPosition;
            topPos.x = 228;
            topRect.anchoredPosition = topPos;

            var leftRect = m_Tran_Left.GetComponent<RectTransform>();
            var leftPos = leftRect.anchoredPosition;
            leftPos.y = -155;
            leftRect.anchoredPosition = leftPos;
        }

        // Applies the current time section now rather than waiting for UpdateStep to see a change.
        setGameTimeSection(GameInnerTime.GetGameTimeSection());
        // Runs the minimap UPDATE path by hand so the map name shows without waiting for an event;
        // the floor is boxed as the int that OnEvent unboxes.
        OnEvent(MINI_MAP_TYPE_EVENT.UPDATE, (int)MonoSingleton<MapManager>.instance.currentFloor);
        // Pushes the stored line name into the server label after the event's 0.2 second delay.
        OnEvent(MINI_MAP_TYPE_EVENT.MAP_CHANGE, null);
        // The line info comes on entering, before the panel listens: the role's line shows from it.
        if (Manager<RoleManager>.Instance.OnLineInfo != null) OnRoleMgsCallback(ROLE_TYPE_EVENT.ONLINEINFO, null);
        // Close time read from the common config into m_Shuang11CloseTime.
        m_Shuang11CloseTime = Manager<ConfigManager>.Instance.GetTbCommonConfig().Shuang11EndTime;
        OnRefreshGiftBagShow();
    }

    private void SetAdvancedVersion()
    {
    }

    /// <summary>
    /// The name-scroll tweens auto-kill on completion, so each is killed only while still active.
    /// The sequences and the upgrade timer are cleaned up here too. Resetting miniChatExpand and
    /// acousticShow means a later show starts with the left column driven only by the top-row
    /// state.
    /// </summary>
    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        m_ShowPanelTween1?.Kill();
        m_ShowPanelTween1 = null;
        m_ShowPanelTween2?.Kill();
        m_ShowPanelTween2 = null;
        if(tweer1 != null &&  tweer1.IsActive())
        {
            tweer1.Kill();
        }

        if (tweer2 != null && tweer2.IsActive())
        {
            tweer2.Kill();
        }
        
        if (tweer3 != null && tweer3.IsActive())
        {
            tweer3.Kill();
        }
        if (tweerWait1 != null && tweerWait1.IsActive())
        {
            tweerWait1.Kill();
        }

        if (tweerWait2 != null && tweerWait2.IsActive())
        {
            tweerWait2.Kill();
        }

        if (tweerWait3 != null && tweerWait3.IsActive())
        {
            tweerWait3.Kill();
        }

        tweer1 = tweer2 = tweer3 = tweerWait1 = tweerWait2 = tweerWait3 = null;
        m_SevenDayTime?.Destroy();
        m_SevenDayTime = null;
        m_SuperSellTimer?.Destroy();
        m_SuperSellTimer = null;
        m_SuperSellSingleTimer?.Destroy();
        m_SuperSellSingleTimer = null;
        m_TopExpandTweenSequence?.Kill();
        m_TopExpandTweenSequence = null;
        m_LeftSequence?.Kill();
        m_LeftSequence = null;
        m_UpgradeTimer?.Destroy();
        m_UpgradeTimer = null;
        miniChatExpand = acousticShow = false;
        StopShuang12Time();
    }

    /// <summary>
    /// The minimap retry runs before the location check, so a move on the same frame the map first
    /// appears still redraws it.
    /// </summary>
    protected override void Update()
    {
        if (m_RefreshMapFlag &&ShowMiniMap())
        {
            m_RefreshMapFlag = false;
        }
        if (m_PreviousLocation != PlayerDataHolder.location)
        {
            SetLocation();
            // Copied into a new Vector2Int so later changes to PlayerDataHolder.location are
            // detected by comparison.
            m_PreviousLocation = new Vector2Int(PlayerDataHolder.location.x, PlayerDataHolder.location.y);
            // DrawMiniMap runs only when the manager allows it; the coordinate text updates on
            // every move either way.
            if (Manager<MiniMapManager>.Instance.CanDrawMinimap)
            {
                Manager<MiniMapManager>.Instance.MiniMapGenerator.DrawMiniMap(MAP_MIN_TYPE.MINI);
            }
        }
		
        m_Timer += Time.deltaTime;
        if (m_Timer >= updateInterval)
        {
            RefreshAdventurerState();
            m_Timer = 0;
        }
    }

    /// <summary>
    /// Hides the adventurer button when the data is missing, disabled, or the selected player is
    /// below Needlv. Otherwise the button shows only inside [Begintime, Endtime): with Begintime
    /// 100 and Endtime 200, server time 150 shows it and 200 hides it. The red dot is refreshed
    /// only while the button is shown.
    /// </summary>
    private void RefreshAdventurerState()
    {
        var adventurerData = Manager<ActivityManager>.Instance.AdventurerData;
        var mainPlayer = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
        if (adventurerData == null || !adventurerData.Enable || mainPlayer.level < adventurerData.Needlv)//战令冒险等级未达到需求
        {
            m_Btn_Token.gameObject.SetActive(false);
            return;
        };
        var serverTime = TimeManager.GetServerTime();
        var actived = serverTime >= adventurerData.Begintime && serverTime < adventurerData.Endtime;
        m_Btn_Token.gameObject.SetActive(actived);
        if (actived)
        {
            m_Obj_TokenDot.SetActive(Manager<ActivityManager>.Instance.CheckAdventurerHint());
        }
    }

    /// <summary>
    /// Called by the base class; it compares sections so the weather is not reset on every step.
    /// </summary>
    protected override void UpdateStep()
    {
        TimeSection newTimeSection = GameInnerTime.GetGameTimeSection();
        if(m_TimeSection != newTimeSection)
        {
            setGameTimeSection(newTimeSection);
        }
    }

    /// <summary>
    /// Updates the clock widget and sets the weather with a fixed value and sky colour per section:
    /// dusk colour for evening and night, white for noon and morning. Any other section leaves the
    /// weather as it was.
    /// </summary>
    private void setGameTimeSection(TimeSection timeSection)
    {
        m_TimeSection = timeSection;
        m_Com_GameTime.ChangeState(m_TimeSection);
        switch (m_TimeSection)
        {
            case TimeSection.Evening:
                Manager<WeatherSystem>.Instance.SetWeatherState(1260, duskSkyColor);
                break;
            case TimeSection.Noon:
                Manager<WeatherSystem>.Instance.SetWeatherState(360, Color.white);
                break;
            case TimeSection.Morning:
                Manager<WeatherSystem>.Instance.SetWeatherState(720, Color.white);
                break;
            case TimeSection.Night:
                Manager<WeatherSystem>.Instance.SetWeatherState(1080, duskSkyColor);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Handles minimap events. UPDATE expects a boxed int floor, and the two show events expect a
    /// boxed bool; any other payload makes the cast throw.
    /// </summary>
    private void OnEvent(MINI_MAP_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case MINI_MAP_TYPE_EVENT.UPDATE:
                var nowFloor = (int)_obj;
                SetMapFloor(nowFloor, MonoSingleton<MapManager>.instance.currentFloorName);
                break;
            case MINI_MAP_TYPE_EVENT.UPDATE_MIN:
                if (Manager<MiniMapManager>.Instance.CanDrawMinimap)
                {
                    Manager<MiniMapManager>.Instance.MiniMapGenerator.DrawMiniMap(MAP_MIN_TYPE.MINI);
                }
                break;
            // Records the flag, then calls OnLeftControlButtonClick only when the left column's
            // direction disagrees with it. For example, chat expanding while the column is shown
            // (sequence backwards) triggers a hide, and chat closing while it is hidden triggers a
            // re-evaluation. The handler itself then decides the direction from all flags.
            case MINI_MAP_TYPE_EVENT.MIMICHAT_EXPAND:
                var expand = (bool)_obj;
                miniChatExpand = expand;
                if (expand && m_LeftSequence.isBackwards)
                {
                    OnLeftControlButtonClick();
                }
                else if (!expand && !m_LeftSequence.isBackwards)
                {
                    OnLeftControlButtonClick();
                }
                break;
            case MINI_MAP_TYPE_EVENT.ACOUSTIC_SHOW:
                var show = (bool)_obj;
                acousticShow = show;
                if (show && m_LeftSequence.isBackwards)
                {
                    OnLeftControlButtonClick();
                }
                else if (!show && !m_LeftSequence.isBackwards)
                {
                    OnLeftControlButtonClick();
                }
                break;
            case MINI_MAP_TYPE_EVENT.MAP_CHANGE:
                // The label is written 0.2 seconds later from m_nowLineName, which ONLINEINFO
                // keeps current.
                CommonUtils.DelaySecondDoAction(0.2f, () =>
                {
                    m_Txt_Server.text = m_nowLineName;
                });

                break;
        }
    }

    /// <summary>
    /// Reacts only to the main player's data: the DoJo button is visible when that player's level
    /// is at least the hundred-layer battle config Level.
    /// </summary>
    private void OnPlayerDataChanged(string uid)
    {
        if (uid == PlayerDataHolder.MainPlayerUid)
        {
            var player = PlayerDataHolder.playerData;
            if (player == null)
            {
                return;
            }
            var activeConfig = Manager<ConfigManager>.Instance.GetTbHundredLayerBattleBaseConfig();
            m_Btn_DoJo.gameObject.SetActive(player.level >= activeConfig.Level);
        }
    }

    private GridLayoutGroup m_TopGridLayoutGroup;
    /// <summary>
    /// Length in seconds of each top-row collapse tween.
    /// </summary>
    private const float EXPAND_DURATION = 0.1f;
    private float m_TopExpansionButtonLocationX;
    private float m_TopExpansionButtonLocationY;
    private float m_TopExpansionButtonWidth;
    private int m_TopLeftPadding;
    private Sequence m_TopExpandTweenSequence;
    /// <summary>
    /// Collapses the top row by tweening the grid's x spacing from its current value to minus the
    /// cell width, and its left padding to 0. Cell i sits at padding + i * (cellWidth + spacing),
    /// so with a cell width of 100 every cell ends at x 0, stacked. The y spacing is fixed at 22 on
    /// every update. The sequence uses SetUpdate(true) and auto-kill off so it can be replayed both
    /// ways.
    /// </summary>
    private void InitTopExpand()
    {
        m_Btn_ControlTop.onClick.AddListener(OnTopControlButtonClick);
        m_TopGridLayoutGroup = m_Tran_Top.GetComponent<GridLayoutGroup>();
        float topSpacing = m_TopGridLayoutGroup.spacing.x;
        m_TopLeftPadding = m_TopGridLayoutGroup.padding.left;
        m_TopExpansionButtonWidth = m_TopGridLayoutGroup.cellSize.y;
        m_TopExpandTweenSequence = DOTween.Sequence().SetAutoKill(false).Pause().SetUpdate(true);
        // The getter reads the local topSpacing that the setter writes, so the tween's start value
        // is the spacing read here, not whatever the grid holds later.
        m_TopExpandTweenSequence.Insert(0, DOTween.To(() => topSpacing, x =>
        {
            topSpacing = x;
        }, -m_TopGridLayoutGroup.cellSize.x, EXPAND_DURATION).SetEase(Ease.Linear).OnUpdate(() =>
        {
            m_TopGridLayoutGroup.spacing = new Vector2(topSpacing, 22);
        }).OnStepComplete(() =>
        {
            // At the end of a forward step the row is hidden; a backward step leaves visibility to
            // the appended callback.
            if (!m_TopExpandTweenSequence.isBackwards)
            {
                m_Tran_Top.gameObject.SetActive(false);
            }
        }));
        m_TopExpandTweenSequence.Insert(0, DOTween.To(() => m_TopLeftPadding, x =>
        {
            m_TopLeftPadding = x;
        }, 0, EXPAND_DURATION).SetEase(Ease.Linear).OnUpdate(() =>
        {
            m_TopGridLayoutGroup.padding.left = m_TopLeftPadding;
        }));
        m_TopExpandTweenSequence.AppendCallback(() =>
        {
            // Active when the sequence is running backwards (expanding), inactive when running
            // forward.
            m_Tran_Top.gameObject.SetActive(m_TopExpandTweenSequence.isBackwards);
        });
    }

    private Sequence m_LeftSequence;
    /// <summary>
    /// Forward moves the left column to X -400 and its control button to X 0 over 0.05 s. The end
    /// callback sets the arrow to identity when shown (backwards) and to the flipped rotation when
    /// hidden. The initial PlayBackwards marks the column as shown without moving it.
    /// </summary>
    private void InitLeftExpand()
    {
        m_Btn_ControlLeft.onClick.AddListener(OnLeftControlButtonClick);
        m_LeftSequence = DOTween.Sequence().SetAutoKill(false).Pause();
        m_LeftSequence.Insert(0, m_Obj_Left.GetComponent<RectTransform>().DOAnchorPosX(-400, 0.05f).SetEase(Ease.Unset).SetAutoKill(false).Pause());
        m_LeftSequence.Insert(0, m_Btn_ControlLeft.transform.rectTransform().DOAnchorPosX(0, 0.05f).SetEase(Ease.Unset).SetAutoKill(false).Pause());
        m_LeftSequence.AppendCallback(() =>
        {
            m_Tran_LeftArrow.localRotation = m_LeftSequence.isBackwards ? Quaternion.identity : new Quaternion(0, 0, 180, 0);
        });
        m_LeftSequence.PlayBackwards();
    }

    private void OnRoleMgsCallback(ROLE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case ROLE_TYPE_EVENT.OTHER_CODE:
                break;
            // Finds the position of the current LineId within LineInfos and names the line by that
            // position, not by its id. For ids [5, 7, 9] with LineId 7, i is 1, giving
            // m_LineName[1]. If no id matches, the label and m_nowLineName keep their old values.
            case ROLE_TYPE_EVENT.ONLINEINFO:
                var obj = Manager<RoleManager>.Instance.OnLineInfo;
                for (int i = 0; i < obj.LineInfos.Count; i++)
                {
                    if (obj.LineInfos[i].LineId == obj.LineId)
                    {
                        m_Txt_Server.text = m_LineName[i];
                        m_nowLineName = m_LineName[i];
                        break;
                    }
                }

                // The line selector is visible only when there is more than one line to choose
                // from.
                m_Obj_Server.SetActive(obj.LineInfos.Count > 1);
                break;
        }
    }

    /// <summary>
    /// Each red-point type toggles the child named "dot" under the matching button. All types
    /// except HUNDRED_TRADE apply for any uid; HUNDRED_TRADE applies only when the uid is the main
    /// player's.
    /// </summary>
    private void OnRedPointCallback(string uid, object obj)
    {
        var data = obj as Proto_SC_RedPoint;
        switch (data.Type)
        {
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_ACTIVITY:
                m_Btn_Activity.transform.Find("dot").gameObject.SetActive(data.Status);
                break;
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_STREET:
                m_Btn_Stall.transform.Find("dot").gameObject.SetActive(data.Status);
                break;
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_FAMILY:
                m_Btn_Family.transform.Find("dot").gameObject.SetActive(data.Status);
                break;
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_DAILY_ACTIVITY:
                m_Btn_DailyTask.transform.Find("dot").gameObject.SetActive(data.Status);
                break;
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_OFFLINE_TRADE:
                m_Btn_OfflineTrade.transform.Find("dot").gameObject.SetActive(data.Status);
                break;
            case PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_HUNDRED_TRADE:
                if (PlayerDataHolder.MainPlayerUid == uid)
                {
                    m_Btn_DoJo.transform.Find("dot").gameObject.SetActive(data.Status);
                }
                break;

        }
    }

    #region Panel Tween
    /// <summary>
    /// Waits two frames, reactivates the top and main groups, then reverses each slide tween that
    /// is not already reversing, so a tween already heading back is not restarted.
    /// </summary>
    protected override void OnCustomCancelRepel()
    {
        CommonUtils.DelayFrameDoAction(2, () =>
        {
            m_Obj_Top.SetActive(true);
            m_Obj_Main.SetActive(true);
            if (!m_ShowPanelTween.isBackwards)
                m_ShowPanelTween.PlayBackwards();

            if (!m_ShowPanelTween1.isBackwards)
                m_ShowPanelTween1.PlayBackwards();
            if (!m_ShowPanelTween2.isBackwards)
                m_ShowPanelTween2.PlayBackwards();

        });
    }

    /// <summary>
    /// Hides top and main at once, then two frames later plays forward only those tweens still
    /// marked backwards, so repeated repels do not replay them.
    /// </summary>
    protected override void OnCustomRepel()
    {
        m_Obj_Top.SetActive(false);
        m_Obj_Main.SetActive(false);
        CommonUtils.DelayFrameDoAction(2, () =>
        {
            if (m_ShowPanelTween.isBackwards)
                m_ShowPanelTween.PlayForward();

            if (m_ShowPanelTween1.isBackwards)
                m_ShowPanelTween1.PlayForward();
            if (m_ShowPanelTween2.isBackwards)
                m_ShowPanelTween2.PlayForward();
        });
    }
    #endregion

    #region View
    private void OnClickMap()
    {
        Singleton<AudioUtil>.Instance.PlaySE(56);
        UIManager.GetUIPanel<WorldMapPanel>().Open();
    }

    /// <summary>
    /// Sets the name and restarts the scrolling so the new width is measured.
    /// </summary>
    public void SetMapFloor(int floor, string mapName)
    {
        m_Txt_Name.text = mapName;
        NameTextStartTween();
    }
    /// <summary>
    /// Name-scroll tweens: tweer1, tweer2 and tweer3 move the text, and the tweerWait fields are
    /// pauses. They chain through callbacks, so killing the active one stops the loop.
    /// </summary>
    Tweener tweer1,tweer2,tweer3 ;
    Tweener tweerWait1, tweerWait2, tweerWait3;
    float maskWidth;
    float nameWidth;
    
    /// <summary>
    /// First kills any running scroll, then forces the ContentSizeFitter to lay out now so
    /// rect.width reflects the new text. A name wider than its mask scrolls left by the overflow,
    /// pauses, scrolls back, pauses and repeats. For a width of 300 in a 200 mask: move to -100
    /// over 2 * 3 = 6 s, wait 2 s, return over 6 s, wait 1 s. A name that fits is simply reset to x
    /// 0.
    /// </summary>
    private void NameTextStartTween()
    {
        if (tweer1 != null && tweer1.IsActive())
        {
            tweer1.Kill();
        }
        
        if (tweerWait1 != null && tweerWait1.IsActive())
        {
            tweerWait1.Kill();
        }

        if (tweer2 != null && tweer2.IsActive())
        {
            tweer2.Kill();
        }

        if (tweerWait2 != null && tweerWait2.IsActive())
        {
            tweerWait2.Kill();
        }

        if (tweer3 != null && tweer3.IsActive())
        {
            tweer3.Kill();
        }
        
        if (tweerWait3 != null && tweerWait3.IsActive())
        {
            tweerWait3.Kill();
        }
        // 获取 ContentSizeFitter 组件
        m_Txt_Name.gameObject.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
        maskWidth = m_Img_NameMask.rectTransform.rect.width;
        nameWidth = m_Txt_Name.rectTransform.rect.width;
        if (nameWidth>maskWidth)
        {
            m_Txt_Name.transform.localPosition = new Vector3(0, 0f, 0);
            tweer1 = m_Txt_Name.transform.DOLocalMoveX(-(nameWidth - maskWidth), speed * (nameWidth / 100f)).SetEase(Ease.Linear).OnComplete(() =>
            {
                // Scaling to 1 from a scale of 1 changes nothing visible, so this tween acts as a
                // 2 second pause before the return pass.
                tweer2 = m_Txt_Name.transform.DOScale(1f, 2f).OnComplete(() =>
                {
                    NameTextStartTweenRight();
                }).Play();
            }).Play();
        }
        else
        {
            m_Txt_Name.transform.localPosition = new Vector3(0, 0f, 0);
        }
    }

    /// <summary>
    /// Leftward leg of the ping-pong loop, started from NameTextStartTweenRight. It pauses the
    /// previous tweer2 and tweerWait2 before reassigning them, then chains into the rightward leg
    /// after a 2 second pause.
    /// </summary>
    private void NameTextStartTweenLeft()
    {
        if (tweer2 != null && tweer2.IsActive())
        {
            tweer2.Pause();
        }
        if (tweerWait2 != null && tweerWait2.IsActive())
        {
            tweerWait2.Pause();
        }
        tweer2 = m_Txt_Name.transform.DOLocalMoveX(-(nameWidth - maskWidth), speed * (nameWidth / 100f)).SetEase(Ease.Linear).OnComplete(() =>
        {
            tweerWait2 = m_Txt_Name.transform.DOScale(1f, 2f).OnComplete(() =>
            {
                NameTextStartTweenRight();
            }).Play();
        }).Play();
    }

    /// <summary>
    /// Rightward leg: moves back to x 0 at the same speed, pauses 1 second, then calls
    /// NameTextStartTweenLeft, closing the loop.
    /// </summary>
    private void NameTextStartTweenRight()
    {
        if (tweer3 != null && tweer3.IsActive())
        {
            tweer3.Kill();
        }
        if (tweerWait3 != null && tweerWait3.IsActive())
        {
            tweerWait3.Kill();
        }
        tweer3 = m_Txt_Name.transform.DOLocalMoveX(0f, speed * (nameWidth / 100f)).SetEase(Ease.Linear).OnComplete(() =>
        {
            tweerWait3 = m_Txt_Name.transform.DOScale(1f, 1).OnComplete(() =>
            {
                NameTextStartTweenLeft();
            }).Play();
        }).Play();
    }

    public void SetLocation()
    {
        m_Txt_Coordinate.text = $"{PlayerDataHolder.location.x},{PlayerDataHolder.location.y}";
    }
    #endregion

    /// <summary>
    /// Generates the minimap only while the panel object is active in the hierarchy. The true
    /// result tells Update to clear m_RefreshMapFlag; a false result makes it try again next frame.
    /// </summary>
    private bool ShowMiniMap()
    {
        if (this.gameObject.activeInHierarchy)
        {
            Manager<MiniMapManager>.Instance.GenerateMinMap(MAP_MIN_TYPE.MINI);
            m_MiniMapImage.texture = Manager<MiniMapManager>.Instance.MiniMapGenerator.miniMapTextureToDraw;
            m_Obj_Canvas.SetActive(true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// With a single line the click does nothing; otherwise the gate port is refreshed before the
    /// line selection panel opens.
    /// </summary>
    private void OnClickServer()
    {
        if (Manager<RoleManager>.Instance.OnLineInfo.LineInfos.Count > 1)
        {
            Manager<NetManager>.Instance.RefreshGatePort();
            UIManager.GetUIPanel<LineSelectPanel>().Open();
        }
    }

    private void OnClickBountyOfferedCallBack()
    {
        // Compares the main player's level against the trust base config OpenLevel, showing that
        // config's tip text when it is too low.
        if (PlayerDataHolder.playerData.level >= Manager<ConfigManager>.Instance.GetTbTrustBaseConfig().OpenLevel)
        {
            Manager<BountyOfferedManager>.Instance.OpenBountyOffered(PlayerDataHolder.SelectPlayerUid );
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip(Manager<ConfigManager>.Instance.GetTbTrustBaseConfig().OpenLevelTip);
        }
    }

    private void OnClickSevenDayCallback()
    {
    }

    /// <summary>
    /// Clicks are ignored while the sequence is mid-play. An expanded row plays forward (collapse)
    /// and flips the arrow; a collapsed row plays backwards. The left column is then re-evaluated,
    /// so collapsing the top also hides the left column.
    /// </summary>
    private void OnTopControlButtonClick()
    {
        if (m_TopExpandTweenSequence.IsPlaying()) return;
        if (isTopExpand)
        {
            m_TopExpandTweenSequence.PlayForward();
            m_Tran_TopArrow.localRotation = new Quaternion(0, 0, 180, 0);
        }
        else
        {
            m_TopExpandTweenSequence.PlayBackwards();
            m_Tran_TopArrow.localRotation = Quaternion.identity;
        }
        isTopExpand = !isTopExpand;
        OnLeftControlButtonClick();
    }

    /// <summary>
    /// Ignored while the left sequence is mid-play. If the chat is expanded, the acoustic view is
    /// shown or the top row is collapsed, the column hides, but only when it is currently shown.
    /// When none of those hold, it plays backwards to show.
    /// </summary>
    private void OnLeftControlButtonClick()
    {
        if (m_LeftSequence.IsPlaying()) return;
        if (miniChatExpand || acousticShow|| !isTopExpand)
        {
            if (m_LeftSequence.isBackwards) m_LeftSequence.PlayForward();
        }
        else if (!miniChatExpand && !acousticShow && isTopExpand)
        {
            m_LeftSequence.PlayBackwards();
        }
    }

    #region 活动
    private CustomButton[] m_ActivityBtns = null;

    private void OnClickActivityCallback()
    {
        Manager<ActivityManager>.Instance.OpenActivity();
    }


    /// <summary>
    /// 幻龙
    /// </summary>
    private void OnClickPVPSkyCallback()
    {
        Manager<ActivityManager>.Instance.OpenActivity(15);
    }
    /// <summary>
    /// 全民常规活动
    /// </summary>
    private void OnClickWholePeopleCallback()
    {
        Manager<ActivityManager>.Instance.OpenActivity(20);
    }
    /// <summary>
    /// 活动-怪物祭坛
    /// </summary>
    private void OnClickMonsterSacrifice()
    {
        Manager<ActivityManager>.Instance.SendMonsterSacrifice("获取数据",
            PlayerDataHolder.SelectPlayerUid, -1, -1);
    }
    /// <summary>
    /// 活动-怪物育成
    /// </summary>
    private void OnClickMonsterBreed()
    {
        Manager<ActivityManager>.Instance.SendMonsterBreedMsg(
            "获取数据", PlayerDataHolder.SelectPlayerUid, -1);
    }

    /// <summary>
    /// Set by the MIMICHAT_EXPAND and ACOUSTIC_SHOW events, read by OnLeftControlButtonClick and
    /// reset in OnDestroy.
    /// </summary>
    private bool miniChatExpand = false;
    private bool acousticShow = false;

    private void OnClickSuperSellBtn()
    {
        Manager<ActivityManager>.Instance.SendSuperSellMsg(
            "商品列表", PlayerDataHolder.SelectPlayerUid, -1);
    }

    private void OnClickSuperSellSingleBtn()
    {
        Manager<ActivityManager>.Instance.SendSuperSellSingle(
             "商品列表", PlayerDataHolder.SelectPlayerUid, -1);
    }

    /// <summary>
    /// Name of the current line, set from ONLINEINFO and written to the server label by MAP_CHANGE.
    /// </summary>
    private string m_nowLineName;
    //关闭1111时间
    private long m_Shuang11CloseTime;

    private void OnClickPetSolderCallback()
    {

    }
    private void OnClickCustom()
    {

        UIManager.GetUIPanel<QQUrlPanel>().Open();
    }

    private void OnClickFiveBlessingCallback()
    {
        Manager<ActivityManager>.Instance.SendFiveBlessing(
            "活动信息", PlayerDataHolder.SelectPlayerUid, 0, "");
    }

    private void OnClickMagicalRuinsCallback()
    {
        Manager<ActivityManager>.Instance.SendMagicalRuins(PlayerDataHolder.SelectPlayerUid, "活动信息", 0, 0);
    }
    
    private void OnClickTrade()
    {
        Manager<TradeManager>.Instance.OpenExchange();
    }
    private void OnClickDailyTask()
    {
        UIManager.GetUIPanel<DailyActivityTaskPanel>().Open();
    }

    private void OnClcikUpgradeCallback()
    {
        Manager<ActivityManager>.Instance.SendActivity("活动信息", PlayerDataHolder.SelectPlayerUid, 21, 0, "");
    }

    private void OnClickBlindboxDrawCallback()
    {
        Manager<ActivityManager>.Instance.SendBlindboxDraw("获取数据", PlayerDataHolder.SelectPlayerUid, null, null);
    }

    private void OnClickBeStrongerCallback()
    {
        UIManager.GetUIPanel<StrongerPanel>().Open();
    }

    private void OnClickStrategyCallback()
    {
        UIManager.GetUIPanel<StrategyPanel>().Open();
    }

    private void OnActivityEventCallback(ACTIVITY_TYPE_EVENT rType, object obj)
    {
        switch (rType)
        {
            case ACTIVITY_TYPE_EVENT.CHEST_SEVENDAY:
                break;
            case ACTIVITY_TYPE_EVENT.LAYER_BOX:
                break;
            case ACTIVITY_TYPE_EVENT.EASTER_EGG:
                break;
            case ACTIVITY_TYPE_EVENT.FRUITY_BOX:
                break;
            case ACTIVITY_TYPE_EVENT.SUPER_SELL_OPEN:
                break;
            case ACTIVITY_TYPE_EVENT.SUPER_SELL_SINGLE_OPEN:
                break;
            case ACTIVITY_TYPE_EVENT.FIVE_BLESSING_STATE://活动打开关闭
                break;
            // Clicks a button on the server's behalf. Indexes outside m_ActivityBtns are ignored,
            // an inactive button gives a tip, and otherwise the button's onClick runs as if it
            // were pressed.
            case ACTIVITY_TYPE_EVENT.AUTO_OPEN_ACTIVITY:
                var index = (int)obj;
                if (index < 0 || index >= m_ActivityBtns.Length) return;
                var btn = m_ActivityBtns[index];
                if (!btn.gameObject.activeSelf)
                {
                    Manager<NotifyManager>.Instance.Tip("活动尚未开启");
                    return;
                }
                btn.onClick?.Invoke();
                break;
            case ACTIVITY_TYPE_EVENT.MagicalRuinsTime:
                break;

            // Two-phase countdown. Before Endtime, the timer counts down the seconds left to
            // Endtime with the end callback; after Endtime but before Showtime, it counts down to
            // Showtime with the show callback; after both, the button hides. At server time 1000
            // with Endtime 1060 and Showtime 1120, the end phase runs 60 one-second ticks, then
            // OnUpgradeEndTimeCountDown starts a show phase of the seconds then left.
            case ACTIVITY_TYPE_EVENT.UpgradeActivityTime:
                var upgradeEvent = (Proto_SC_Activity)obj;
                UpgradeEndtime = upgradeEvent.Endtime;
                UpgradeShowtime = upgradeEvent.Showtime;
                var currentUpgradeTime = TimeManager.GetServerTime();
                var upgradeEndSeconds = UpgradeEndtime - currentUpgradeTime;
                if (upgradeEndSeconds > 0)
                {
                    if (m_UpgradeTimer == null)
                    {
                        m_UpgradeTimer = Timer.Create(OnUpgradeEndTimeCountDown, 1, upgradeEndSeconds, false);
                    }
                    else
                    {
                        m_UpgradeTimer.SetLoop(upgradeEndSeconds);
                    }
                    m_UpgradeTimer.ReStart();
                    m_Btn_Upgrade.gameObject.SetActive(true);
                    // Invoked once right away so the button state is checked without waiting for
                    // the first tick.
                    OnUpgradeEndTimeCountDown();
                }
                else
                {
                    var showSeconds = UpgradeShowtime - currentUpgradeTime;
                    if (showSeconds > 0)
                    {
                        if (m_UpgradeTimer == null)
                        {
                            m_UpgradeTimer = Timer.Create(OnUpgradeShowTimeCountDown, 1, showSeconds, false);
                        }
                        else
                        {
                            m_UpgradeTimer.SetLoop(showSeconds);
                        }
                        m_UpgradeTimer.ReStart();
                        m_Btn_Upgrade.gameObject.SetActive(true);
                        OnUpgradeShowTimeCountDown();
                    }
                    else
                    {
                        m_UpgradeTimer?.Stop();
                        m_Btn_Upgrade.gameObject.SetActive(false);
                    }
                }
                    break;
            case ACTIVITY_TYPE_EVENT.ActivityOpenNotify:
                OnRefreshGiftBagShow();
                break;
            // Only shows the entry when Type equals the given string; no case here hides it again.
            case ACTIVITY_TYPE_EVENT.DiglettLottery:
                var data = obj as Proto_SC_EarthMouseLottery;
                if (data.Type == "显示入口") 
                    m_Btn_DiglettLottery.gameObject.SetActive(true);
                break;
            // The payload is a boxed bool that sets the trial button's visibility directly.
            case ACTIVITY_TYPE_EVENT.BraveTrial:
                var active = (bool)obj;
                m_Btn_Trial.gameObject.SetActive(active);
                break;
        }
    }

    private void OnTowerEctypeEvent(OtherFunctionType type, object obj)
    {

    }
    private void OnSevenDayTimeCall() { }
    private void OnSuperSellTimeCountDown() { }

    /// <summary>
    /// Does nothing until the open-activity dictionary exists. It then loads the DoubleTwelveSell
    /// activity config into m_Shuang12Config; TryGetValue leaves it null when that id is missing.
    /// </summary>
    private void OnRefreshGiftBagShow()
    {
        if (Manager<ActivityManager>.Instance.OpenActivityDic == null) return;
        Manager<ConfigManager>.Instance.GetTbActivityConfig().DataMap.TryGetValue((int)ActivityType.DoubleTwelveSell, out m_Shuang12Config);
    }

    /// <summary>
    /// 刷新双12
    /// </summary>
    private void RefreshShuang12Time()
    {
        if (m_Shuang12Config == null)
        {
            StopShuang12Time();
            return;
        }

        if (m_Shuang12Config.Showend > TimeManager.GetServerTime())
            return;
        StopShuang12Time();
    }

    /// <summary>
    /// Safe to call with no timer; it stops, then destroys, then drops the reference.
    /// </summary>
    private void StopShuang12Time()
    {
        if (m_Shuang12Time == null) return;
        m_Shuang12Time.Stop();
        m_Shuang12Time.Destroy();
        m_Shuang12Time = null;
    }

    private Timer m_SevenDayTime;
    private Timer m_SuperSellTimer;
    private Timer m_SuperSellSingleTimer;
    private Timer m_UpgradeTimer;
    private Timer m_Shuang12Time;
    private cfg.Activity.ActivityConfig m_GiftBagConfig;
    private cfg.Activity.ActivityConfig m_Shuang12Config;
    private int UpgradeEndtime;
    private int UpgradeShowtime;

    /// <summary>
    /// Returns on each tick while loops remain. At zero it destroys the end-phase timer and
    /// recomputes Showtime minus server time. If seconds remain, a new timer with the show callback
    /// is created and checked immediately; if not, the button hides.
    /// </summary>
    private void OnUpgradeEndTimeCountDown()
    {
        if (m_UpgradeTimer.CurLoopTimes > 0)
        {
            return;
        }

        m_UpgradeTimer?.Stop();
        m_UpgradeTimer?.Destroy();
        m_UpgradeTimer = null;

        var currentUpgradeTime = TimeManager.GetServerTime();
        var upgradeEndSeconds = UpgradeShowtime - currentUpgradeTime;
        if (upgradeEndSeconds > 0)
        {
            if (m_UpgradeTimer == null)
            {
                m_UpgradeTimer = Timer.Create(OnUpgradeShowTimeCountDown, 1, upgradeEndSeconds, false);
            }
            m_UpgradeTimer.ReStart();
            m_Btn_Upgrade.gameObject.SetActive(true);
            OnUpgradeShowTimeCountDown();
        }
        else
        {
            m_UpgradeTimer?.Stop();
            m_Btn_Upgrade.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Ends the show phase: at zero loops the timer stops and the upgrade button hides.
    /// </summary>
    private void OnUpgradeShowTimeCountDown()
    {
        if (m_UpgradeTimer.CurLoopTimes <= 0)
        {
            m_UpgradeTimer?.Stop();
            m_Btn_Upgrade.gameObject.SetActive(false);
        }
    }
    private void OnSuperSellSingleTimeCountDown() { }
    #endregion

    private void OnClickFamilyCallback()
    {
        Manager<FamilyManager>.Instance.Open();
    }
    private void OnClickOfflineTradeCallback()
    {
        UIManager.GetUIPanel<OfflineTradeMainPanel>().Open();
    }

    private void OnClickBattleNavigationCallback()
    {
        UIManager.GetUIPanel<AutoBattleNavigationPanel>().Open();
    }

    private void OnClickDoJoCallback()
    {
        // Always sends for the main player, not the currently selected one.
        Manager<BountyOfferedManager>.Instance.SendHunderdDoJoMsg(
            "百人道场", PlayerDataHolder.MainPlayerUid, 0, 0, 0);
    }

    private void OnClickAventurerCallback()
    {
        // Forces the selection to the main player before sending, so panels opened from the reply
        // act on that player.
        PlayerDataHolder.SelectPlayerUid = PlayerDataHolder.MainPlayerUid;
        Manager<ActivityManager>.Instance.SendAdventurerMsg("战令冒险", PlayerDataHolder.MainPlayerUid);
    }

    private void OnClickTrialCallback() => UIManager.GetUIPanel<BraveTrialPanel>().Open();
    /// <summary>
    /// Each of these three opens its activity only when its id is a key in OpenActivityDic;
    /// otherwise the click does nothing.
    /// </summary>
    private void OnClickOpenGigtBag()
    {
        var openActivity = Manager<ActivityManager>.Instance.OpenActivityDic;
        if (openActivity == null || !openActivity.ContainsKey((int)ActivityType.RechargeGift)) return;
        Manager<ActivityManager>.Instance.OpenActivity((int)ActivityType.RechargeGift);
    }

    private void OnClickOpenDharam()
    {
        var openActivity = Manager<ActivityManager>.Instance.OpenActivityDic;
        if (openActivity == null || !openActivity.ContainsKey((int)ActivityType.FirstDayBlessing)) return;
        Manager<ActivityManager>.Instance.OpenActivity((int)ActivityType.FirstDayBlessing);
    }

    private void OnClickShuang11Callback()
    {
        // This handler checks and opens the DoubleTwelveSell activity id.
        var openActivity = Manager<ActivityManager>.Instance.OpenActivityDic;
        if (openActivity == null || !openActivity.ContainsKey((int)ActivityType.DoubleTwelveSell)) return;
        Manager<ActivityManager>.Instance.OpenActivity((int)ActivityType.DoubleTwelveSell);
    }

    private void OnClickLuckCrystalCallback()
    {
        UIManager.GetUIPanel<LuckCrystalPanel>().Open();
    }

    private void OnClickDiglettLottery()
    {
        Manager<ActivityManager>.Instance.SendDiglettLotteryMsg("请求数据", PlayerDataHolder.SelectPlayerUid);
    }
}
