/*
 * Shows one offline trade order with its price in crystal and lets the player buy it. Open stores
 * the order and the uid, which both the price view and the request use. OnShow wires the buttons,
 * subscribes to TradeManager and draws the order. Each Offline_Trade event carrying an order with
 * the same OrderId replaces the stored order and redraws, so status and count follow the server.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// An offline trade order to buy: its goods, count and price. Buying sends the order back; an
/// update of the order (TradeManager's Offline_Trade) is shown as it comes.
/// </summary>
public class OfflineTradeBuyPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/offlinetradepanel/offlinetradebuypanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Count;
    public TextMeshProUGUI m_Txt_Status;
    public Com_Money m_Com_Money;
    public CustomButton m_Btn_Buy;
    public CustomButton m_Btn_Close;

    private Proto_SC_OfflineTrade.Types.Orders m_Order;
    private string m_Uid;

    public OfflineTradeBuyPanel() : base(EUILayer.Popup, EUIRepelType.None)
    {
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
        m_Txt_Name = objs[0] as TextMeshProUGUI;
        m_Txt_Count = objs[1] as TextMeshProUGUI;
        m_Txt_Status = objs[2] as TextMeshProUGUI;
        m_Com_Money = new Com_Money();
        // Slot three holds an exported money view, which is wrapped in Com_Money rather than read
        // as a plain component.
        m_Com_Money.InitGeneralObjects(objs[3] as ExportUI);
        m_Btn_Buy = objs[4] as CustomButton;
        m_Btn_Close = objs[5] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Name = null;
        m_Txt_Count = null;
        m_Txt_Status = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Buy = null;
        m_Btn_Close = null;
    }

    public void Open(Proto_SC_OfflineTrade.Types.Orders order, string uid)
    {
        m_Order = order;
        m_Uid = uid;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        // The lambda reads m_Order at click time, so it sends the id of the latest order received.
        m_Btn_Buy.onClick.AddListener(() => Manager<TradeManager>.Instance.SendOfflineTradeMsg("购买订单", m_Uid, "", m_Order.OrderId));
        base.TrustEventHandle(Manager<TradeManager>.Instance.OnEvent.Add(OnEvent));
        Refresh();
    }

    protected override void OnDestroy()
    {
        m_Order = null;
    }

    private void OnEvent(TradeEvent type, object obj)
    {
        // The same event also carries whole trade lists, as the record panel shows. The pattern
        // match keeps only single orders, and the id check ignores other orders.
        if (type == TradeEvent.Offline_Trade && obj is Proto_SC_OfflineTrade.Types.Orders order && order.OrderId == m_Order.OrderId)
        {
            m_Order = order;
            Refresh();
        }
    }

    private void Refresh()
    {
        m_Txt_Name.text = m_Order.Name;
        m_Txt_Count.text = m_Order.Count.ToString();
        m_Txt_Status.text = m_Order.Status;
        // The price is shown through Com_Money against the panel's uid and the crystal currency.
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, m_Order.Price, true);
    }
}
