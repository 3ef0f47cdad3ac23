using System;

/// <summary>
/// Which offer a payment is for; RechargeTipPanel picks its layout from it.
/// </summary>
public enum RechargeTipType
{
    common,
    invest,
    supreCard,
    superSell,
    treasureHunt,
    magicCore,
    customMagicCore,
    battleSpeed,
    fiveYueKa,
    shuang11,
    lubiGiftBag,
    explorer,
    sponsorWelfare,
}

/// <summary>
/// One payment to confirm: the offer's config id, its price, what it gives, for which role.
/// </summary>
public struct RechargeTip
{
    public int ID;
    public RechargeTipType Type;
    public string Uid;
    public string Info;
    public int MoneyNum;
    public int CommodityNum;
    /// <summary>Runs when the payment is confirmed in RechargeTipPanel.</summary>
    public Action RechargeAction;
}
