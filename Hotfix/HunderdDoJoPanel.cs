/*
 * Shows the hundred-layer battle page for one uid. Open stores the server snapshot and raises
 * isOpen, so a uid callback made while OnShow runs skips the server request. OnShow wires the
 * buttons and subscriptions, reads the base config, then builds the star progress, award state and
 * three layer cards from m_Info. Later snapshots arrive through BountyOfferedManager's event and,
 * when the uid and tag match, replace m_Info and redraw. Switching uid updates the currency and
 * the chip dot and requests fresh data; item changes for the current uid refresh the exchange dot.
 */
using System.Collections.Generic;
using System.Linq;
using cfg;
using cfg.Active;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HunderdDoJoPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hunderddojopanel/hunderddojopanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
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
    public Com_TipBtn m_Com_TipBtn;
    public TextMeshProUGUI m_Txt_Describe;
    public TextMeshProUGUI m_Txt_Star1;
    public TextMeshProUGUI m_Txt_Star2;
    public TextMeshProUGUI m_Txt_Star3;
    public CustomButton m_Btn_Exchange;
    public TextMeshProUGUI m_Txt_DailyTotal;
    public CustomButton m_Btn_WeekAward;
    public GameObject m_Obj_WeekOpen;
    public GameObject m_Obj_WeekNotOpen;
    public GameObject m_Obj_WeekRedDot;
    public TextMeshProUGUI m_Txt_WeekTotal;
    public Com_DailyTaskProgress m_Com_StarProgress5;
    public Com_DailyTaskProgress m_Com_StarProgress4;
    public Com_DailyTaskProgress m_Com_StarProgress3;
    public Com_DailyTaskProgress m_Com_StarProgress2;
    public Com_DailyTaskProgress m_Com_StarProgress1;
    public Slider m_USld_StarProgress;
    public GameObject m_Obj_Fill;
    public Com_DoJoItem m_Com_DoJoItem1;
    public Com_DoJoItem m_Com_DoJoItem2;
    public Com_DoJoItem m_Com_DoJoItem3;
    public Com_Currency m_Currency;

    private string m_Uid;
    /// <summary>
    /// Holds the five progress stages in ascending order and is indexed in parallel with the
    /// daily-prize config rows.
    /// </summary>
    private Com_DailyTaskProgress[] m_StarProgress;
    private Com_DoJoItem[] m_DoJoInfoItem;
    private Proto_SC_HundredLayerBattle m_Info;
    private int firstStartNum = 0;
    /// <summary>
    /// The number of layers each card spans, read from the base config in OnShow before
    /// ShowLayerInfo uses it.
    /// </summary>
    private int m_LayerPerGrade;
    /// <summary>
    /// True from Open until the end of OnShow only.
    /// </summary>
    private bool isOpen;
    private MEventHandle m_Event;
    /// <summary>
    /// The chip count cached by RefreshChipRedDot and read by OnClickExChange. It stays 0 until the
    /// first uid callback.
    /// </summary>
    private int chipNum;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) InitGeneralObjects(c);
    }

    /// <summary>
    /// Assigns 34 slots (0–33) by fixed index; nested components are created here and initialised
    /// from their ExportUI slots.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Btn_Bg = objects[0] as Button;
        m_Btn_Close = objects[1] as CustomButton;
        m_Txt_Title = objects[2] as TextMeshProUGUI;
        m_Obj_TabList = objects[3] as GameObject;
        m_Tog_Tab_1 = objects[4] as CustomToggle;
        m_Tog_Tab_2 = objects[5] as CustomToggle;
        m_Tog_Tab_3 = objects[6] as CustomToggle;
        m_Tog_Tab_4 = objects[7] as CustomToggle;
        m_Tog_Tab_5 = objects[8] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objects[9] as ExportUI);
        m_Obj_Default = objects[10] as GameObject;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objects[11] as ExportUI);
        m_Txt_Describe = objects[12] as TextMeshProUGUI;
        m_Txt_Star1 = objects[13] as TextMeshProUGUI;
        m_Txt_Star2 = objects[14] as TextMeshProUGUI;
        m_Txt_Star3 = objects[15] as TextMeshProUGUI;
        m_Btn_Exchange = objects[16] as CustomButton;
        m_Txt_DailyTotal = objects[17] as TextMeshProUGUI;
        m_Btn_WeekAward = objects[18] as CustomButton;
        m_Obj_WeekOpen = objects[19] as GameObject;
        m_Obj_WeekNotOpen = objects[20] as GameObject;
        m_Obj_WeekRedDot = objects[21] as GameObject;
        m_Txt_WeekTotal = objects[22] as TextMeshProUGUI;
        m_Com_StarProgress5 = new Com_DailyTaskProgress();
        m_Com_StarProgress5.InitGeneralObjects(objects[23] as ExportUI);
        m_Com_StarProgress4 = new Com_DailyTaskProgress();
        m_Com_StarProgress4.InitGeneralObjects(objects[24] as ExportUI);
        m_Com_StarProgress3 = new Com_DailyTaskProgress();
        m_Com_StarProgress3.InitGeneralObjects(objects[25] as ExportUI);
        m_Com_StarProgress2 = new Com_DailyTaskProgress();
        m_Com_StarProgress2.InitGeneralObjects(objects[26] as ExportUI);
        m_Com_StarProgress1 = new Com_DailyTaskProgress();
        m_Com_StarProgress1.InitGeneralObjects(objects[27] as ExportUI);
        m_USld_StarProgress = objects[28] as Slider;
        m_Obj_Fill = objects[29] as GameObject;
        m_Com_DoJoItem1 = new Com_DoJoItem();
        m_Com_DoJoItem1.InitGeneralObjects(objects[30] as ExportUI);
        m_Com_DoJoItem2 = new Com_DoJoItem();
        m_Com_DoJoItem2.InitGeneralObjects(objects[31] as ExportUI);
        m_Com_DoJoItem3 = new Com_DoJoItem();
        m_Com_DoJoItem3.InitGeneralObjects(objects[32] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objects[33] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        // Each nested component is cleared before its reference is dropped.
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Txt_Describe = null;
        m_Txt_Star1 = null;
        m_Txt_Star2 = null;
        m_Txt_Star3 = null;
        m_Btn_Exchange = null;
        m_Txt_DailyTotal = null;
        m_Btn_WeekAward = null;
        m_Obj_WeekOpen = null;
        m_Obj_WeekNotOpen = null;
        m_Obj_WeekRedDot = null;
        m_Txt_WeekTotal = null;
        m_Com_StarProgress5.ClearGeneralObjects();
        m_Com_StarProgress5 = null;
        m_Com_StarProgress4.ClearGeneralObjects();
        m_Com_StarProgress4 = null;
        m_Com_StarProgress3.ClearGeneralObjects();
        m_Com_StarProgress3 = null;
        m_Com_StarProgress2.ClearGeneralObjects();
        m_Com_StarProgress2 = null;
        m_Com_StarProgress1.ClearGeneralObjects();
        m_Com_StarProgress1 = null;
        m_USld_StarProgress = null;
        m_Obj_Fill = null;
        m_Com_DoJoItem1.ClearGeneralObjects();
        m_Com_DoJoItem1 = null;
        m_Com_DoJoItem2.ClearGeneralObjects();
        m_Com_DoJoItem2 = null;
        m_Com_DoJoItem3.ClearGeneralObjects();
        m_Com_DoJoItem3 = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }

    public HunderdDoJoPanel() : base(EUILayer.Page, EUIRepelType.Common, EUIRepelType.All, 0)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// isOpen is set before Open() so that OnShow runs as the initial show.
    /// </summary>
    public void Open(Proto_SC_HundredLayerBattle info)
    {
        m_Uid = info.KUid;
        m_Info = info;
        isOpen = true;
        Open();
    }

    protected override void OnShow()
    {
        m_DoJoInfoItem = new[] {m_Com_DoJoItem1, m_Com_DoJoItem2, m_Com_DoJoItem3};
        // Both subscriptions are removed in OnDestroy, which relies on the handle stored here.
        m_Event = Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnEvent);
        PlayerDataHolder.OnItemDataChanged += OnItemDataChange;
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_WeekAward.onClick.AddListener(OnClickWeekAward);
        m_Btn_Exchange.onClick.AddListener(OnClickExChange);
        var config = Manager<ConfigManager>.Instance.GetTbHundredLayerBattleBaseConfig();
        m_LayerPerGrade = config.LayerPerGrade;
        m_Txt_Star1.text = config.Star1Msg;
        m_Txt_Star2.text = config.Star2Msg;
        m_Txt_Star3.text = config.Star3Msg;
        m_Txt_Describe.text = config.Message;
        // Passes OnChangeUid as the uid callback; while isOpen is still true, that callback does
        // not resend a request.
        m_Com_Mulit.Init(OnChangeUid, m_Uid, true);
        InitStarProgress();
        RefreshAwardState();
        ShowLayerInfo();
        // From here on, every uid switch asks the server for that uid's data.
        isOpen = false;
    }

    protected override void OnDestroy()
    {
        Manager<BountyOfferedManager>.Instance.OnEvent.Remove(m_Event);
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChange;
        firstStartNum = 0;
        isOpen = false;
    }

    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);
        RefreshChipRedDot();
        if (!isOpen)
        {
            // The zero arguments make this a plain data request; the reply comes back through
            // OnEvent.
            Manager<BountyOfferedManager>.Instance.SendHunderdDoJoMsg("百人道场", m_Uid, 0, 0, 0);
        }
    }

    private void InitStarProgress()
    {
        var configs = Manager<ConfigManager>.Instance.GetTbHundredLayerDayStrPrizeConfig().DataList;
        m_StarProgress = new[]
        {
            m_Com_StarProgress1, m_Com_StarProgress2, m_Com_StarProgress3, m_Com_StarProgress4, m_Com_StarProgress5
        };
        // The config list must have at most five rows, because m_StarProgress has five slots. The
        // slider's max is the last row's Id and its value is DayStar, so the Ids are on the
        // star-count scale, e.g. Ids 5…25 give a slider from 0 to 25.
        for (int i = 0; i < configs.Count; i++)
        {
            HundredLayerDayStrPrizeConfig config = configs[i];
            if (i == 0)
                firstStartNum = config.Id;
            if (i == configs.Count - 1)
                m_USld_StarProgress.maxValue = config.Id;
            // Passes the row index i to the callback, and GetDailyAward maps it back to the same
            // config row.
            m_StarProgress[i].SetData(i, config.Prize[0], config.Id, GetDailyAward, true);
        }
    }

    private void GetDailyAward(int index)
    {
        var config = Manager<ConfigManager>.Instance.GetTbHundredLayerDayStrPrizeConfig().DataList[index];
        Manager<BountyOfferedManager>.Instance.SendHunderdDoJoMsg("本日星数奖励领取", m_Uid, config.Id);
    }

    private void RefreshAwardState()
    {
        var configs = Manager<ConfigManager>.Instance.GetTbHundredLayerDayStrPrizeConfig().DataList;
        // Reads configs[i] for all five slots, so together with InitStarProgress the list needs
        // exactly five rows. Only DayGets key presence marks a tier as claimed; the stored value
        // is ignored.
        for (int i = 0; i < m_StarProgress.Length; i++)
        {
            int id = configs[i].Id;
            bool isGet = false;
            if (m_Info.DayGets.ContainsKey(id))
            {
                isGet = true;
            }
            m_StarProgress[i].SetAwardStatus(m_Info.DayStar, isGet, m_Uid);
        }
        m_USld_StarProgress.value = m_Info.DayStar;
        m_Txt_DailyTotal.text = m_Info.DayStar.ToString();

        var weekConfig = Manager<ConfigManager>.Instance.GetTbHundredLayerWeekStrPrizeConfig().DataList[0];
        // The weekly count is clamped to the first week row's Id, e.g. WeekStar 40 with Id 30
        // shows "30/30".
        int starNum = m_Info.WeekStar > weekConfig.Id ? weekConfig.Id : m_Info.WeekStar;
        m_Txt_WeekTotal.text = string.Format("{0}/{1}", starNum, weekConfig.Id);
        // Unlike DayGets, the stored value counts here: a key present with false still reads as
        // not claimed.
        bool isGet1 = m_Info.WekGets.ContainsKey(weekConfig.Id) ? m_Info.WekGets[weekConfig.Id] : false;
        m_Obj_WeekNotOpen.SetActive(!isGet1);
        m_Obj_WeekOpen.SetActive(isGet1);
        // The red dot shows only when the threshold is reached and the award is still unclaimed.
        bool show = m_Info.WeekStar >= weekConfig.Id && !isGet1;
        m_Obj_WeekRedDot.SetActive(show);
    }

    private void ShowLayerInfo()
    {
        Dictionary<int, HundredLayerBattleLayerConfig> configMap =
            Manager<ConfigManager>.Instance.GetTbHundredLayerBattleLayerConfig().DataMap;
        int layer = 0;
        // Picks the first card's layer. Mayer 0 starts at one grade. A Mayer too high is clamped
        // so all three cards (layer, +g, +2g) stay within the map: with 100 entries and g 10,
        // Mayer 95 becomes 80, giving cards 80, 90 and 100. The map must contain every card's key,
        // or the lookup throws.
        if (m_Info.Mayer == 0)
        {
            layer += m_LayerPerGrade;
        }
        else if (m_Info.Mayer > configMap.Count - m_LayerPerGrade * 2)
        {
            layer = configMap.Count - m_LayerPerGrade * 2;
        }
        else
        {
            layer = m_Info.Mayer;
        }
        for (int i = 0; i < m_DoJoInfoItem.Length; i++)
        {
            HundredLayerBattleLayerConfig config = configMap[layer];
            // True whenever the current Layer is below this card's layer.
            bool isClearance = m_Info.Layer < layer;
            // Card 20 with g 10 is current for Layer values 10 through 19.
            bool isCurrent = m_Info.Layer >= layer - m_LayerPerGrade && m_Info.Layer < layer;
            var starNum = 0;
            // Sums the stars of layers layer down to layer-g+1. Layers at or below Mayer count as
            // a full 3, and the rest take LayStar or 0. With card 20, g 10 and Mayer 15, layers
            // 20–16 read LayStar and layers 15–11 add 15.
            for (int j = 0; j < m_LayerPerGrade; j++)
            {
                int stepLayer = layer - j;
                if (stepLayer <= m_Info.Mayer)
                {
                    starNum += 3;
                    continue;
                }
                if (m_Info.LayStar.ContainsKey(stepLayer))
                {
                    starNum += m_Info.LayStar[stepLayer];
                }
            }
            // Needs the card within [Layer, Mayer] and a full 3 stars on each of its layers.
            bool isHang = layer <= m_Info.Mayer && layer >= m_Info.Layer && !(starNum < 3 * m_LayerPerGrade);
            m_DoJoInfoItem[i].SetData(config, isClearance, m_Uid, starNum, isCurrent, Close, isHang);
            layer += m_LayerPerGrade;
        }
    }

    private void OnEvent(OtherFunctionType type, object obj)
    {
        if (type == OtherFunctionType.HunderdDoJo)
        {
            var info = obj as Proto_SC_HundredLayerBattle;
            // The cast and the tag check filter out other message kinds and snapshots for other
            // uids; a different event type is ignored.
            if (info.KUid == m_Uid && info.Type == "百人道场")
            {
                m_Info = info;
                RefreshAwardState();
                ShowLayerInfo();
            }
        }
    }

    private void OnClickWeekAward()
    {
        var config = Manager<ConfigManager>.Instance.GetTbHundredLayerWeekStrPrizeConfig().DataList[0];
        // Sends a claim only while the unclaimed state is shown and the threshold is met.
        // Otherwise a tap shows a tooltip for the first prize: type 1 as an item, type 3 as a
        // currency, and any other type shows nothing.
        if (m_Obj_WeekNotOpen.activeSelf && m_Info.WeekStar >= config.Id)
        {
            Manager<BountyOfferedManager>.Instance.SendHunderdDoJoMsg("本周星数奖励领取", m_Uid, config.Id);
            return;
        }
        var item = config.Prize[0];
        RectTransform trans = m_Btn_WeekAward.transform.rectTransform();
        if (item.Type == 1)
        {
            Manager<ItemManager>.Instance.ShowItemTemplateByTrans(item.Id, trans, -33, 300, Vector2.one, item.Count);
        }
        else if (item.Type == 3)
        {
            Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY) item.Id, trans, -33, 300, Vector2.one);
        }
    }

    private void OnClickExChange()
    {
        var config = Manager<ConfigManager>.Instance.GetTbHundredLayerBattleBaseConfig();
        if (chipNum < config.PicesNeed)
        {
            Manager<NotifyManager>.Instance.Tip("需要100个碎片才能兑换", false);
            return;
        }
        Proto_ItemData item = new Proto_ItemData();
        item.Id = config.BoxItemId;
        // Pile is the most boxes the chips can buy, e.g. 250 chips at 100 each gives 2.
        item.Pile = chipNum / config.PicesNeed;
        UIManager.GetUIPanel<ItemOperatePanel>().Open(item, ExchangeItem, "兑换", -1);
    }

    private void ExchangeItem (int num, Proto_ItemData item)
    {
        // Sends the count chosen in the operate panel; the item argument is not used.
        Manager<BountyOfferedManager>.Instance.SendHunderdDoJoMsg("碎片兑换", m_Uid, 0, num);
    }

    private void RefreshChipRedDot()
    {
        var config = Manager<ConfigManager>.Instance.GetTbHundredLayerBattleBaseConfig();
        chipNum = Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, config.PiecesItemId);
        // Looks up a child named "dot" under the exchange button, so that child must exist.
        m_Btn_Exchange.transform.Find("dot").gameObject.SetActive(chipNum >= config.PicesNeed);
    }

    private void OnItemDataChange(string uid)
    {
        if(uid == m_Uid)
            RefreshChipRedDot();
    }
}
