/// <summary>The trade an item or pet info screen was opened for, handed on to the trade buy/sell child panels.</summary>
public class TradeData
{
}
