/// <summary>
/// NotifyManager's boxes: the message, buy and client boxes that screens and the server open.
/// </summary>
public partial class NotifyManager
{
    partial void RegisterBoxes()
    {
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, OnMessageBoxCallback);
    }

    /// <summary>A message box the server asks the player to answer (MessageBoxPanel, server mode).</summary>
    private void OnMessageBoxCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_MessageBox>(data);
        // An open box takes the new message in place (or closes on Rfclose).
        if (UIManager.IsPanleOpen<MessageBoxPanel>())
            OnEvent.Dispatch(NOTIFY_TYPE_EVENT.NEW_MESSAGE, msg);
        else
            UIManager.GetUIPanel<MessageBoxPanel>().Open(msg, MessageNotify.Server);
    }

    /// <summary>
    /// A client message box: confirm runs callback, cancel cancelCallback; empty button names keep
    /// the view's.
    /// </summary>
    public void ShowMessageBox(string msg, string title, System.Action callback, string submitName = "",
        string cancelName = "", MessageBoxType type = MessageBoxType.Confirm, System.Action cancelCallback = null, float fontSize = -1f)
    {
        var data = new MessageBoxData
        {
            msg = msg,
            title = title,
            submitname = submitName,
            cancelname = cancelName,
            type = type,
            fontSize = fontSize,
            _callback = callback,
            _cancelcallback = cancelCallback,
        };
        UIManager.GetUIPanel<MessageBoxPanel>().Open(data, MessageNotify.Client);
    }

    public void ShowMessageClientBox(MessageClientData data)
    {
        UIManager.GetUIPanel<MessageClientBoxPanel>().Open(data);
    }

    /// <summary>Asks to confirm buying itemNum of an item or a pet for currNum of currType.</summary>
    public void ShowBuyItemPanel(string title, PROTO_CURRENCY currType, int currNum, int itemNum, System.Action callback,
        Proto_ItemData item = null, Proto_PetInfo pet = null)
    {
        var data = new BuyItemData
        {
            title = title,
            currType = currType,
            currNum = currNum,
            itemNum = itemNum,
            itemCount = 1,
            item = item,
            petInfo = pet,
            _callback = callback,
        };
        UIManager.GetUIPanel<BuyItemPanel>().Open(data);
    }

    /// <summary>Asks to confirm buying itemNum of an award (an item or a currency).</summary>
    public void ShowBuyItemPanel(PROTO_CURRENCY currType, int currNum, int itemNum, System.Action callback,
        Proto_AwardData award, bool isSetInfo = false)
    {
        var data = new BuyItemData
        {
            title = "购买商品",
            currType = currType,
            currNum = currNum,
            itemNum = itemNum,
            itemCount = 1,
            awardItem = award,
            showAppaisal = isSetInfo,
            _callback = callback,
        };
        UIManager.GetUIPanel<BuyItemPanel>().Open(data);
    }

    /// <summary>Asks to confirm buying a pet or ride card for currNum of currType and needItemNum of an item.</summary>
    public void ShowBuyPetAndRideCard(PROTO_CURRENCY currType, int currNum, cfg.Item.ItemConfig needItem, int needItemNum,
        System.Action callback)
    {
        var data = new BuyItemData
        {
            title = "购买商品",
            isPet = true,
            currType = currType,
            currNum = currNum,
            needItemData = needItem,
            needItemNum = needItemNum,
            _callback = callback,
        };
        UIManager.GetUIPanel<BuyItemPanel>().Open(data);
    }
}
