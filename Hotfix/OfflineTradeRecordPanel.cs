/*
 * Lists offline trade orders through a recycling grid scroll. Open stores the trade info. OnShow
 * wires the close button, sets the grid's cell callback and subscribes to TradeManager. Refresh
 * sets the title and loads the grid with the order count, and the grid then calls OnCellCallback
 * for each index it shows, which fills that row from m_Info.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The offline trade orders (sold or bought), one line each; a later page of them comes appended
/// through TradeManager's Offline_Trade and the list is shown again. Choosing an order asks for it.
/// </summary>
public class OfflineTradeRecordPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/offlinetradepanel/offlinetraderecordpanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public LoopGridScroll m_GRoll_OrderList;
    public CustomButton m_Btn_Close;

    private Proto_SC_OfflineTrade m_Info;

    /// <summary>
    /// CloseOthers is passed as the repel type, unlike the other trade panels.
    /// </summary>
    public OfflineTradeRecordPanel() : base(EUILayer.Normal, EUIRepelType.CloseOthers)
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
        m_Txt_Title = objs[0] as TextMeshProUGUI;
        m_GRoll_OrderList = objs[1] as LoopGridScroll;
        m_Btn_Close = objs[2] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_GRoll_OrderList = null;
        m_Btn_Close = null;
    }

    public void Open(Proto_SC_OfflineTrade info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_GRoll_OrderList.OnCellValid = OnCellCallback;
        base.TrustEventHandle(Manager<TradeManager>.Instance.OnEvent.Add(OnEvent));
        Refresh();
    }

    protected override void OnDestroy()
    {
        m_Info = null;
    }

    private void OnEvent(TradeEvent type, object obj)
    {
        if (type == TradeEvent.Offline_Trade && obj is Proto_SC_OfflineTrade info)
        {
            // Any Proto_SC_OfflineTrade payload replaces the whole stored info, and the grid is
            // reloaded with the new count. Single-order payloads of the same event don't match
            // here.
            m_Info = info;
            Refresh();
        }
    }

    private void Refresh()
    {
        m_Txt_Title.text = m_Info.Type;
        m_GRoll_OrderList.Load(m_Info.Orders.Count);
    }

    private void OnCellCallback(int index, GameObject obj)
    {
        var order = m_Info.Orders[index];
        obj.GetComponentInChildren<TextMeshProUGUI>().text = $"{order.Name} x{order.Count}  {order.Price}  {order.Status}";
        var button = obj.GetComponent<CustomButton>();
        // Grid cells are reused for other indexes, so the previous handler is removed first.
        button.onClick.RemoveAllListeners();
        // The order captured here is the one this cell shows now, and the request is sent with the
        // info's KUid.
        button.onClick.AddListener(() => Manager<TradeManager>.Instance.SendOfflineTradeMsg("更新订单", m_Info.KUid, "", order.OrderId));
    }
}
