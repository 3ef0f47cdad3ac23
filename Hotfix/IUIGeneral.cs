using UnityEngine;
public enum EUIAnimType
{
    None,
    Scale,
}
public enum EUILayer
{
    Invalid = -2,
    Lowest = -1,
    Root,
    Bottom,
    Normal,
    Popup,
    Top,
    // Names that panels from other versions use, each standing for the layer it is set to.
    Null = Invalid,
    Bot = Bottom, Floor = Bottom, UnderBottom = Bottom, VeryBottom = Bottom, Scene = Bottom, Game = Bottom,
    Main = Bottom, MainLayer = Bottom, MainUI = Bottom, MainUILayer = Bottom, Component = Bottom,
    Middle = Normal, Mid = Normal, Center = Normal, Standard = Normal, Page = Normal, Panel = Normal,
    UIPanel = Normal, Window = Normal, WindowLayer = Normal, NormalElement = Normal, SecondaryUI = Normal,
    MajorUI = Normal, FullScreen = Normal, ExclusivePanel = Normal, ThreeFuncLayer = Normal, Hotfix = Normal,
    U2 = Normal, U2CLayer4 = Normal, Layer2 = Normal, Lv2 = Normal, Lv3 = Normal,
    Pop = Popup, POP = Popup, PopUp = Popup, PopupUI = Popup, Dialog = Popup, MSG = Popup, Tip = Popup, TIP = Popup,
    // The pet screen (Overlay), under the pick list (Tip) and count box opened on it; the pet equipment's panels (HUD),
    // above the pet screen and the bag's item info that open them.
    Overlay = Popup, HUD = Popup,
    Tips = Top, // the pet screens' tips (the grade tip, BP, confirmations) open above the pet screen (Overlay)
    Medium = Top, // the security lock opens above the screen that asks for it: the pet screen, the item info, the settings
    // makePanel's layer: below the message box (Top), which closes its own layer's panels, so that the screen's
    // confirmations (inlay, merge) answer to a screen still open.
    top = Popup,
    High = Top, HighLayer = Top, System = Top, Front = Top, Strong = Top, Block = Top,
    BeyondTouchLayer = Top, PanelTips = Top, Top1 = Top, Top2 = Top,
}
/// <summary>
/// Each All value sets the matching Layer bit plus one more (0x03 ⊇ 0x02, 0x0C ⊇ 0x08, 0x30 ⊇
/// 0x20), so a mask test on the Layer bit also matches the All value.
/// </summary>
public enum EUIRepelType
{
    None = 0,
    CustomLayer = 0x20,
    CustomAll = 0x30,
    HideLayer = 0x08,
    HideAll = 0x0C,
    CloseLayer = 0x02,
    CloseAll = 0x03,
    // Takes the repels of its own layer: the default that a panel receives.
    LowerLayer = CloseLayer | HideLayer,
    CustomGroup = 0x40,
    // Names that panels from other versions use, each standing for the repel it is set to.
    NONE = None, No = None, NullRepel = None, NoShow = None, Wait = None, Block = None, Npc = None, Worker = None,
    ChangingScene = None, OnlyCanOpenPanel = None, IgnoreInput = None, PC = None, BattleScene = None,
    PetPropertyPanel = None, MiniMapOff = None, EscClose = None, NoClickEscClose = None, NoClickMaskClose = None,
    RollOver = None, Round = None, InstanceInvoke = None, ALPHA = None, Blur = None, FadeIn = None, FadeOut = None,
    BackClickRepel = None, BgClickRepel = None, OtherTouchRepel = None, DownToUpRepel = None, StackRepel = None,
    PenetrableCanRepel = None, ProhibitionElement = None, ProhibitionLayer = None, ReverseOrder = None,
    DontRefreshAndDontClose = None, NotHide = None, ClearNotHide = None, ModelAndParticleSystem = None,
    GuideAndMainScenceUIAlphaSwitch_1_TimerOut_5 = None,
    GuideOrLayer4 = None, Behind = None, BGLayer = None, Up = None,
    MAIN_INFO = None, MAIN_TOP_CENTER = None, MAIN_TOP_LEFT = None, MAIN_TOP_RIGHT = None, HomeTop = None,
    HomeBottom = None, Mod = None, Wish = None, PetAttribute = None, PetTabUI = None, NavPanel = None,
    SingletonPanel = None, 不触发玩家无敌 = None, 不触发屏蔽播放的时装动作效果 = None, 不设置角色摇杆ID = None,
    Default = LowerLayer | CustomLayer, DEFAULT = Default, Normal = Default,
    Can = Default, Other = Default, CurrencyPanel = Default, MessageBoxAndLowLayerPanel = Default,
    SystemSettingGroup = Default, MainUI = Default, Popup = Default, PopUp = Default,
    All = CloseAll | HideAll | CustomAll, ALL = All, SameLayerAll = CloseLayer | HideLayer | CustomLayer,
    Close = CloseLayer, CloseOthers = CloseLayer, RepelOther = CloseLayer,
    RepelWhenClose = CloseLayer, TipsPop = CloseLayer, PopUIRepel = CloseLayer,
    BottomPop = CloseLayer,
    Hide = HideLayer, HideOther = HideLayer, HideBackgroundPanel = HideLayer, HidePreVisitPanel = HideLayer,
    HideOwnerGroup = HideLayer, HideIfNeed = HideLayer, ByLayer = HideLayer, MainPanel = HideLayer, MainRepel = HideLayer, Common = HideLayer,
    SystemSetting = HideLayer, PanelCorm = HideLayer,
    // The screens opened over the HUD (RedPacketPanel, ScoreStorePanel, the family battle and info screens) hide the side
    // bars while open, as the store does.
    Full = HideAll, FULL = HideAll, FullScreen = HideAll, Standard = HideAll, RepelWhenOpen = HideAll, Dialog = HideAll,
    Group = CustomGroup,
}
/// <summary>
/// Values start at 1, so a default(EUIState) of 0 matches none of them.
/// </summary>
public enum EUIState
{
    Init = 1,
    Loading = 2,
    IsReady = 3,
    Dispose = 4,
    // Names that panels from other versions use. Closing is never set: closing is done at once.
    idle = Init,
    // makePanel opens its gem picker unless an open of it is under way (PreOpen): the loading state.
    PreOpen = Loading, Showing = Loading,
    // The managers of this version read Opening as the shown state (SkinManager opens the title tab under a shown
    // RoleInfoPanel; the skill, making and store replies refresh a shown screen).
    Opening = IsReady, Open = IsReady, Opened = IsReady, OPEN = IsReady, OPENED = IsReady, Show = IsReady, YES = IsReady,
    // RoleEffectsChildPanel refreshes a cosmetics list that is Recycled (loaded and shown) and opens it otherwise.
    Recycled = IsReady,
    Close = Dispose,
    // RechargeManager opens its tip panel while it is not DESTROY and closes it while it is: the shown state.
    DESTROY = IsReady,
    Closing = 5,
}
public interface IUIGeneral
{
    string GetResPath();
    void InitGeneralObjects(GameObject collectorObj);
    void ClearGeneralObjects();
}
internal struct UIAnimData
{
    public Vector3 beginValue;
    public Vector3 endValue;
    public float durationTime;
}
