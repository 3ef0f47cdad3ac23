/// <summary>
/// The trade sell part of an item or pet info screen (ITEM_INFO_SHOW_TYPE.TRADE_SELL), under its main object; it closes with its screen. The TradeData it is handed carries nothing in this version.
/// </summary>
public class TradeSellChildPanel : TradeBuyChildPanel
{
    public new const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/tradesellchildpanel.prefab";

    public override string GetResPath()
    {
        return RESPATH;
    }
}
