using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The trade bank (the HUD's exchange button): a page of goods on sale, buying the chosen one, and
/// the trade record. TradeManager opens it with the first page and hands the later ones on.
/// </summary>
public class ExchangePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/exchangepanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public LoopGridScroll m_GRoll_itemList;
    public TMPro.TextMeshProUGUI m_Txt_Page;
    public CustomButton m_Btn_Buy;
    public CustomButton m_Btn_Record;

    private Proto_SC_TradeBank m_Info;
    private List<Proto_CommodityInfo> goods;
    private Dictionary<int, Com_StoreItem> storeItemDict;
    private int selectedIndex = -1;

    public ExchangePanel() : base(EUILayer.Normal, EUIRepelType.Full)
    {
        customRepelGroupId = 511;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) InitGeneralObjects(c);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_GRoll_itemList = objs[1] as LoopGridScroll;
        m_Txt_Page = objs[2] as TMPro.TextMeshProUGUI;
        m_Btn_Buy = objs[3] as CustomButton;
        m_Btn_Record = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_GRoll_itemList = null;
        m_Txt_Page = null;
        m_Btn_Buy = null;
        m_Btn_Record = null;
    }

    public void Open(Proto_SC_TradeBank info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        storeItemDict = new Dictionary<int, Com_StoreItem>();
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Buy.onClick.AddListener(OnClickBuy);
        m_Btn_Record.onClick.AddListener(() => Manager<TradeManager>.Instance.SendExchangeNormalMsg("交易记录", PlayerDataHolder.SelectPlayerUid));
        m_GRoll_itemList.OnCellValid = OnCellCallback;
        base.TrustEventHandle(Manager<TradeManager>.Instance.OnEvent.Add(OnEvent));
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        foreach (var kv in storeItemDict)
        {
            kv.Value.ClearGeneralObjects();
        }
        storeItemDict = null;
        m_Info = null;
        goods = null;
    }

    private void OnEvent(TradeEvent type, object obj)
    {
        if (type == TradeEvent.Trade_Store)
        {
            m_Info = (Proto_SC_TradeBank)obj;
            RefreshUI();
        }
    }

    private void RefreshUI()
    {
        goods = m_Info.List.ToList();
        selectedIndex = -1;
        m_Txt_Page.text = $"{m_Info.Page}/{m_Info.Pages}";
        m_GRoll_itemList.Load(goods.Count);
    }

    private void OnCellCallback(int index, GameObject obj)
    {
        int id = obj.GetInstanceID();
        if (!storeItemDict.ContainsKey(id))
        {
            var item = new Com_StoreItem();
            item.InitGeneralObjects(obj);
            item.toggle.group = m_GRoll_itemList.GetComponent<ToggleGroup>();
            storeItemDict.Add(id, item);
        }
        var row = storeItemDict[id];
        row.SetData(goods[index], true, true);
        row.toggle.onValueChanged.RemoveAllListeners();
        row.toggle.SetIsOnWithoutNotify(index == selectedIndex);
        row.toggle.onValueChanged.AddListener(ison =>
        {
            row.SetNameColor(ison);
            if (ison)
            {
                selectedIndex = index;
            }
        });
    }

    /// <summary>
    /// Buys one of the chosen goods at its price; nothing chosen, or too little money, is refused.
    /// </summary>
    private void OnClickBuy()
    {
        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品");
            return;
        }
        var info = goods[selectedIndex];
        var currency = info.PricType == 0 ? PROTO_CURRENCY.PROTO_CURRENCY_COINS : PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        var uid = PlayerDataHolder.SelectPlayerUid;
        if (Manager<RoleManager>.Instance.GetCurrenyNum(uid, currency) < info.Pric)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(currency, info.Pric, uid);
            return;
        }
        Manager<TradeManager>.Instance.SendExchangeBuyMsg("购买商品", uid, long.Parse(info.Id), 1, info.Pric);
    }
}
