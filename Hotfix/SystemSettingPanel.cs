/*
 * Drives a settings window with game, image, sound, battle and hotkey categories, plus two pages
 * that host the Com_Cdkey and Com_SecurityCode child panels. InitGeneralObjects binds widgets from
 * a ReferenceCollector by fixed index. OnShow then reads stored values from PlayerPrefs,
 * GameConfig.systemConfig, the character's PROTO_CHAR_FS flags and PlayerDataHolder.Config into
 * the widgets. It also wires listeners that write changes back locally and send flag changes to
 * the server through RoleManager. The edited character id lives in the static m_Uid, which Open
 * and OnChangeUid set and which the static setSystem checks so only the main player's flags touch
 * local config. Update captures hotkeys and drives a latency probe that OnShow starts and
 * OnDestroy stops.
 */
using System.Collections.Generic;
using TMPro;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;
using UniRx;
using System.Diagnostics;
using UnityEngine.Events;

public class SystemSettingPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Prefab address returned by GetResPath for loading this panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/systemsettingpanel.prefab";

    #region template

    /// <summary>
    /// The widget fields below are filled by InitGeneralObjects from the collector's ReferenceMap
    /// and nulled by ClearGeneralObjects; the Com_* fields are nested component wrappers created
    /// during binding.
    /// </summary>
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public GameObject m_Obj_System;
    public CustomToggle m_UTog_Game;
    public CustomToggle m_UTog_Image;
    public CustomToggle m_UTog_Voice;
    public CustomToggle m_UTog_Battle;
    public CustomToggle m_UTog_HotKey;
    public GameObject m_Obj_Game;
    public Com_Setting m_Com_Party;
    public Com_Setting m_Com_Trade;
    public Com_Setting m_Com_Duel;
    public Com_Setting m_Com_Friend;
    public Com_Setting m_Com_OnKeyStall;
    public Com_Setting m_Com_StallHaveSee;
    public Com_Setting m_Com_ShieldStall;
    public Com_Setting m_Com_Joystick;
    public Com_Setting m_Com_FastEquip;
    public Com_Setting m_Com_SysChannel;
    public Com_Setting m_Com_WorldChannel;
    public Com_Setting m_Com_FamilyChannel;
    public Com_Setting m_Com_PresentChannel;
    public Com_Setting m_Com_TeamChannel;
    public GameObject m_Obj_Image;
    public Com_Setting m_Com_VSync;
    public Com_Setting m_Com_Eeffect;
    public GameObject m_Obj_Resolution;
    public TMP_CustomDropdown m_Drd_Resolution;
    public GameObject m_Obj_SpecialLeft;
    public Slider m_USld_SpecialLeft;
    public TextMeshProUGUI m_Txt_ScreenLeft;
    public GameObject m_Obj_SpecialRight;
    public Slider m_USld_SpecialRight;
    public TextMeshProUGUI m_Txt_ScreenRight;
    public Toggle m_UTog_CameraLow;
    public Toggle m_UTog_CameraMiddle;
    public Toggle m_UTog_CameraHigh;
    public Toggle m_UTog_BattleCameraLow;
    public Toggle m_UTog_BattleCameraMiddle;
    public Toggle m_UTog_BattleCameraHigh;
    public Toggle m_UTog_Normal;
    public Toggle m_UTog_FullTeam;
    public Toggle m_UTog_All;
    public Toggle m_UTog_PCModel;
    public Toggle m_UTog_PhoneModel;
    public GameObject m_Obj_Voice;
    public Slider m_USld_music;
    public Slider m_USld_Sound;
    public GameObject m_Obj_Battle;
    public Com_Setting m_Com_BattleLock;
    public Com_Setting m_Com_BattleInjury;
    public Com_Setting m_Com_HpMpSwitch;
    public Slider m_USld_HpPersent;
    public TextMeshProUGUI m_Txt_HpPersent;
    public Slider m_USld_MpPersent;
    public TextMeshProUGUI m_Txt_MpPersent;
    public Toggle m_UTog_Random;
    public Toggle m_UTog_Togther;
    public Com_Setting m_Com_CaptePet;
    public Com_Setting m_Com_NoBattleCard;
    public Com_Setting m_Com_ScalBattlePet;
    public GameObject m_Obj_HotKey;
    public TMP_InputField m_ITxt_Bag;
    public TMP_InputField m_ITxt_Pet;
    public TMP_InputField m_ITxt_Character;
    public TMP_InputField m_ITxt_Collection;
    public TMP_InputField m_ITxt_Make;
    public TMP_InputField m_ITxt_Map;
    public TMP_InputField m_ITxt_Boss;
    public Com_PlayerHead m_Com_PlayerHead;
    public TextMeshProUGUI m_Txt_PlayerName;
    public CustomButton m_Btn_PlayerId;
    public TextMeshProUGUI m_Txt_PlayerID;
    public TextMeshProUGUI m_Txt_Server;
    public CustomButton m_Btn_LogOut;
    public CustomButton m_Btn_RepareBattle;
    public CustomButton m_Btn_LockScreeen;
    public CustomButton m_Btn_Notice;
    public CustomButton m_Btn_ChangeDelay;
    public TextMeshProUGUI m_Txt_Delay;
    public Com_Currency m_Currency;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Looks up the ReferenceCollector on the given object; when there is none, nothing is bound
    /// and every widget field keeps its previous value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds every widget by its fixed position in ReferenceMap, slots 0 to 88, so the prefab's
    /// collector order must match these indices exactly. A slot holding the wrong type yields null
    /// through the as cast rather than an exception. Nested components (Com_Setting, Com_Mulit,
    /// Com_PlayerHead, Com_Currency) are created fresh here and bound from the ExportUI in their
    /// slot.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objArray = collector.ReferenceMap;
        m_Btn_Close = objArray[0] as CustomButton;
        m_Txt_Title = objArray[1] as TextMeshProUGUI;
        m_Obj_TabList = objArray[2] as GameObject;
        m_Tog_Tab_1 = objArray[3] as CustomToggle;
        m_Tog_Tab_2 = objArray[4] as CustomToggle;
        m_Tog_Tab_3 = objArray[5] as CustomToggle;
        m_Tog_Tab_4 = objArray[6] as CustomToggle;
        m_Tog_Tab_5 = objArray[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objArray[8] as ExportUI);
        m_Obj_Default = objArray[9] as GameObject;
        m_Obj_System = objArray[10] as GameObject;
        m_UTog_Game = objArray[11] as CustomToggle;
        m_UTog_Image = objArray[12] as CustomToggle;
        m_UTog_Voice = objArray[13] as CustomToggle;
        m_UTog_Battle = objArray[14] as CustomToggle;
        m_UTog_HotKey = objArray[15] as CustomToggle;
        m_Obj_Game = objArray[16] as GameObject;
        m_Com_Party = new Com_Setting();
        m_Com_Party.InitGeneralObjects(objArray[17] as ExportUI);
        m_Com_Trade = new Com_Setting();
        m_Com_Trade.InitGeneralObjects(objArray[18] as ExportUI);
        m_Com_Duel = new Com_Setting();
        m_Com_Duel.InitGeneralObjects(objArray[19] as ExportUI);
        m_Com_Friend = new Com_Setting();
        m_Com_Friend.InitGeneralObjects(objArray[20] as ExportUI);
        m_Com_OnKeyStall = new Com_Setting();
        m_Com_OnKeyStall.InitGeneralObjects(objArray[21] as ExportUI);
        m_Com_StallHaveSee = new Com_Setting();
        m_Com_StallHaveSee.InitGeneralObjects(objArray[22] as ExportUI);
        m_Com_ShieldStall = new Com_Setting();
        m_Com_ShieldStall.InitGeneralObjects(objArray[23] as ExportUI);
        m_Com_Joystick = new Com_Setting();
        m_Com_Joystick.InitGeneralObjects(objArray[24] as ExportUI);
        m_Com_FastEquip = new Com_Setting();
        m_Com_FastEquip.InitGeneralObjects(objArray[25] as ExportUI);
        m_Com_SysChannel = new Com_Setting();
        m_Com_SysChannel.InitGeneralObjects(objArray[26] as ExportUI);
        m_Com_WorldChannel = new Com_Setting();
        m_Com_WorldChannel.InitGeneralObjects(objArray[27] as ExportUI);
        m_Com_FamilyChannel = new Com_Setting();
        m_Com_FamilyChannel.InitGeneralObjects(objArray[28] as ExportUI);
        m_Com_PresentChannel = new Com_Setting();
        m_Com_PresentChannel.InitGeneralObjects(objArray[29] as ExportUI);
        m_Com_TeamChannel = new Com_Setting();
        m_Com_TeamChannel.InitGeneralObjects(objArray[30] as ExportUI);
        m_Obj_Image = objArray[31] as GameObject;
        m_Com_VSync = new Com_Setting();
        m_Com_VSync.InitGeneralObjects(objArray[32] as ExportUI);
        m_Com_Eeffect = new Com_Setting();
        m_Com_Eeffect.InitGeneralObjects(objArray[33] as ExportUI);
        m_Obj_Resolution = objArray[34] as GameObject;
        m_Drd_Resolution = objArray[35] as TMP_CustomDropdown;
        m_Obj_SpecialLeft = objArray[36] as GameObject;
        m_USld_SpecialLeft = objArray[37] as Slider;
        m_Txt_ScreenLeft = objArray[38] as TextMeshProUGUI;
        m_Obj_SpecialRight = objArray[39] as GameObject;
        m_USld_SpecialRight = objArray[40] as Slider;
        m_Txt_ScreenRight = objArray[41] as TextMeshProUGUI;
        m_UTog_CameraLow = objArray[42] as Toggle;
        m_UTog_CameraMiddle = objArray[43] as Toggle;
        m_UTog_CameraHigh = objArray[44] as Toggle;
        m_UTog_BattleCameraLow = objArray[45] as Toggle;
        m_UTog_BattleCameraMiddle = objArray[46] as Toggle;
        m_UTog_BattleCameraHigh = objArray[47] as Toggle;
        m_UTog_Normal = objArray[48] as Toggle;
        m_UTog_FullTeam = objArray[49] as Toggle;
        m_UTog_All = objArray[50] as Toggle;
        m_UTog_PCModel = objArray[51] as Toggle;
        m_UTog_PhoneModel = objArray[52] as Toggle;
        m_Obj_Voice = objArray[53] as GameObject;
        m_USld_music = objArray[54] as Slider;
        m_USld_Sound = objArray[55] as Slider;
        m_Obj_Battle = objArray[56] as GameObject;
        m_Com_BattleLock = new Com_Setting();
        m_Com_BattleLock.InitGeneralObjects(objArray[57] as ExportUI);
        m_Com_BattleInjury = new Com_Setting();
        m_Com_BattleInjury.InitGeneralObjects(objArray[58] as ExportUI);
        m_Com_HpMpSwitch = new Com_Setting();
        m_Com_HpMpSwitch.InitGeneralObjects(objArray[59] as ExportUI);
        m_USld_HpPersent = objArray[60] as Slider;
        m_Txt_HpPersent = objArray[61] as TextMeshProUGUI;
        m_USld_MpPersent = objArray[62] as Slider;
        m_Txt_MpPersent = objArray[63] as TextMeshProUGUI;
        m_UTog_Random = objArray[64] as Toggle;
        m_UTog_Togther = objArray[65] as Toggle;
        m_Com_CaptePet = new Com_Setting();
        m_Com_CaptePet.InitGeneralObjects(objArray[66] as ExportUI);
        m_Com_NoBattleCard = new Com_Setting();
        m_Com_NoBattleCard.InitGeneralObjects(objArray[67] as ExportUI);
        m_Com_ScalBattlePet = new Com_Setting();
        m_Com_ScalBattlePet.InitGeneralObjects(objArray[68] as ExportUI);
        m_Obj_HotKey = objArray[69] as GameObject;
        m_ITxt_Bag = objArray[70] as TMP_InputField;
        m_ITxt_Pet = objArray[71] as TMP_InputField;
        m_ITxt_Character = objArray[72] as TMP_InputField;
        m_ITxt_Collection = objArray[73] as TMP_InputField;
        m_ITxt_Make = objArray[74] as TMP_InputField;
        m_ITxt_Map = objArray[75] as TMP_InputField;
        m_ITxt_Boss = objArray[76] as TMP_InputField;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(objArray[77] as ExportUI);
        m_Txt_PlayerName = objArray[78] as TextMeshProUGUI;
        m_Btn_PlayerId = objArray[79] as CustomButton;
        m_Txt_PlayerID = objArray[80] as TextMeshProUGUI;
        m_Txt_Server = objArray[81] as TextMeshProUGUI;
        m_Btn_LogOut = objArray[82] as CustomButton;
        m_Btn_RepareBattle = objArray[83] as CustomButton;
        m_Btn_LockScreeen = objArray[84] as CustomButton;
        m_Btn_Notice = objArray[85] as CustomButton;
        m_Btn_ChangeDelay = objArray[86] as CustomButton;
        m_Txt_Delay = objArray[87] as TextMeshProUGUI;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objArray[88] as ExportUI);
    }

    /// <summary>
    /// Drops every widget reference. Nested components have ClearGeneralObjects called before their
    /// field is nulled, so this must follow InitGeneralObjects; on an instance that was never
    /// bound, those fields are null and the call throws.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects(); m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Obj_System = null;
        m_UTog_Game = null;
        m_UTog_Image = null;
        m_UTog_Voice = null;
        m_UTog_Battle = null;
        m_UTog_HotKey = null;
        m_Obj_Game = null;
        m_Com_Party.ClearGeneralObjects(); m_Com_Party = null;
        m_Com_Trade.ClearGeneralObjects(); m_Com_Trade = null;
        m_Com_Duel.ClearGeneralObjects(); m_Com_Duel = null;
        m_Com_Friend.ClearGeneralObjects(); m_Com_Friend = null;
        m_Com_OnKeyStall.ClearGeneralObjects(); m_Com_OnKeyStall = null;
        m_Com_StallHaveSee.ClearGeneralObjects(); m_Com_StallHaveSee = null;
        m_Com_ShieldStall.ClearGeneralObjects(); m_Com_ShieldStall = null;
        m_Com_Joystick.ClearGeneralObjects(); m_Com_Joystick = null;
        m_Com_FastEquip.ClearGeneralObjects(); m_Com_FastEquip = null;
        m_Com_SysChannel.ClearGeneralObjects(); m_Com_SysChannel = null;
        m_Com_WorldChannel.ClearGeneralObjects(); m_Com_WorldChannel = null;
        m_Com_FamilyChannel.ClearGeneralObjects(); m_Com_FamilyChannel = null;
        m_Com_PresentChannel.ClearGeneralObjects(); m_Com_PresentChannel = null;
        m_Com_TeamChannel.ClearGeneralObjects(); m_Com_TeamChannel = null;
        m_Obj_Image = null;
        m_Com_VSync.ClearGeneralObjects(); m_Com_VSync = null;
        m_Com_Eeffect.ClearGeneralObjects(); m_Com_Eeffect = null;
        m_Obj_Resolution = null;
        m_Drd_Resolution = null;
        m_Obj_SpecialLeft = null;
        m_USld_SpecialLeft = null;
        m_Txt_ScreenLeft = null;
        m_Obj_SpecialRight = null;
        m_USld_SpecialRight = null;
        m_Txt_ScreenRight = null;
        m_UTog_CameraLow = null;
        m_UTog_CameraMiddle = null;
        m_UTog_CameraHigh = null;
        m_UTog_BattleCameraLow = null;
        m_UTog_BattleCameraMiddle = null;
        m_UTog_BattleCameraHigh = null;
        m_UTog_Normal = null;
        m_UTog_FullTeam = null;
        m_UTog_All = null;
        m_UTog_PCModel = null;
        m_UTog_PhoneModel = null;
        m_Obj_Voice = null;
        m_USld_music = null;
        m_USld_Sound = null;
        m_Obj_Battle = null;
        m_Com_BattleLock.ClearGeneralObjects(); m_Com_BattleLock = null;
        m_Com_BattleInjury.ClearGeneralObjects(); m_Com_BattleInjury = null;
        m_Com_HpMpSwitch.ClearGeneralObjects(); m_Com_HpMpSwitch = null;
        m_USld_HpPersent = null;
        m_Txt_HpPersent = null;
        m_USld_MpPersent = null;
        m_Txt_MpPersent = null;
        m_UTog_Random = null;
        m_UTog_Togther = null;
        m_Com_CaptePet.ClearGeneralObjects(); m_Com_CaptePet = null;
        m_Com_NoBattleCard.ClearGeneralObjects(); m_Com_NoBattleCard = null;
        m_Com_ScalBattlePet.ClearGeneralObjects(); m_Com_ScalBattlePet = null;
        m_Obj_HotKey = null;
        m_ITxt_Bag = null;
        m_ITxt_Pet = null;
        m_ITxt_Character = null;
        m_ITxt_Collection = null;
        m_ITxt_Make = null;
        m_ITxt_Map = null;
        m_ITxt_Boss = null;
        m_Com_PlayerHead.ClearGeneralObjects(); m_Com_PlayerHead = null;
        m_Txt_PlayerName = null;
        m_Btn_PlayerId = null;
        m_Txt_PlayerID = null;
        m_Txt_Server = null;
        m_Btn_LogOut = null;
        m_Btn_RepareBattle = null;
        m_Btn_LockScreeen = null;
        m_Btn_Notice = null;
        m_Btn_ChangeDelay = null;
        m_Txt_Delay = null;
        m_Currency.ClearGeneralObjects(); m_Currency = null;
    }
    #endregion

    /// <summary>
    /// Index into m_HotKeys and m_HotkeyName of the hotkey field last selected, or -1 when none;
    /// Update only captures keys while it is 0 or more.
    /// </summary>
    int m_SelectHotkey = -1;

    private List<Toggle> m_BattleToggle;   // 战斗的触发模式
    private List<Toggle> m_CameraSizeToggle;   // 相机距离
    private List<Toggle> m_BattleCameraToggle;  // 战斗距离
    /// <summary>
    /// Keys into HotKeyCallBack.HotkeyRecord, index-aligned with m_HotKeys.
    /// </summary>
    private List<string> m_HotkeyName;
    private CustomToggle[] m_PageTog;
    /// <summary>
    /// m_SettingType[i] shows m_SettingObj[i]; OnShow builds both arrays with five entries in the
    /// same order.
    /// </summary>
    private CustomToggle[] m_SettingType;
    private GameObject[] m_SettingObj;
    private Com_Setting[] m_ChannelBtns;
    /// <summary>
    /// Eleven flag switches, index-aligned with the static fs array: switchBtns[i] shows and
    /// toggles fs[i].
    /// </summary>
    private Com_Setting[] switchBtns;
    private TMP_InputField[] m_HotKeys;
    /// <summary>
    /// Normal, full team and all: three exclusive states encoded by two flags, see
    /// SetHidePlayerState.
    /// </summary>
    private Toggle[] m_HidePlayer;
    /// <summary>
    /// When true, the next OnSwitchChange call is ignored and the flag resets to false.
    /// </summary>
    private bool changeFlag = false;
    /// <summary>
    /// Id of the character being edited; static so the static setSystem can compare it with the
    /// main player.
    /// </summary>
    private static string m_Uid;
    private bool m_HpMpSwitch = false;
    /// <summary>
    /// Last HP/MP thresholds received for m_Uid; null until a reply arrives, and SendHpMpSetting
    /// compares the sliders against it.
    /// </summary>
    private Proto_SC_HpFp m_HpMpInfo = null;
    /// <summary>
    /// Last measured round trips in milliseconds, -1 until a matching reply is shown.
    /// </summary>
    private int gameDelayTime = -1;
    private int gateDelayTime = -1;
    private Com_Cdkey m_CdKeyPanel;
    private Com_SecurityCode m_SecurityCodePanel;
    /// <summary>
    /// Working copy of the edited character's flags; listeners edit it and send the whole value
    /// through SendConfig.
    /// </summary>
    private PROTO_CHAR_FS playerfs;
    /// <summary>
    /// Request body reused for every game-server delay probe.
    /// </summary>
    private Proto_SC_BattleExit pingInfo;
    /// <summary>
    /// Restarted on each probe, so its elapsed time when a reply comes is the round trip; it also
    /// paces probes every 3000 ms.
    /// </summary>
    private Stopwatch clockWatch;
    /// <summary>
    /// 0 shows gateway delay, 1 game-server delay, 2 an ICMP ping to the current server host;
    /// cycled by OnChangeDelayShow.
    /// </summary>
    private int delayShowType;
    /// <summary>
    /// Pending Unity Ping, non-null only while a mode 2 probe is outstanding.
    /// </summary>
    private Ping ping;

    /// <summary>
    /// Places the panel on EUILayer.HighLayer under the SystemSetting repel type and group, then
    /// overrides customRepelGroupId.
    /// </summary>
    public SystemSettingPanel() : base(EUILayer.HighLayer, EUIRepelType.SystemSetting, EUIRepelType.SystemSettingGroup, 0)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// Stores uid in the static m_Uid before Open, so anything Open triggers already sees the
    /// edited character.
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        Open();
    }

    /// <summary>
    /// Wires the whole panel. InitHotKeySet runs before Update can use m_HotKeys. The camera
    /// toggles get listeners before NowCamera and NowBattleCamera mark the stored choice without
    /// notify. startDelayTest creates clockWatch, which Update reads through tryPingServer.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Title.text = "设 置";
        // Refreshes switches when a character's flags change; setData filters by uid. The handler
        // is removed again in OnDestroy.
        PlayerDataHolder.OnFsChanged += setData;
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_PlayerId.onClick.AddListener(OnClickPlayerId);
        // Only the first three tab toggles are wired: 0 system settings, 1 and 2 the two child
        // pages, see OnClickPage.
        m_PageTog = new CustomToggle[] { m_Tog_Tab_1, m_Tog_Tab_2, m_Tog_Tab_3 };
        for (int i = 0; i < m_PageTog.Length; i++)
        {
            // Copy of the loop index for the closure; capturing i directly would give every
            // listener the value i has after the loop ends.
            int index = i;
            m_PageTog[i].onValueChanged.AddListener((ison) =>
            {
                // Toggles fire for both on and off; only the toggle being switched on acts.
                if (ison)
                    OnClickPage(index);
            });
        }

        m_SettingType = new CustomToggle[] { m_UTog_Game, m_UTog_Image, m_UTog_Voice, m_UTog_Battle, m_UTog_HotKey };
        m_SettingObj = new GameObject[] { m_Obj_Game, m_Obj_Image, m_Obj_Voice, m_Obj_Battle, m_Obj_HotKey };
        InitHotKeySet();
        for (int i = 0; i < m_SettingType.Length; i++)
        {
            int index = i;
            m_SettingType[i].onValueChanged.AddListener(ison =>
            {
                if (ison)
                {
                    ShowPanel(index);
                }
            });
        }

        InitChannelSetting();  // 频道设置
        InitHpMp();
        // Volumes are stored as slider units and handed to AudioManager multiplied by 10: slider 7
        // stores SEVolume 7 and sets AudioManager.SEVolume to 70. The cast comes before the
        // multiply, so 7.6 also gives 70. Every change rewrites the INI file.
        m_USld_Sound.value = GameConfig.systemConfig.SEVolume;
        m_USld_Sound.onValueChanged.AddListener((value) =>
        {
            GameConfig.systemConfig.SEVolume = (int)value;
            AudioManager.SEVolume = (int)value * 10;
            GameConfig.systemConfig.WriteInINIFile();
        });
        m_USld_music.value = GameConfig.systemConfig.BGMVolume;
        m_USld_music.onValueChanged.AddListener((value) =>
        {
            GameConfig.systemConfig.BGMVolume = (int)value;
            AudioManager.BGMVolume = (int)value * 10;
            GameConfig.systemConfig.WriteInINIFile();
        });
        // Notch offsets: the left slider drives the top offset and the right slider the bottom
        // one. The raw float goes to AppManager, while the config and the label keep the truncated
        // int.
        m_USld_SpecialLeft.value = GameConfig.systemConfig.specialScreenLeft;
        m_Txt_ScreenLeft.text = GameConfig.systemConfig.specialScreenLeft.ToString();
        m_USld_SpecialLeft.onValueChanged.AddListener(value => {
            int tValue = (int)value;
            m_Txt_ScreenLeft.text = tValue.ToString();
            GameConfig.systemConfig.specialScreenLeft = tValue;
            AppManager.SetNotchOffsetTop(value);
            GameConfig.systemConfig.WriteInINIFile();
        });

        m_USld_SpecialRight.value = GameConfig.systemConfig.specialScreenRight;
        m_Txt_ScreenRight.text = GameConfig.systemConfig.specialScreenRight.ToString();
        m_USld_SpecialRight.onValueChanged.AddListener(value => {
            int tValue = (int)value;
            m_Txt_ScreenRight.text = tValue.ToString();
            GameConfig.systemConfig.specialScreenRight = tValue;
            AppManager.SetNotchOffsetBottom(value);
            GameConfig.systemConfig.WriteInINIFile();
        });

        // 相机大小
        m_CameraSizeToggle = new List<Toggle>();
        // The toggle index is the camera type for SetCamera: 0 low, 1 middle, 2 high, mapped to
        // PPU 150, 137 and 125.
        m_CameraSizeToggle.Add(m_UTog_CameraLow);
        m_CameraSizeToggle.Add(m_UTog_CameraMiddle);
        m_CameraSizeToggle.Add(m_UTog_CameraHigh);
        for (int i = 0; i < m_CameraSizeToggle.Count; i++)
        {
            int type = i;
            m_CameraSizeToggle[i].onValueChanged.AddListener((ison) => {
                if (ison)
                    SetCamera(type);
            });
        }
        // Marks the stored distance without notify, so opening the panel neither rewrites prefs
        // nor moves the camera.
        NowCamera();
        m_BattleCameraToggle = new List<Toggle>();
        m_BattleCameraToggle.Add(m_UTog_BattleCameraLow);
        m_BattleCameraToggle.Add(m_UTog_BattleCameraMiddle);
        m_BattleCameraToggle.Add(m_UTog_BattleCameraHigh);
        for (int i = 0; i < m_BattleCameraToggle.Count; i++)
        {
            int type = i;
            m_BattleCameraToggle[i].onValueChanged.AddListener((ison) => {
                if (ison)
                    SetCamera(type, true);
            });
        }
        NowBattleCamera();

        // The vsync count is kept in PlayerPrefs as a string, defaulting to "0", and is parsed
        // back with HexStringExtensions.ToInt.
        m_Com_VSync.Value = HexStringExtensions.ToInt(PlayerPrefs.GetString("vSyncCount", "0"), 0);
        m_Com_VSync.SetAction(delegate (float value) {
            SetVsync((int)value);
        });
        // The order must match fs: Friend pairs with PROTO_CHAR_FS_TRADECARD and Trade with
        // PROTO_CHAR_FS_TRADEITEM, and setSystem's case numbers follow the same indices. Initial
        // values come from playerfs as it stands here; setData refreshes them whenever OnChangeUid
        // or PlayerDataHolder.OnFsChanged runs it.
        switchBtns = new Com_Setting[] { m_Com_Party, m_Com_Duel, m_Com_Friend, m_Com_Trade, m_Com_BattleInjury, m_Com_ShieldStall, m_Com_StallHaveSee, m_Com_Eeffect, m_Com_NoBattleCard, m_Com_BattleLock, m_Com_OnKeyStall };
        for (int i = 0; i < switchBtns.Length; i++)
        {
            int index = i;
            if (playerfs.HasFlag(fs[i]))
            {
                switchBtns[i].Value = 1;
            }
            else
            {
                switchBtns[i].Value = 0;
            }

            // The action carries 0 or 1 as a float, truncated to int for OnSwitchChange.
            switchBtns[i].SetAction(delegate (float value) { OnSwitchChange((int)value, index); });
        }

        // 屏蔽玩家
        m_HidePlayer = new Toggle[] { m_UTog_Normal, m_UTog_FullTeam, m_UTog_All };

        for (int i = 0; i < m_HidePlayer.Length; i++)
        {
            int index = i;
            m_HidePlayer[i].onValueChanged.AddListener(ison =>
            {
                if (ison)
                    OnChangeHidePlayerState(index);
            });
        }

        // 战斗引导
        m_BattleToggle = new List<Toggle>();
        // Index 0 is together and index 1 random. Only index 1 sets PROTO_CHAR_FS_BATTLERANDOM,
        // and the whole flag word is sent.
        m_BattleToggle.Add(m_UTog_Togther);
        m_BattleToggle.Add(m_UTog_Random);

        for (int i = 0; i < m_BattleToggle.Count; i++)
        {
            int index = i;
            m_BattleToggle[i].onValueChanged.AddListener(ison =>
            {
                if (ison)
                {
                    if (index == 1)
                        playerfs |= PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLERANDOM;
                    else
                        playerfs &= ~PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLERANDOM;
                    Manager<RoleManager>.Instance.SendConfig((int)playerfs, m_Uid);
                }
            });
        }

        // Ensures the key exists with 0 before it is read; 1 turns BattleManager.LevelOnePetStop
        // on.
        if (!PlayerPrefs.HasKey("StopLevelOne"))
        {
            PlayerPrefs.SetInt("StopLevelOne", 0);
        }
        int stopLevelOne = PlayerPrefs.GetInt("StopLevelOne");
        Manager<BattleManager>.Instance.LevelOnePetStop = (stopLevelOne == 1);
        m_Com_CaptePet.Value = (Manager<BattleManager>.Instance.LevelOnePetStop)?1:0;
        // Persists the switch and applies it to BattleManager immediately.
        m_Com_CaptePet.SetAction(value =>{
            if (value == 1)
            {
                PlayerPrefs.SetInt("StopLevelOne", 1);
            } else
            {
                PlayerPrefs.SetInt("StopLevelOne", 0);
            }
            Manager<BattleManager>.Instance.LevelOnePetStop = (value==1)?true:false;
        });
        // 是否放大战斗宠物
        if (!PlayerPrefs.HasKey("ScaleBigPet"))
        {
            PlayerPrefs.SetInt("ScaleBigPet", 0);
        }
        // The stored value is inverted relative to the switch: pref 0 shows the switch on (1) and
        // pref 1 shows it off, and the action writes it back the same way. A missing key, set to 0
        // above, therefore starts switched on. BattleManager.ScaleBigPet follows the switch value
        // directly; during a battle a tip says the change applies to the next one.
        int scaleBigPet = PlayerPrefs.GetInt("ScaleBigPet");
        m_Com_ScalBattlePet.Value = (scaleBigPet == 0)?1:0;
        m_Com_ScalBattlePet.SetAction(value => {
            if (value == 1)
            {
                PlayerPrefs.SetInt("ScaleBigPet", 0);
            } else
            {
                PlayerPrefs.SetInt("ScaleBigPet", 1);
            }
            Manager<BattleManager>.Instance.ScaleBigPet = (value == 1) ? true : false;
            if (BattleDataHolder.IsInBattle)
            {
                Manager<NotifyManager>.Instance.Tip("改动将在下场战斗中生效");
            }
        });
        // A missing key reads as 0, switch off. The action stores the choice and sets
        // ItemManager.FastEquip.
        m_Com_FastEquip.Value = PlayerPrefs.GetInt("FastEquip");
        m_Com_FastEquip.SetAction(value =>
        {
            if (value == 1)
            {
                PlayerPrefs.SetInt("FastEquip", 1);
            }
            else
            {
                PlayerPrefs.SetInt("FastEquip", 0);
            }
            Manager<ItemManager>.Instance.FastEquip = (value == 1) ? true : false;
        });

        // The joystick state lives in the INI-backed systemConfig, which JoystickSwitch writes.
        m_Com_Joystick.Value = GameConfig.systemConfig.joystickSwitch ? 1 : 0;
        m_Com_Joystick.SetAction((value) => { JoystickSwitch((int)value); });

        m_Drd_Resolution.Rotation_Z = -180f;
        List<TMP_Dropdown.OptionData> optionsList = new List<TMP_Dropdown.OptionData>();
        // One option per PIXELS_PERFECT_RESOLUTIONS entry, labelled width*height. The option index
        // equals the array index, which ResolutionCallback relies on.
        for (int i = 0; i < GlobalDefine.PIXELS_PERFECT_RESOLUTIONS.Length; i++)
        {
            int[] resolution = GlobalDefine.PIXELS_PERFECT_RESOLUTIONS[i];
            optionsList.Add(new TMP_Dropdown.OptionData(string.Format("{0}*{1}", resolution[0], resolution[1])));
        }

        m_Drd_Resolution.options = optionsList;
        m_Drd_Resolution.onValueChanged.AddListener(ResolutionCallback);

        // Preselects the entry matching the current screen size. With no match the dropdown value
        // is left unchanged; if several entries matched, the last one would win.
        for (int i = 0; i < GlobalDefine.PIXELS_PERFECT_RESOLUTIONS.Length; i++)
        {
            if (GlobalDefine.PIXELS_PERFECT_RESOLUTIONS[i][0] == AppManager.ScreenWidth &&
                GlobalDefine.PIXELS_PERFECT_RESOLUTIONS[i][1] == AppManager.ScreenHeight)
            {
                m_Drd_Resolution.value = i;
            }
        }

        // The resolution row is always shown and both notch sliders are hidden.
        m_Obj_Resolution.gameObject.SetActive(true);
        m_Obj_SpecialLeft.gameObject.SetActive(false);
        m_Obj_SpecialRight.gameObject.SetActive(false);

        m_Btn_LogOut.onClick.AddListener(OnClickLogOutCallback);
        m_Btn_LockScreeen.onClick.AddListener(OnClickLockScreeenCallback);
        m_Btn_Notice.onClick.AddListener(OnClickNoticeCallback);
        m_Btn_RepareBattle.onClick.AddListener(OnClickRepareBattle);
        NeedUpdate = true;

        // Registers OnChangeUid as the callback for switching the edited character; it reloads
        // flags, header and child pages for the new uid.
        m_Com_Mulit.Init(OnChangeUid, "", true);
        // Starts on the game category.
        m_SettingType[0].IsOn = true;
        // Starts latency probing; delayShowType is 0 here, which is gateway mode.
        startDelayTest();
       
        m_Btn_ChangeDelay.onClick.AddListener(OnChangeDelayShow);
    }

    /// <summary>
    /// Switches the panel to another character. While the battle category is visible, pending HP/MP
    /// thresholds are sent for the old m_Uid and the new uid's values are requested before m_Uid
    /// changes; reversing this would send the old sliders under the new id. setData runs only after
    /// m_Uid is updated, because it ignores any uid other than m_Uid.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        if (m_UTog_Battle.isOn)
        {
            SendHpMpSetting();
            CheckHpMpState(uid);
        }
        m_Uid = uid;

        PlayerData player = PlayerDataHolder.GetPlayerFromUid(uid);
        playerfs = player.etcFlag;
        setData(uid);
        m_Currency.SetUid(uid);
        // Battle mode toggles are set without notify, so loading a character does not send its
        // config back.
        if (playerfs.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLERANDOM))
        {
            m_BattleToggle[1].SetIsOnWithoutNotify(true);
        }
        else
        {
            m_BattleToggle[0].SetIsOnWithoutNotify(true);
        }

        SetsServerAndHead();

        // Child pages that already exist follow the new uid; pages not yet opened take it from
        // m_Uid when first opened.
        if (m_CdKeyPanel != null)
        {
            m_CdKeyPanel.ChangeUid(uid);
        }
        if (m_SecurityCodePanel != null)
        {
            m_SecurityCodePanel.ChangeUid(uid);
        }
    }

    /// <summary>
    /// Stops the latency probe and unregisters its handlers, sends any changed HP/MP thresholds,
    /// unsubscribes from flag changes and resets hotkey and HP/MP state.
    /// </summary>
    protected override void OnDestroy()
    {
        endDelayTest();
        SendHpMpSetting();
        PlayerDataHolder.OnFsChanged -= setData;
        m_CameraSizeToggle.Clear();
        m_CameraSizeToggle = null;
        m_BattleCameraToggle.Clear();
        m_CameraSizeToggle = null;
        m_BattleToggle.Clear();
        m_BattleToggle = null;
        m_HpMpSwitch = false;
        m_SelectHotkey = -1;
        m_CdKeyPanel = null;
        m_SecurityCodePanel = null;
        m_HpMpInfo = null;
    }

    /// <summary>
    /// One message object is reused for every publish by SetNameOption and setSystem; subscribers
    /// see the sender and body set just before Publish.
    /// </summary>
    private static SettingChangeMessage m_SettingChangeMsg = new SettingChangeMessage();
    /// <summary>
    /// Flag per switch index, parallel to switchBtns and to setSystem's case numbers. There are
    /// eleven entries; index 8, PROTO_CHAR_FS_BATTLE_CARD, has no case in setSystem and only
    /// changes the flag.
    /// </summary>
    private static PROTO_CHAR_FS[] fs = { PROTO_CHAR_FS.PROTO_CHAR_FS_PARTY
        , PROTO_CHAR_FS.PROTO_CHAR_FS_DUEL,  PROTO_CHAR_FS.PROTO_CHAR_FS_TRADECARD,
        PROTO_CHAR_FS.PROTO_CHAR_FS_TRADEITEM
        , PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLE_INJURY,  PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDSTREET
            ,PROTO_CHAR_FS.PROTO_CHAR_FS_LOOKEDSTREET, PROTO_CHAR_FS.PROTO_CHAR_FS_EFFECT, PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLE_CARD
        , PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLELOCK, PROTO_CHAR_FS.PROTO_CHAR_FS_STALL_ONE};
    // 点击退出游戏
    private void OnClickLogOutCallback()
    {
        // Asks for confirmation, then sets GameConfig.ignoreAutoReconnect before either path ends
        // the session. A connected client logs out through LoginManager and plays a sound;
        // otherwise the client is closed directly with CloseReason.Logout.
        Manager<NotifyManager>.Instance.ShowMessageBox("确定<color=#ff5a00>[登出游戏]</color>吗？", "", () =>
        {
            GameConfig.ignoreAutoReconnect = true;
            if (NetworkManager.Client.isConnected)
            {
                Manager<LoginManager>.Instance.SendLogout();
                Singleton<AudioUtil>.Instance.PlaySE(206);
            }
            else
            {
                NetworkManager.Client.Close(CloseReason.Logout);
            }
        },"登 出");
    }

    /// <summary>
    /// Shows only the panel at index and hides the rest. Index 3 is battle: entering it requests
    /// HP/MP thresholds for m_Uid, and switching to any other category sends changed ones.
    /// SendHpMpSetting does nothing until a reply has been received.
    /// </summary>
    private void ShowPanel(int index)
    {
        for(int i= 0; i < m_SettingObj.Length; i++)
        {
            m_SettingObj[i].SetActive(i == index);
        }

        if(index == 3)
        {
            CheckHpMpState(m_Uid);
        }else
        {
            SendHpMpSetting();
        }
    }
    private void OnClickPlayerId()
    {
        // Copies the raw uid, not the formatted label text.
        GUIUtility.systemCopyBuffer = m_Uid;
        Manager<NotifyManager>.Instance.Tip("您的角色ID拷贝到剪贴板");
    }
    /// <summary>
    /// 锁屏
    /// </summary>
    private void OnClickLockScreeenCallback()
    {
        // Opens the screen locker, then closes this panel.
        UIManager.GetUIPanel<ScreenLocker>().Open();
        Close();
    }
    /// <summary>
    /// 公告
    /// </summary>
    private void OnClickNoticeCallback()
    {
        Manager<LoginManager>.Instance.OpenNoticePanel();
    }
    /// <summary>
    /// Fills the header from m_Uid's PlayerData. The server label uses LoginManager's current group
    /// and server indices into DataCenterHotfix.serverList, so both indices must be valid.
    /// </summary>
    private void SetsServerAndHead()
    {
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        m_Com_PlayerHead.SetData(player);
        m_Txt_PlayerName.text = "角色名："+ "<color=#8E460F>"+player.name+"</color>";
        m_Txt_PlayerID.text = "ID：" + "<color=#8E460F>" + m_Uid + "</color>";
        GameServerGroupInfo group = DataCenterHotfix.serverList.ListServer[Manager<LoginManager>.Instance.GroupIndex];
        GameServerInfo serve = group.Servers[Manager<LoginManager>.Instance.ServerIndex];
        m_Txt_Server.text = "服务器："+"<color=#8E460F>" + group.GroupName + "-" + serve.name + "</color>";
    }

    /// <summary>
    /// While a hotkey field is selected (m_SelectHotkey &gt;= 0) and in edit, each non-mouse key
    /// press is checked. Left and right clicks are ignored so that clicking the field does not count as a
    /// key.
    /// </summary>
    protected override void Update()
    {
        if (m_SelectHotkey >= 0 && m_HotKeys[m_SelectHotkey].isFocused && Input.anyKeyDown)
        {
            if (!Input.GetMouseButtonDown(0) && !Input.GetMouseButtonDown(1))
            {
                // succeed stays false unless an allowed, unbound key was pressed; any false result
                // shows tipInfo and restores the field from the record.
                bool succeed = false;
                Dictionary<string, KeyCode> mKeyRecord = Manager<HotKeyCallBack>.Instance.HotkeyRecord;
                    
                // V不能作为热键
                if (Input.GetKeyDown(KeyCode.V))
                {
                    Manager<NotifyManager>.Instance.Tip("V不能用作快捷键！");
                    m_HotKeys[m_SelectHotkey].DeactivateInputField(true);
                    m_HotKeys[m_SelectHotkey].text = mKeyRecord[m_HotkeyName[m_SelectHotkey]].ToString();
                    return;
                }


                string tipInfo = "只能使用字母、数字和F1-F12键作为快捷键";
                bool conflict = false;

                // Only keys in AvailableHotKey are accepted, cast to KeyCode, and the first
                // pressed one decides. A key already bound to any slot, this one included, is a
                // conflict: pressing B for a slot already on B is rejected. A pressed key outside
                // the list leaves the generic tip.
                foreach(KeyCode ac in Enum.GetValues(typeof(AvailableHotKey)))
                {
                    if (Input.GetKeyDown(ac))
                    {
                        // 与已有快捷键产生冲突
                        foreach(KeyCode code in mKeyRecord.Values)
                        {
                            if(code == ac)
                            {
                                tipInfo = "热键冲突，请重新设置";
                                conflict = true;
                                break;
                            }
                        }

                        if (conflict)
                        {
                            break;
                        }
                        

                        succeed = true;
                        m_HotKeys[m_SelectHotkey].text = ac.ToString();
                        m_HotKeys[m_SelectHotkey].DeactivateInputField(true);
                        // Updates the shared record, then persists it through SaveHotkey.
                        mKeyRecord[m_HotkeyName[m_SelectHotkey]] = ac;
                        Manager<HotKeyCallBack>.Instance.SaveHotkey();
                        break;
                    }
                }

                if (!succeed)
                {
                    Manager<NotifyManager>.Instance.Tip(tipInfo);
                    m_HotKeys[m_SelectHotkey].DeactivateInputField(true);
                    m_HotKeys[m_SelectHotkey].text = mKeyRecord[m_HotkeyName[m_SelectHotkey]].ToString();
                }
            }
        }

        // Latency probing runs every frame regardless of hotkey state.
        tryPingServer();
        ShowPing();
    }

    /// <summary>
    /// 设置名字
    /// </summary>
    /// <param name="selectIndex"></param>
    public static void SetNameOption(int selectIndex)
    {
        // Only 0 to 2 pass through; anything else falls back to 2, so 5 or -1 both publish 2.
        if (selectIndex >= 0 && selectIndex <= 2)
            m_SettingChangeMsg.body = selectIndex;
        else
            m_SettingChangeMsg.body = 2; // 默认显示全名
        
        m_SettingChangeMsg.sender = "DisplayNameSwitch";
        MessageBroker.Default.Publish(m_SettingChangeMsg);
    }
    /// <summary>
    /// Applies stored state without tips. Each fs flag of the main player goes through setSystem,
    /// volumes are multiplied by 10 as in OnShow, and name display and notch offsets come from
    /// systemConfig. setSystem's uid check passes when m_Uid is empty or equals the main player.
    /// </summary>
    public static void initSystem()
    {
        for (int i = 0; i < fs.Length; i++)
        {
            setSystem(PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.MainPlayerUid).etcFlag, i, false);
        }

        AudioManager.SEVolume = GameConfig.systemConfig.SEVolume * 10;
        AudioManager.BGMVolume = GameConfig.systemConfig.BGMVolume * 10;
        SetNameOption(GameConfig.systemConfig.displayNameSwitch);
        AppManager.SetNotchOffsetTop((float)GameConfig.systemConfig.specialScreenLeft);
        AppManager.SetNotchOffsetBottom((float)GameConfig.systemConfig.specialScreenRight);
    }

    /// <summary>
    /// Mirrors one flag, by fs index, into local state and optionally shows a tip. It returns at
    /// once while a non-main character is being edited, so only the main player's flags reach
    /// GameConfig and PlayerPrefs. Cases 4, 5, 6 and 10 only show tips.
    /// </summary>
    public static void setSystem(PROTO_CHAR_FS playerFS, int index, bool tipFlag = true)
    {
        if (!string.IsNullOrEmpty(m_Uid) && m_Uid != PlayerDataHolder.MainPlayerUid)
        {
            return;
        }

        switch (index)
        {
            case 0:
                GameConfig.systemConfig.partySwitch = playerFS.HasFlag(fs[index]);
                if (tipFlag)
                    Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启组队" : "关闭组队");
                break;
            case 1:
                GameConfig.systemConfig.pkSwitch = playerFS.HasFlag(fs[index]);
                if (tipFlag)
                    Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启决斗" : "关闭决斗");
                break;
            case 2:
                GameConfig.systemConfig.nameCardSwitch = playerFS.HasFlag(fs[index]);
                if (tipFlag)
                    Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启交友" : "关闭好友");
                break;
            case 3:
                GameConfig.systemConfig.tradeSwitch = playerFS.HasFlag(fs[index]);
                if (tipFlag)
                    Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启交易" : "关闭交易");
                break;
            case 4:
                if (tipFlag)
                    Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启受伤停战" : "关闭受伤停战");
                break;
            case 5:
                if (tipFlag)
                    Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "屏蔽摊位" : "显示摊位");
                break;
            case 6:
                if (tipFlag)
                    Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启摊位已阅" : "关闭摊位已阅");
                break;
            case 7:
                GameConfig.systemConfig.effectSwitch = playerFS.HasFlag(fs[index]);
                if (tipFlag)
                    Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启特效" : "关闭特效");
                // Effect changes are also broadcast as an EffectSwitch message with body 1 or 0.
                m_SettingChangeMsg.sender = "EffectSwitch";
                m_SettingChangeMsg.body = GameConfig.systemConfig.effectSwitch ? 1 : 0;
                MessageBroker.Default.Publish(m_SettingChangeMsg);
                break;
            case 9:
                if (tipFlag)
                    Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启战斗注视" : "关闭战斗注视");
                // Stored inverted: a set flag writes 0, a clear flag writes 1.
                PlayerPrefs.SetInt("BattleLook", playerFS.HasFlag(fs[index]) ? 0 : 1);
                break;
            case 10:
                if (tipFlag)
                    Manager<NotifyManager>.Instance.Tip(playerFS.HasFlag(fs[index]) ? "开启一键看摊" : "关闭一键看摊");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Handler for PlayerDataHolder.OnFsChanged and OnChangeUid that ignores other characters.
    /// Switch values are written only where they differ from the flag, then the hide-player toggles
    /// are synced.
    /// </summary>
    private void setData(string uid)
    {
        if(uid != m_Uid)
            return;

        playerfs = PlayerDataHolder.GetPlayerFromUid(uid).etcFlag;

        for (int i = 0; i < switchBtns.Length; i++)
        {
            if (playerfs.HasFlag(fs[i]))
            {
                if(switchBtns[i].Value == 0)
                    switchBtns[i].Value = 1;
            }
            else
            {
                if (switchBtns[i].Value == 1)
                    switchBtns[i].Value = 0;
            }
        }

        SetHidePlayerState();
    }

    /// <summary>
    /// FULL_MEMBERS wins when both flags are set, and neither set means normal. isOn is assigned
    /// with notification, so a toggle that actually turns on runs OnChangeHidePlayerState, which
    /// sends the config.
    /// </summary>
    private void SetHidePlayerState()
    {
        if (playerfs.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_FULL_MEMBERS))
        {
            m_UTog_FullTeam.isOn = true;
        }
        else if (playerfs.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPLAYER))
        {
            m_UTog_All.isOn = true;
        }
        else
        {
            m_UTog_Normal.isOn = true;
        }
    }

    /// <summary>
    /// Each choice leaves at most one of the two flags set: 0 clears both, 1 sets FULL_MEMBERS
    /// only, 2 sets SHIELDPLAYER only. Other bits are kept, and the whole flag word is sent.
    /// </summary>
    private void OnChangeHidePlayerState(int index)
    {
        if(index == 0)
        {
            playerfs &= ~PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPLAYER;
            playerfs &= ~PROTO_CHAR_FS.PROTO_CHAR_FS_FULL_MEMBERS;
        }
        else if(index == 1)
        {
            playerfs |= PROTO_CHAR_FS.PROTO_CHAR_FS_FULL_MEMBERS;
            playerfs &= ~PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPLAYER;
        }
        else if(index == 2)
        {
            playerfs |= PROTO_CHAR_FS.PROTO_CHAR_FS_SHIELDPLAYER;
            playerfs &= ~PROTO_CHAR_FS.PROTO_CHAR_FS_FULL_MEMBERS;
        }

        Manager<RoleManager>.Instance.SendConfig((int)playerfs, m_Uid);
    }

    /// <summary>
    /// index comes from the dropdown and lines up with PIXELS_PERFECT_RESOLUTIONS, since the
    /// options were built from that array in order.
    /// </summary>
    private void ResolutionCallback(int index)
    {
        int width = GlobalDefine.PIXELS_PERFECT_RESOLUTIONS[index][0];
        int height = GlobalDefine.PIXELS_PERFECT_RESOLUTIONS[index][1];
        AppManager.SetResolution(width, height, true);
    }

    private void OnClickRepareBattle()
    {
        // repairBattle is read from PlayerDataHolder.playerData; at 0 or below only the
        // daily-limit tip is shown and no confirmation appears.
        if (PlayerDataHolder.playerData.repairBattle > 0)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("您确定要修复战斗吗？", "", () =>
            {
                Manager<BattleRelpayManager>.Instance.RepareBattle();
            });
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("今日修复战斗次数已达上限");
        }

    }

    /// <summary>
    /// Maps type to pixels per unit: 0 gives 150, 1 gives 137, 2 gives 125, and any other value
    /// keeps 150. The battle distance is only saved; the normal distance is saved and applied to
    /// the main camera at once unless a battle is running.
    /// </summary>
    private void SetCamera(int type, bool isBattle = false)
    {
        int tPPU = 150;
        switch (type)
        {
            case 0:
                tPPU = 150;
                break;
            case 1:
                tPPU = 137;
                break;
            case 2:
                tPPU = 125;
                break;
        }

        if (isBattle)
        {
            PlayerPrefs.SetInt("BattleCameraDistance", tPPU);
        }
        else
        {
            PlayerPrefs.SetInt("CameraDistance", tPPU);
            if (!BattleDataHolder.IsInBattle)
            {
                CameraManager.instance.SetMainCameraPPU(tPPU);
            }
        }
    }
    /// <summary>
    /// Reverse of SetCamera for the battle distance: 125 gives 2, 150 gives 0, and any other value
    /// gives 1, so a stored 140 shows middle. A missing key is written as 150 first.
    /// </summary>
    private void NowBattleCamera()
    {
        int type;
        int tPPU;
        if (PlayerPrefs.HasKey("BattleCameraDistance"))
        {
            tPPU = PlayerPrefs.GetInt("BattleCameraDistance");
        }
        else
        {
            tPPU = 150;
            PlayerPrefs.SetInt("BattleCameraDistance", tPPU);
        }

        if (tPPU == 125)
            type = 2;
        else if (tPPU == 150)
            type = 0;
        else
            type = 1;

        m_BattleCameraToggle[type].SetIsOnWithoutNotify(true);
    }
    /// <summary>
    /// Like NowBattleCamera, but a missing key falls back to the camera's current PPU without
    /// storing it.
    /// </summary>
    private void NowCamera()
    {
        int type;
        int tPPU = PlayerPrefs.HasKey("CameraDistance") ? PlayerPrefs.GetInt("CameraDistance") : CameraManager.instance.CurPPU;

        if (tPPU == 125)
            type = 2;
        else if (tPPU == 150)
            type = 0;
        else
            type = 1;

        m_CameraSizeToggle[type].SetIsOnWithoutNotify(true);
    }

    /// <summary>
    ///系统频道设置
    /// </summary>
    private void InitChannelSetting()
    {
        // Five channel switches, index-aligned with Com_ChannelSetup.channel; each shows whether
        // its bit is set in PlayerDataHolder.Config.Channel.
        m_ChannelBtns = new Com_Setting[] { m_Com_SysChannel, m_Com_WorldChannel, m_Com_FamilyChannel, m_Com_PresentChannel, m_Com_TeamChannel };
        MiniChannel[] channels = Com_ChannelSetup.channel;
        Proto_PlayerFlg flag = PlayerDataHolder.Config;
        for (int i = 0; i < m_ChannelBtns.Length; i++)
        {
            int count = i;
            m_ChannelBtns[i].Value = ((MiniChannel)flag.Channel).HasFlag(channels[i]) ? 1 : 0;
            m_ChannelBtns[i].SetAction(delegate (float value)
            {
                OnClickChannel((int)value, count);
            });
        }
    }
    /// <summary>
    /// Sets or clears the channel's bit, sends the whole config only when the network is available,
    /// and stores the new mask locally either way. With a mask of 3 and a channel value of 4,
    /// switching on gives 7 and switching off again gives 3.
    /// </summary>
    private void OnClickChannel(int value, int index)
    {
        Proto_PlayerFlg flag = PlayerDataHolder.Config;
        MiniChannel[] channels = Com_ChannelSetup.channel;
        if (value == 1)
        {
            flag.Channel |= (int)channels[index];
        }
        else
        {
            flag.Channel &= ~(int)channels[index];
        }

        if (NetworkManager.isAvaliable)
        {
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_CONFIG_FUNC, flag);
        }
        PlayerDataHolder.Config.Channel = flag.Channel;
    }

    /// <summary>
    /// 血魔池检查
    /// </summary>
    /// <param name="uid"></param>
    private void CheckHpMpState(string uid)
    {
        // OnEvent's HPFP branch fills the sliders when data for m_Uid arrives.
        Manager<RoleManager>.Instance.SendHpFp("血魔池设置", uid);
    }
    /// <summary>
    /// 发送血魔池设置
    /// </summary>
    private void SendHpMpSetting()
    {
        // Sends only thresholds that differ from the last received values, and nothing before the
        // first reply. If the received HP was 30 and the slider is at 45, only 45 for HP is sent
        // while MP still matches.
        if (m_HpMpInfo != null)
        {
            int curHp = (int)m_USld_HpPersent.value;
            int curMp = (int)m_USld_MpPersent.value;
            if (curHp != m_HpMpInfo.LowRateHp)
            {
                Manager<RoleManager>.Instance.SendHpFp("血池阈值", m_Uid, curHp);
            }
            if (curMp != m_HpMpInfo.LowRateFp)
            {
                Manager<RoleManager>.Instance.SendHpFp("魔池阈值", m_Uid, curMp);
            }
        }
    }
    private void InitHpMp()
    {
        // The sliders only update their percentage labels here; their values reach the server
        // through SendHpMpSetting.
        m_USld_HpPersent.onValueChanged.AddListener(value => {
            OnHpMpSetChange(value, true);
        });
        m_USld_MpPersent.onValueChanged.AddListener(value => {
            OnHpMpSetChange(value, false);
        });
    }

    /// <summary>
    /// Sends the on/off request for the edited character and shows the same text as a tip.
    /// </summary>
    private void OnClickHpMpSwitchBtn(int value)
    {
        m_HpMpSwitch = value == 1;
        string tipText = m_HpMpSwitch ? "开启血魔池" : "关闭血魔池";
        Manager<RoleManager>.Instance.SendHpFp(tipText, m_Uid);
        Manager<NotifyManager>.Instance.Tip(tipText);
    }
    /// <summary>
    /// 设置改变
    /// </summary>
    /// <param name="value"></param>
    /// <param name="isHp"></param>
    private void OnHpMpSetChange(float value, bool isHp)
    {
        // Shows the raw slider value with a percent sign, so 45 becomes "45%".
        if (isHp)
        {
            m_Txt_HpPersent.text = string.Format("{0}%", value);
        }
        else
        {
            m_Txt_MpPersent.text = string.Format("{0}%", value);
        }
    }

    #region 快捷键

    private void InitHotKeySet()
    {
        // Names must match keys in HotKeyCallBack.HotkeyRecord, because a missing key makes the
        // dictionary indexer throw when the field text is filled. The order pairs each name with
        // the input field at the same index.
        m_HotkeyName = new List<string>() { "Bag", "Pet", "Character", "Collection", "Make", "Map", "BossKey" };
        m_HotKeys = new TMP_InputField[] { m_ITxt_Bag, m_ITxt_Pet, m_ITxt_Character, m_ITxt_Collection, m_ITxt_Make, m_ITxt_Map, m_ITxt_Boss };
        for (int i = 0; i < m_HotKeys.Length; i++)
        {
            int index = i;
            m_HotKeys[i].text = Manager<HotKeyCallBack>.Instance.HotkeyRecord[m_HotkeyName[i]].ToString();
            m_HotKeys[i].onSelect.AddListener((str) =>
            {
                // Selecting a field arms capture for its index. Update also checks isFocused, so a
                // deselected field stops capturing even though the index stays.
                m_SelectHotkey = index;
            });
        }
    }
    #endregion

    #region Com_Cdkey
    /// <summary>
    /// 0 shows the system settings and hides both child pages. 1 and 2 hide the system block and
    /// show one child page, which is created on first use under m_Obj_Default with the current
    /// m_Uid and only unhidden afterwards. The security page is also refreshed each time it is
    /// shown again.
    /// </summary>
    private void OnClickPage(int index)
    {
        if(index == 0)
        {
            m_Obj_System.SetActive(true);

            if (m_CdKeyPanel != null && !m_CdKeyPanel.isHided)
            {
                m_CdKeyPanel.SetHide(true);
            }

            if (m_SecurityCodePanel != null && !m_SecurityCodePanel.isHided)
            {
                m_SecurityCodePanel.SetHide(true);
            }
        }
        else if(index == 1)
        {
            m_Obj_System.SetActive(false);
            if(m_CdKeyPanel == null)
            {
                m_CdKeyPanel = UIManager.GetChildPanel<Com_Cdkey>();
                m_CdKeyPanel.Open(this, m_Obj_Default.transform, m_Uid);
            }
            else if (m_CdKeyPanel != null && m_CdKeyPanel.isHided)
            {
                m_CdKeyPanel.SetHide(false);
            }

            if(m_SecurityCodePanel != null && !m_SecurityCodePanel.isHided)
            {
                m_SecurityCodePanel.SetHide(true);
            }
        }
        else if(index == 2)
        {
            m_Obj_System.SetActive(false);
            if (m_CdKeyPanel != null && !m_CdKeyPanel.isHided)
            {
                m_CdKeyPanel.SetHide(true);
            }

            if(m_SecurityCodePanel == null)
            {
                m_SecurityCodePanel = UIManager.GetChildPanel<Com_SecurityCode>();
                m_SecurityCodePanel.Open(this, m_Obj_Default.transform, m_Uid);
            }else
            {
                m_SecurityCodePanel.SetHide(false);
                m_SecurityCodePanel.RefreshState();
            }

        }
    }
    #endregion
    /// <summary>
    /// SAFECODE refreshes the security page only while it is visible. HPFP is ignored unless the
    /// battle panel is active and the data belongs to m_Uid; a mismatch also clears m_HpMpInfo, so
    /// SendHpMpSetting sends nothing.
    /// </summary>
    private void OnEvent(ROLE_TYPE_EVENT type, object obj)
    {
        if (type == ROLE_TYPE_EVENT.SAFECODE) {
            if (m_SecurityCodePanel != null && !m_SecurityCodePanel.isHided)
            {
                m_SecurityCodePanel.RefreshState();
            }
        }
        else if (type == ROLE_TYPE_EVENT.HPFP)
        {
            if (!m_Obj_Battle.activeSelf)
            {
                return;
            }

            m_HpMpInfo = obj as Proto_SC_HpFp;
            if (m_HpMpInfo.KUid != m_Uid)
            {
                m_HpMpInfo = null;
                return;
            }
            // Setting the slider values also runs their listeners, which write the same labels.
            m_USld_HpPersent.value = m_HpMpInfo.LowRateHp;
            m_Txt_HpPersent.text = string.Format("{0}%", m_HpMpInfo.LowRateHp);
            m_USld_MpPersent.value = m_HpMpInfo.LowRateFp;
            m_Txt_MpPersent.text = string.Format("{0}%", m_HpMpInfo.LowRateFp);
        }
    }
    //垂直同步
    private void SetVsync(int value)
    {
        // Applied directly to QualitySettings and saved as a string, matching how OnShow reads it;
        // any value other than 1 shows the off tip.
        QualitySettings.vSyncCount = value;
        PlayerPrefs.SetString("vSyncCount", value.ToString());
        if (value == 1)
        {
            Manager<NotifyManager>.Instance.Tip("开启垂直同步");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("关闭垂直同步");
        }
    }

    private void JoystickSwitch(int value)
    {
        GameConfig.systemConfig.joystickSwitch = value == 1 ? true : false;
        GameConfig.systemConfig.WriteInINIFile();
        string tip = value == 1 ? "启用摇杆" : "禁用摇杆";
        Manager<NotifyManager>.Instance.Tip(tip);
    }

    /// <summary>
    /// Sets or clears fs[index] in playerfs, mirrors it locally through setSystem with a tip,
    /// writes the INI and sends the whole flag word. For example, index 1 with value 1 adds
    /// PROTO_CHAR_FS_DUEL.
    /// </summary>
    private void OnSwitchChange(int value,int index)
    {
        if(changeFlag)
        {
            changeFlag = false;
            return;
        }

        if (value == 1)
        {
            playerfs |= fs[index];
        }
        else
        {
            playerfs &= ~fs[index];
        }

        setSystem(playerfs, index);
        GameConfig.systemConfig.WriteInINIFile();
        Manager<RoleManager>.Instance.SendConfig((int)playerfs, m_Uid);
    }

    /// <summary>
    /// Creates the stopwatch and probe body, registers reply handlers for game and gateway delay,
    /// and sends a first probe.
    /// </summary>
    private void startDelayTest()
    {
        pingInfo = new Proto_SC_BattleExit();
        clockWatch = new Stopwatch();
        clockWatch.Start();
        m_Txt_Delay.text = "网关：";
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_DELAY_TEST_FUNC, onGameServerPing);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_DELAY_TEST_GATE_FUNC, onGateServerPing);
        pingServer();
    }

    /// <summary>
    /// Undoes startDelayTest and returns the display to gateway mode for the next showing.
    /// </summary>
    private void endDelayTest()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_DELAY_TEST_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_DELAY_TEST_GATE_FUNC);
        clockWatch.Stop();
        ping = null;
        delayShowType = 0;
    }

    /// <summary>
    /// Called each frame; probes again once 3000 ms have passed since the last send, whether or not
    /// a reply came.
    /// </summary>
    private void tryPingServer()
    {
        if (clockWatch.ElapsedMilliseconds >= 3000)
            pingServer();
    }

    /// <summary>
    /// Modes 0 and 1 send the same LSSPROTO_DELAY_TEST_FUNC request. Mode 2 starts a Unity Ping to
    /// the current server host, skipped when the host is empty. The stopwatch restarts either way,
    /// so a reply's elapsed time is measured from this send.
    /// </summary>
    private void pingServer()
    {
        if (delayShowType != 2)
        {
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DELAY_TEST_FUNC, pingInfo);
        }
        else
        {
            string host = PlayerDataHolder.currentServerInfo.host;
            if (!string.IsNullOrEmpty(host))
                ping = new Ping(host);
        }
        clockWatch.Restart();
    }

    /// <summary>
    /// Shows the game delay only in mode 1: under 300 ms uses the first color, under 400 the
    /// second, otherwise the third. A 350 ms reply uses #FAAE48.
    /// </summary>
    private void onGameServerPing(byte[] data)
    {
        if (delayShowType == 1)
        {
            gameDelayTime = (int)clockWatch.ElapsedMilliseconds;
            string colorStr = "";
            if (gameDelayTime < 300)
                colorStr = "#5BA028";
            else if (gameDelayTime < 400)
                colorStr = "#FAAE48";
            else
                colorStr = "#FF7E56";
            m_Txt_Delay.text = string.Format("游戏：<color={0}>{1}ms</color>", colorStr, gameDelayTime);
        }
    }

    /// <summary>
    /// Gateway equivalent for mode 0, with thresholds of 170 and 250 ms; a 210 ms reply shows the
    /// middle color.
    /// </summary>
    private void onGateServerPing(byte[] data)
    {
        if (delayShowType == 0)
        {
            gateDelayTime = (int)clockWatch.ElapsedMilliseconds;
            string colorStr = "";
            if (gateDelayTime < 170)
                colorStr = "#5BA028";
            else if (gateDelayTime < 250)
                colorStr = "#FAAE48";
            else
                colorStr = "#FF7E56";
            m_Txt_Delay.text = string.Format("网关：<color={0}>{1}ms</color>", colorStr, gateDelayTime);
        }
    }

    /// <summary>
    /// Cycles 0 to 1 to 2 and back to 0, resets the label to the new mode's prefix, and probes at
    /// once instead of waiting for the next 3000 ms tick.
    /// </summary>
    private void OnChangeDelayShow()
    {
        if (delayShowType < 2)
        {
            delayShowType++;
            m_Txt_Delay.text = delayShowType == 1 ? "游戏：" : "Ping：";
        }
        else
        {
            delayShowType = 0;
            m_Txt_Delay.text = "网关：";
        }
        pingServer();
    }

    /// <summary>
    /// A finished ping under 70 ms gets the first color, under 90 the second, otherwise the third,
    /// and times under 1 show "&lt;1ms". An unfinished ping is dropped after 1000 ms with a
    /// "&gt;1s" label; in mode 2 the next pingServer call starts a new one.
    /// </summary>
    private void ShowPing()
    {
        if (ping != null && ping.isDone)
        {
            string colorStr = "";
            if (ping.time < 70)
                colorStr = "#5BA028";
            else if (ping.time < 90)
                colorStr = "#FAAE48";
            else
                colorStr = "#FF7E56";
            if (ping.time < 1)
            {
                m_Txt_Delay.text = "Ping：<color=" + colorStr + "><1ms</color>";
            }
            else
            {
                m_Txt_Delay.text = string.Format("Ping：<color={0}>{1}ms</color>", colorStr, ping.time);
            }
            ping = null;
        }
        else if (ping != null && !ping.isDone && clockWatch.ElapsedMilliseconds >= 1000)
        {
            m_Txt_Delay.text = "Ping：<color=#FF7E56>>1s</color>";
            ping = null;
        }
    }
}
