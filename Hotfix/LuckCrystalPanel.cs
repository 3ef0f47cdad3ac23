/*
 * Lets the player draw from a crystal pool for one selected account (uid), either once or ten
 * times. OnShow wires the buttons, reads the per-draw cost from config and subscribes to activity
 * events. m_Com_Mulit reports the chosen uid through OnChangeUid, which stores it and refreshes
 * both cost displays. Draw requests go out through ActivityManager. The reply arrives as a
 * Luck_Crystal event, filtered by uid, which creates the child panel under m_Obj_Default on first
 * use and refreshes it afterwards. The child panel calls back into OnClickOpen, so draws started
 * inside it pass the same affordability check.
 */
using cfg;
using DG.Tweening;
using Hotfix;
using System;
using System.Linq;
using Unity.Profiling.LowLevel;
using UnityEngine;

public class LuckCrystalPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/luckcrystalpanel/luckcrystalpanel.prefab";
    public ReferenceCollector collector;
    public UnityEngine.GameObject m_Obj_Main;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public UnityEngine.GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public UnityEngine.GameObject m_Obj_Default;
    public Com_Money m_Com_MoneyOne;
    public Com_Money m_Com_MoneyTen;
    public CustomButton m_Btn_OpenOne;
    public CustomButton m_Btn_OpenTen;
    public CustomButton m_Btn_ViewAwards;
    public CustomButton m_Btn_WareHouse;
    public Com_Currency m_Currency;


    private string m_Uid;
    private Award_s cost;

    private LuckCrystalChildPanel m_ChildPanel;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }
    /// <summary>
    /// Fields are read from ReferenceMap by fixed position, so the prefab's reference order must
    /// match these indices. Slots 9, 11, 12 and 17 hold nested collectors, and each gets a fresh
    /// component object initialised from its own collector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] _ref = collector.ReferenceMap;
        m_Obj_Main = _ref[0] as UnityEngine.GameObject;
        m_Btn_Close = _ref[1] as CustomButton;
        m_Txt_Title = _ref[2] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = _ref[3] as UnityEngine.GameObject;
        m_Tog_Tab_1 = _ref[4] as CustomToggle;
        m_Tog_Tab_2 = _ref[5] as CustomToggle;
        m_Tog_Tab_3 = _ref[6] as CustomToggle;
        m_Tog_Tab_4 = _ref[7] as CustomToggle;
        m_Tog_Tab_5 = _ref[8] as CustomToggle;
        ReferenceCollector Com_Mulit_collector = _ref[9] as ExportUI;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(Com_Mulit_collector);
        m_Obj_Default = _ref[10] as UnityEngine.GameObject;
        ReferenceCollector Com_Money_collector = _ref[11] as ExportUI;
        m_Com_MoneyOne = new Com_Money();
        m_Com_MoneyOne.InitGeneralObjects(Com_Money_collector);
        ReferenceCollector Com_Money_collector1 = _ref[12] as ExportUI;
        m_Com_MoneyTen = new Com_Money();
        m_Com_MoneyTen.InitGeneralObjects(Com_Money_collector1);
        m_Btn_OpenOne = _ref[13] as CustomButton;
        m_Btn_OpenTen = _ref[14] as CustomButton;
        m_Btn_ViewAwards = _ref[15] as CustomButton;
        m_Btn_WareHouse = _ref[16] as CustomButton;
        ReferenceCollector Com_Currency_collector = _ref[17] as ExportUI;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(Com_Currency_collector);
    }
    /// <summary>
    /// Nested components clear their own references before the field is dropped, so this must
    /// follow InitGeneralObjects, or those calls hit null fields.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Main = null;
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
        m_Com_MoneyOne.ClearGeneralObjects();
        m_Com_MoneyOne = null;
        m_Com_MoneyTen.ClearGeneralObjects();
        m_Com_MoneyTen = null;
        m_Btn_OpenOne = null;
        m_Btn_OpenTen = null;
        m_Btn_ViewAwards = null;
        m_Btn_WareHouse = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
    public LuckCrystalPanel() : base(EUILayer.Layer2, EUIRepelType.GuideOrLayer4, EUIRepelType.GuideAndMainScenceUIAlphaSwitch_1_TimerOut_5, 0)
    {
        this.customRepelGroupId = 511;
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        // cost is loaded before m_Com_Mulit.Init hands over a uid, because RefreshUI and
        // OnClickOpen both read it for every uid change and click.
        cost = Manager<ConfigManager>.Instance.GetTbCrystalHouseBaseConfig().Cost;

        TrustEventHandle(Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent));
        m_Btn_ViewAwards.onClick.AddListener(OnClickViewAwards);
        m_Btn_WareHouse.onClick.AddListener(OnClickWareHouse);
        // Both buttons share OnClickOpen and differ only in the draw count; the child panel is
        // given the same method as its callback.
        m_Btn_OpenOne.onClick.AddListener(() => OnClickOpen(1));
        m_Btn_OpenTen.onClick.AddListener(() => OnClickOpen(10));

        m_Com_Mulit.Init(OnChangeUid);
    }

    protected override void OnDestroy()
    {
        m_Uid = "";
        m_ChildPanel = null;
    }


    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);
        RefreshUI();
    }

    /// <summary>
    /// Cost type 1 is shown as an item id and type 3 as a currency, and the ten-draw price is
    /// simply Count * 10; a Count of 20 shows 20 and 200. Any other type leaves both displays as
    /// they were.
    /// </summary>
    private void RefreshUI()
    {
        if (cost.Type == 1)
        {
            m_Com_MoneyOne.SetItem(cost.Id, cost.Count, "#77C200", "#FF7E56", true, m_Uid);
            m_Com_MoneyTen.SetItem(cost.Id, cost.Count * 10, "#77C200", "#FF7E56", true, m_Uid);
        }
        else if (cost.Type == 3)
        {
            m_Com_MoneyOne.SetData(m_Uid, (PROTO_CURRENCY)cost.Id, cost.Count, true, "#77C200", "#FF7E56");
            m_Com_MoneyTen.SetData(m_Uid, (PROTO_CURRENCY)cost.Id, cost.Count * 10, true, "#77C200", "#FF7E56");
        }
    }

    /// <summary>
    /// Only Luck_Crystal events whose KUid matches the selected uid get through. The first such
    /// event builds the child panel with the info and cost; later ones unhide and refresh that same
    /// instance. OnDestroy drops the reference, so the next show builds a new one.
    /// </summary>
    private void OnEvent(ACTIVITY_TYPE_EVENT type, object obj)
    {
        if (type == ACTIVITY_TYPE_EVENT.Luck_Crystal)
        {
            Proto_SC_CrystalHouse _info = obj as Proto_SC_CrystalHouse;
            if (_info.KUid != m_Uid)
                return;

            RefreshUI();

            if (m_ChildPanel == null)
            {
                m_ChildPanel = UIManager.GetChildPanel<LuckCrystalChildPanel>();
                m_ChildPanel.Open(this, m_Obj_Default.transform, _info, cost);
                m_ChildPanel.SetCallback(OnClickOpen);
            }
            else
            {
                m_ChildPanel.SetHide(false);
                m_ChildPanel.Refresh(_info);
            }
            
        }
    }

    /// <summary>
    /// Affordability is the IsFlag of the matching cost display, which RefreshUI set for the
    /// current uid; any count other than 1 checks the ten-draw display. When short, an item cost
    /// shows a plain tip, while a currency cost reports the full amount needed, cost.Count * times,
    /// e.g. 20 * 10 = 200.
    /// </summary>
    private void OnClickOpen(int times)
    {
        bool suffcient = times == 1 ? m_Com_MoneyOne.IsFlag :  m_Com_MoneyTen.IsFlag;
        if (!suffcient)
        {
            if (cost.Type == 1)
            {
                Manager<NotifyManager>.Instance.Tip("道具不足，无法抽奖");
            }
            else if (cost.Type == 3)
            {
                Manager<NotifyManager>.Instance.NotCurrencyTip((PROTO_CURRENCY)cost.Id, cost.Count * times, m_Uid);
            }
        }
        else
        {
            // Only sends the request; the resulting state returns through OnEvent.
            Manager<ActivityManager>.Instance.SendLuckCrystalMsg("抽奖", m_Uid, times);
        }

    }

    private void OnClickWareHouse()
    {
        // Only sends the request for warehouse contents; nothing in this class opens a warehouse
        // view.
        Manager<ActivityManager>.Instance.SendLuckCrystalMsg("仓库信息", m_Uid);
    }

    private void OnClickViewAwards()
    {
        var panel = UIManager.GetUIPanel<BlindboxAllAwardPanel>();
        panel.Open(2);
    }
}
