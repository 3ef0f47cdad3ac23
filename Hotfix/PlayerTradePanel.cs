/*
 * Shows the state of a trade from Proto_SC_Trade messages. Open stores the starting message, and
 * OnShow writes its Type as the state text and subscribes to TradeManager events. Each later
 * Player_Trade message replaces that text, except "关闭交易", which closes the panel. The close button
 * first sends "关闭交易" with the stored Cdkey, then closes.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// A trade with another player, opened when the server starts it; TradeManager hands the later
/// trade messages on. Closing it, or the other side's "关闭交易", ends the trade.
/// </summary>
public class PlayerTradePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/tradepanel/playertradepanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public TextMeshProUGUI m_Txt_State;
    public CustomButton m_Btn_Close;

    /// <summary>
    /// The starting message. Its Cdkey identifies the trade in the close request; later messages
    /// only change the state text and never replace this field.
    /// </summary>
    private Proto_SC_Trade m_Info;

    public PlayerTradePanel() : base(EUILayer.Normal, EUIRepelType.CloseOthers)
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
        m_Txt_State = objs[1] as TextMeshProUGUI;
        m_Btn_Close = objs[2] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_Txt_State = null;
        m_Btn_Close = null;
    }

    public void Open(Proto_SC_Trade info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "交  易";
        m_Txt_State.text = m_Info.Type;
        // m_Info.Cdkey is read when the button is clicked, so the request always uses the message
        // passed to Open.
        m_Btn_Close.onClick.AddListener(() =>
        {
            Manager<TradeManager>.Instance.SendTradeMessage("关闭交易", m_Info.Cdkey);
            Close();
        });
        base.TrustEventHandle(Manager<TradeManager>.Instance.OnEvent.Add(OnEvent));
    }

    protected override void OnDestroy()
    {
        m_Info = null;
    }

    private void OnEvent(TradeEvent type, object obj)
    {
        // Only Player_Trade events apply; the payload is then cast to Proto_SC_Trade, so those
        // events must carry one.
        if (type != TradeEvent.Player_Trade)
        {
            return;
        }
        var msg = (Proto_SC_Trade)obj;
        if (msg.Type == "关闭交易")
        {
            Close();
            return;
        }
        m_Txt_State.text = msg.Type;
    }
}
