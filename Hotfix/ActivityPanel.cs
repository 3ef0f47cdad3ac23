/*
 * Builds the activity screen: a left column of tab toggles made from the titles of a list reply,
 * and a right area that shows either an embedded component or a child panel for the selected
 * activity type. Replies arrive through the ActivityManager event and go to RefreshUi, which
 * dispatches on the reply's Type string. Red-dot updates arrive through the RedDotManager event
 * and go to RefreshRedPoint. OnShow renders from m_Info, which Open(info) sets. isOpen is raised
 * by Open(info) and cleared at the end of OnShow, and while it is set, uid changes and tab
 * selections send no requests.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

//=============================================================================
//-----------------------------------------------------------------------------
public class ActivityPanel : UIPanel, IUIGeneral {

    //增加面板资源路径
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/activitypanel.prefab";

    public string GetResPath() {
        return RESPATH;
    }
    /// <summary>
    /// Prefab reference table whose ReferenceMap entries are read by position in
    /// InitGeneralObjects.
    /// </summary>
    public ReferenceCollector collector;

    //================ Init Base Type ================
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

    public RectTransform m_Tran_Right;

    public Com_OnlineRewards m_Com_OnlineRewards;

    public Com_LevelingUp m_Com_LevelingUp;

    public Com_Share m_Com_Share;

    public Com_AccumulatedRecharge m_Com_AccumulatedRecharge;

    public Com_ActivityPageTog m_Com_ActivityPageTog;

    public ScrollRect m_URollv_Page;

    public Com_Currency m_Currency;

    public Com_ActivityTips m_Com_ActivityTips;

    private MEventHandle m_EventHandle;

    /// <summary>
    /// Last activity reply, used as the source for every right-side refresh; RefreshUi replaces it
    /// only when isOpen is false.
    /// </summary>
    private Proto_SC_Activity m_Info;

    /// <summary>
    /// Root of the embedded component shown on the right; null when the current activity uses a
    /// child panel instead.
    /// </summary>
    private GameObject m_BackObj;

    /// <summary>
    /// Title list of the latest list reply; the tab listeners read it when clicked, not when
    /// created.
    /// </summary>
    private RepeatedField<Proto_ActivityTitleData> Titles;

    private string m_Uid;

    private MEventHandle mRedPointEvent;

    /// <summary>
    /// Cached tab items keyed by the title's position in the list reply, so a refresh reuses clones
    /// instead of instantiating again.
    /// </summary>
    private Dictionary<int, Com_ActivityPageTog> m_leftPage;

    private bool isOpen;

    /// <summary>
    /// An object without a ReferenceCollector leaves every field unbound.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj) {
        var cll = collectorObj.GetComponent<ReferenceCollector>();
        if (cll != null)
            InitGeneralObjects(cll);
    }
    /// <summary>
    /// Binds fields by fixed ReferenceMap index, so entries 0 to 18 must keep this order in the
    /// prefab; each composite entry gets a new wrapper that binds its own ExportUI.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        var a = collector.ReferenceMap;
        m_Btn_Close = a[0] as CustomButton;

        m_Txt_Title = a[1] as TextMeshProUGUI;

        m_Obj_TabList = a[2] as GameObject;

        m_Tog_Tab_1 = a[3] as CustomToggle;

        m_Tog_Tab_2 = a[4] as CustomToggle;

        m_Tog_Tab_3 = a[5] as CustomToggle;

        m_Tog_Tab_4 = a[6] as CustomToggle;

        m_Tog_Tab_5 = a[7] as CustomToggle;

        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(a[8] as ExportUI);

        m_Obj_Default = a[9] as GameObject;

        m_Tran_Right = a[10] as RectTransform;

        m_Com_OnlineRewards = new Com_OnlineRewards();
        m_Com_OnlineRewards.InitGeneralObjects(a[11] as ExportUI);

        m_Com_LevelingUp = new Com_LevelingUp();
        m_Com_LevelingUp.InitGeneralObjects(a[12] as ExportUI);

        m_Com_Share = new Com_Share();
        m_Com_Share.InitGeneralObjects(a[13] as ExportUI);

        m_Com_AccumulatedRecharge = new Com_AccumulatedRecharge();
        m_Com_AccumulatedRecharge.InitGeneralObjects(a[14] as ExportUI);

        m_Com_ActivityPageTog = new Com_ActivityPageTog();
        m_Com_ActivityPageTog.InitGeneralObjects(a[15] as ExportUI);

        m_URollv_Page = a[16] as ScrollRect;

        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(a[17] as ExportUI);

        m_Com_ActivityTips = new Com_ActivityTips();
        m_Com_ActivityTips.InitGeneralObjects(a[18] as ExportUI);
    }

    /// <summary>
    /// Drops the references and lets each composite wrapper clear its own; the cloned tab items are
    /// released separately in OnDestroy.
    /// </summary>
    public void ClearGeneralObjects() {
        collector = null;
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

        m_Tran_Right = null;

        m_Com_OnlineRewards.ClearGeneralObjects();
        m_Com_OnlineRewards = null;

        m_Com_LevelingUp.ClearGeneralObjects();
        m_Com_LevelingUp = null;

        m_Com_Share.ClearGeneralObjects();
        m_Com_Share = null;

        m_Com_AccumulatedRecharge.ClearGeneralObjects();
        m_Com_AccumulatedRecharge = null;

        m_Com_ActivityPageTog.ClearGeneralObjects();
        m_Com_ActivityPageTog = null;

        m_URollv_Page = null;

        m_Currency.ClearGeneralObjects();
        m_Currency = null;

        m_Com_ActivityTips.ClearGeneralObjects();
        m_Com_ActivityTips = null;
    }

    //================================================
    public ActivityPanel() : base(EUILayer.Scene, EUIRepelType.CustomGroup, EUIRepelType.HideIfNeed) {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// Stores the reply before the base Open so OnShow can render it, and raises isOpen so that
    /// first render sends no requests.
    /// </summary>
    public void Open(Proto_SC_Activity info) {
        m_Info = info;
        isOpen = true;
        Open();
    }

    protected override void OnShow() {

        SetTitle("活 动");
        // Recreated on each show because OnDestroy sets it to null.
        m_leftPage = new Dictionary<int, Com_ActivityPageTog>();
        m_Btn_Close.onClick.AddListener(Close);
        // Tapping the tip overlay background hides it again; ShowTip makes it visible.
        m_Com_ActivityTips.m_Btn_Bg.onClick.AddListener(() => {
            m_Com_ActivityTips.collector.gameObject.SetActive(false);
        });
        // Handles are kept so OnDestroy can remove exactly these listeners.
        m_EventHandle = Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent);
        mRedPointEvent = Manager<RedDotManager>.Instance.OnRedPointEvent.Add(OnRedPointCallback);
        // If the callback reports a uid while isOpen is still set, no list request goes out.
        m_Com_Mulit.Init(OnChangeUid);
        // The cached list reply is rendered first to build the tabs, then the reply given to Open;
        // isOpen keeps the first call from overwriting m_Info and keeps the tab selection from
        // sending a request.
        RefreshUi(Manager<ActivityManager>.Instance.activeListInfo);
        RefreshUi(m_Info);
        // From here on, replies update m_Info and tab clicks send requests.
        isOpen = false;
    }

    /// <summary>
    /// Records the shown activity id in OpenActivityId before requesting the list for the new uid,
    /// so RefreshLeftList selects the same tab when that reply arrives.
    /// </summary>
    private void OnChangeUid(string uid) {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
        if (!isOpen) {
            Manager<ActivityManager>.Instance.OpenActivityId = m_Info.ActivityId;
            Manager<ActivityManager>.Instance.SendActivity("活动列表", m_Uid);
        }

    }

    /// <summary>
    /// Unsubscribes, clears the wrappers of the cloned tabs and resets
    /// ActivityManager.activeListInfo, which OnShow reads first.
    /// </summary>
    protected override void OnDestroy() {
        Manager<ActivityManager>.Instance.OnEvent.Remove(m_EventHandle);
        Manager<RedDotManager>.Instance.OnRedPointEvent.Remove(mRedPointEvent);
        m_EventHandle = null;
        mRedPointEvent = null;
        m_Info = null;
        m_BackObj = null;
        foreach (var activityPageTog in m_leftPage.Values) {
            activityPageTog.ClearGeneralObjects();
        }
        m_leftPage.Clear();
        m_leftPage = null;
        isOpen = false;
        Manager<ActivityManager>.Instance.activeListInfo = null;
    }

    /// <summary>
    /// ACTIVITY replies go to RefreshUi; a MonthCardMsg opens MonthCardChildPanel on the right with
    /// the current m_Info unless it is already open. Other event types are ignored.
    /// </summary>
    private void OnEvent(ACTIVITY_TYPE_EVENT type, object _obj) {
        switch (type) {
            case ACTIVITY_TYPE_EVENT.ACTIVITY:
                RefreshUi((Proto_SC_Activity)_obj);
                break;
            case ACTIVITY_TYPE_EVENT.MonthCardMsg:
                MonthCardChildPanel card = UIManager.GetChildPanel<MonthCardChildPanel>();
                Proto_SC_MonthCard msg = _obj as Proto_SC_MonthCard;
                if (card.eUIState != EUIState.Open) {
                    card.Open(this, m_Tran_Right.transform, msg, m_Info);
                }
                break;
        }
    }

    //刷新页面状态
    private void RefreshUi(Proto_SC_Activity info) {
        // While isOpen is set, m_Info keeps the reply passed to Open.
        if (!isOpen) {
            m_Info = info;
        }
        // Any non-list reply first hides the previous embedded component and closes each listed
        // child panel that exists, so only the new activity's view remains.
        if (info.Type != "活动列表") {
            if (m_BackObj != null) {
                m_BackObj.SetActive(false);
            }
            if (UIManager.FindChildPanelByType<MonthCardChildPanel>() != null) {
                UIManager.GetChildPanel<MonthCardChildPanel>().Close();
            }
            if (UIManager.FindChildPanelByType<SingInChildPanel>() != null) {
                UIManager.GetChildPanel<SingInChildPanel>().Close();
            }
            if (UIManager.FindChildPanelByType<NationalDayChildPanel>() != null) {
                UIManager.FindChildPanelByType<NationalDayChildPanel>().Close();
            }
            if (UIManager.FindChildPanelByType<MidAutumnChildPanel>() != null) {
                UIManager.FindChildPanelByType<MidAutumnChildPanel>().Close();
            }
            if (UIManager.FindChildPanelByType<GiftBagChildPanel>() != null) {
                UIManager.GetChildPanel<GiftBagChildPanel>().Close();
            }
            if (UIManager.FindChildPanelByType<DharamChildPanel>() != null) {
                UIManager.GetChildPanel<DharamChildPanel>().Close();
            }
            if (UIManager.FindChildPanelByType<PushGiftChildPanel>() != null) {
                UIManager.GetChildPanel<PushGiftChildPanel>().Close();
            }
            if (UIManager.FindChildPanelByType<GatherChildPanel>() != null) {
                UIManager.GetChildPanel<GatherChildPanel>().Close();
            }
            if (UIManager.FindChildPanelByType<CrestPetChildPanel>() != null) {
                UIManager.GetChildPanel<CrestPetChildPanel>().Close();
            }
        }
        // Embedded components record their root in m_BackObj so it is shown below and hidden on
        // the next switch; child-panel types set it to null. 特权月卡 opens nothing here, because its
        // panel comes from the MonthCardMsg event. A Type with no case leaves m_BackObj as it was,
        // so that component is hidden above and shown again below.
        switch (info.Type) {
            case "活动列表":
                RefreshLeftList(info);
                // Red dots already held by RedDotManager for this uid are applied to the freshly
                // built tabs.
                var redInfo = Manager<RedDotManager>.Instance.GetRedPointInfoByType(
                    PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_ACTIVITY, m_Uid);
                if (redInfo != null) {
                    RefreshRedPoint(redInfo);
                }
                break;
            case "累计在线奖励":
                m_BackObj = m_Com_OnlineRewards.collector.gameObject;
                RefreshOnLine();
                break;
            case "练级达人奖励":
                m_BackObj = m_Com_LevelingUp.collector.gameObject;
                RefreshLevelUp();
                break;
            case "分享活动":
                m_BackObj = m_Com_Share.collector.gameObject;
                RefreshShare();
                break;
            case "累充活动":
                m_BackObj = m_Com_AccumulatedRecharge.collector.gameObject;
                RefreshAccumulatedRecharge();
                break;
            case "特权月卡":
                m_BackObj = null;
                break;
            case "周期14日签到":
                m_BackObj = null;
                RefreshSingInWeek();
                break;
            case "集字纳福信息23":
                m_BackObj = null;
                RefreshNationalDay();
                break;
            case "集字纳福信息24":
                m_BackObj = null;
                RefreshMidAutumn();
                break;
            case "露比礼包":
                m_BackObj = null;
                RefreshGiftBagPanel();
                break;
            case "多拉姆糖骑证":
                m_BackObj = null;
                RefreshDharamPanel();
                break;
            case "每日特惠":
                m_BackObj = null;
                RefreshPushGiftPanel();
                break;
            case "元旦快乐":
                m_BackObj = null;
                RefreshGatherChildPanel();
                break;
            case "新年养宠计划":
                m_BackObj = null;
                RefreshCrestPetChildPanel();
                break;
        }
        if (info.Type != "活动列表" && m_BackObj != null) {
            m_BackObj.SetActive(true);
        }
    }

    /// <summary>
    /// Rebuilds the tab column from the reply's titles, then selects one tab, whose listener
    /// requests that activity's details.
    /// </summary>
    private void RefreshLeftList(Proto_SC_Activity info) {
        // Tabs from an earlier, longer list stay cached but hidden unless this list reuses their
        // key.
        foreach (var item in m_leftPage.Values) {
            item.collector.gameObject.SetActive(false);
        }
        ToggleGroup toggleg = m_URollv_Page.content.GetComponent<ToggleGroup>();
        Titles = info.Titles;
        int _firstIndex = -1;
        for (int i = 0; i < info.Titles.Count; i++) {
            // Titles with Id 28 or Id 10000 and above get no tab, while keys stay the title
            // positions: ids [28, 5, 12000, 7] give tabs at keys 1 and 3, with _firstIndex 1.
            if (info.Titles[i].Id != 28 && info.Titles[i].Id < 10000) {
                // Copied so each listener captures its own position.
                int index = i;
                if (_firstIndex == -1) {
                    _firstIndex = i;
                }
                Com_ActivityPageTog item;
                if (m_leftPage.ContainsKey(index)) {
                    item = m_leftPage[index];
                } else {
                    item = new Com_ActivityPageTog();
                    ReferenceCollector collectorObj =
                        GameObject.Instantiate(m_Com_ActivityPageTog.collector, m_URollv_Page.content);
                    item.InitGeneralObjects(collectorObj);
                    // Sharing one ToggleGroup keeps a single tab selected.
                    item.Toggle.group = toggleg;
                    m_leftPage.Add(index, item);
                    // Added only when the tab is created and reads Titles[index] at click time, so
                    // a reused tab follows whatever title is now at that position.
                    item.Toggle.onValueChanged.AddListener((ison) => {
                        if (ison) {
                            if (!isOpen) {
                                Manager<ActivityManager>.Instance.SendActivity("活动信息", m_Uid, Titles[index].Id);
                            }
                            SetTitle(Titles[index].Name);
                        }
                    });
                }
                // ItemIndex holds the title id, which the selection and red-dot code match
                // against.
                item.ItemIndex = info.Titles[i].Id;
                item.m_Txt_Name.text = info.Titles[i].Name;
                item.m_Txt_UnName.text = info.Titles[i].Name;
                item.collector.gameObject.SetActive(true);
            }
        }

        // -1 means no requested activity, so the first shown tab is selected. Otherwise the tab
        // with that id is selected, the list scrolls to the bottom and the id resets to -1 so it
        // is honoured once. If no tab matches, nothing is selected and the id stays.
        var openId = Manager<ActivityManager>.Instance.OpenActivityId;
        if (openId == -1) {
            if (_firstIndex != -1) {
                m_leftPage[_firstIndex].Toggle.IsOn = true;
            }
        } else {
            foreach (var item in m_leftPage.Values) {
                if (item.ItemIndex == openId) {
                    item.Toggle.IsOn = true;
                    m_URollv_Page.verticalNormalizedPosition = 0;
                    Manager<ActivityManager>.Instance.OpenActivityId = -1;
                    break;
                }
            }
        }
    }

    // 累计在线奖励
    private void RefreshOnLine() {
        m_Com_OnlineRewards.SetOnlineRewards(m_Info, m_Uid);
    }

    // 练级达人奖励
    private void RefreshLevelUp() {
        m_Com_LevelingUp.SetLevelingList(m_Info, m_Uid);
    }

    // 分享有礼
    private void RefreshShare() {
        m_Com_Share.SetShareView(m_Info, m_Uid);
    }

    //累计奖励
    private void RefreshAccumulatedRecharge() {
        // This component receives the reply's KUid rather than m_Uid.
        m_Com_AccumulatedRecharge.RefreshUI(m_Info, m_Info.KUid);
    }

    /// <summary>
    /// PVP天梯赛
    /// </summary>
    private void RefreshPVPSkyLadder() {

    }

    /// <summary>
    /// 全民抢红包
    /// </summary>
    private void RefreshWholePeople() {
    }

    /// <summary>
    /// 刷新限时礼包
    /// </summary>
    private void RefreshGiftBagPanel() {
        // Each child-panel refresh follows one rule: an open panel is refreshed in place,
        // otherwise it is opened under m_Tran_Right with this panel as owner.
        GiftBagChildPanel giftBag = UIManager.GetChildPanel<GiftBagChildPanel>();
        if (giftBag.eUIState == EUIState.Open) {
            giftBag.RefreshUI(m_Info, m_Uid);
        } else {
            giftBag.Open(this, m_Tran_Right.transform, m_Info, m_Uid);
        }
    }

    /// <summary>
    /// 元旦周卡
    /// </summary>
    private void RefreshCrestPetChildPanel() {
        CrestPetChildPanel crestPet = UIManager.GetChildPanel<CrestPetChildPanel>();
        if (crestPet.eUIState == EUIState.Open) {
            crestPet.RefreshUI(m_Info, m_Uid);
        } else {
            crestPet.Open(this, m_Tran_Right.transform, m_Info, m_Uid);
        }
    }

    /// <summary>
    /// 每日祈愿
    /// </summary>
    private void RefreshDharamPanel() {
        DharamChildPanel Dharam = UIManager.GetChildPanel<DharamChildPanel>();
        if (Dharam.eUIState == EUIState.Open) {
            Dharam.RefreshUI(m_Info, m_Uid);
        } else {
            Dharam.Open(this, m_Tran_Right.transform, m_Info, m_Uid);
        }
    }

    /// <summary>
    /// 每日礼包
    /// </summary>
    private void RefreshPushGiftPanel() {
        PushGiftChildPanel pushGift = UIManager.GetChildPanel<PushGiftChildPanel>();
        if (pushGift.eUIState == EUIState.Open) {
            // This panel is driven by the uid alone.
            pushGift.RefreshUI(m_Uid);
        } else {
            pushGift.Open(this, m_Tran_Right.transform, m_Uid);
        }
    }

    /// <summary>
    /// 元旦7日签
    /// </summary>
    private void RefreshGatherChildPanel() {
        GatherChildPanel Gather = UIManager.GetChildPanel<GatherChildPanel>();
        if (Gather.eUIState == EUIState.Open) {
            Gather.RefreshUI(m_Info, m_Uid);
        } else {
            Gather.Open(this, m_Tran_Right.transform, m_Info, m_Uid);
        }
    }

    /// <summary>
    /// 14日签到
    /// </summary>
    private void RefreshSingInWeek() {
        SingInChildPanel singInChild = UIManager.GetChildPanel<SingInChildPanel>();
        if (singInChild.eUIState == EUIState.Open) {
            singInChild.RefreshUI(m_Info, m_Uid);
        } else {
            singInChild.Open(this, m_Tran_Right.transform, m_Info, m_Uid);
        }
    }

    /// <summary>
    /// 元宵节
    /// </summary>
    private void RefreshNationalDay() {
        // NationalDay and MidAutumn panels are parented under m_Obj_Default instead, and once open
        // they refresh without arguments.
        NationalDayChildPanel national = UIManager.GetChildPanel<NationalDayChildPanel>();
        if (national.eUIState == EUIState.Open) {
            national.RefreshUI();
        } else {
            national.Open(this, m_Obj_Default.transform, m_Info, m_Uid);
        }
    }

    /// <summary>
    /// 集字纳福24
    /// </summary>
    private void RefreshMidAutumn() {
        MidAutumnChildPanel midautumnchild = UIManager.GetChildPanel<MidAutumnChildPanel>();
        if (midautumnchild.eUIState == EUIState.Open) {
            midautumnchild.RefreshUI();
        } else {
            midautumnchild.Open(this, m_Obj_Default.transform, m_Info, m_Uid);
        }
    }

    /// <summary>
    /// 接收到某个id下红点的信息
    /// </summary>
    private void OnRedPointCallback(string uid, object obj) {
        // The payload is cast to Proto_SC_RedPoint; the uid argument is not used.
        var _info = obj as Proto_SC_RedPoint;
        RefreshRedPoint(_info);
    }

    /// <summary>
    /// 刷新红点
    /// </summary>
    private void RefreshRedPoint(Proto_SC_RedPoint info) {
        // Only activity-type red points apply. Each dot sets the dot object of every cached tab,
        // hidden ones included, whose title id equals the dot's Id, and dots with no matching tab
        // are skipped.
        if (info.Type == PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_ACTIVITY) {
            for (int i = 0; i < info.Dots.Count; i++) {
                foreach (var item in m_leftPage.Values) {
                    if (item.ItemIndex == info.Dots[i].Id) {
                        item.m_Obj_dot.SetActive(info.Dots[i].Status);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the tip overlay with the message; the background button wired in OnShow hides it.
    /// </summary>
    private void ShowTip(string msg) {
        m_Com_ActivityTips.m_Txt_Message.text = msg;
        m_Com_ActivityTips.collector.gameObject.SetActive(true);
    }
    private void SetTitle(string name) {
        m_Txt_Title.text = name;
    }

}
