/*
 * Decodes the offline trade parameters from a Bright ByteBuf: a fee currency type, price and
 * crystal fee ratios, a fee cap, lock and auto-finish durations and a grid count. The constructor
 * reads them in one fixed order. DeserializeOfflineTradeConfig wraps it, and ToString dumps the
 * values. Resolve and TranslateText have nothing to visit.
 */
namespace cfg.Other
{

/// <summary>
/// 参数表
/// </summary>
public sealed class OfflineTradeConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1742087231;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Seven ints are read back to back, so their order here must match the order in which they
    /// were written. The values are stored as read, with no defaults or range checks applied.
    /// </summary>
    public OfflineTradeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        FeeMoneyType = _buf.ReadInt();
        PriceFeeRatio = _buf.ReadInt();
        PriceFeeLimit = _buf.ReadInt();
        CrystalFeeRatio = _buf.ReadInt();
        LockSeconds = _buf.ReadInt();
        AutoFinishSeconds = _buf.ReadInt();
        MaxGrids = _buf.ReadInt();
    }

    public static OfflineTradeConfig DeserializeOfflineTradeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.OfflineTradeConfig(_buf);
    }

    /// <summary>
    /// 手续费消耗货币类型，取值参照bdc_tools表
    /// </summary>
    public int FeeMoneyType { get; private set; }
    /// <summary>
    /// 手续费比例，填写10则代表10%，不填则默认1%
    /// </summary>
    public int PriceFeeRatio { get; private set; }
    /// <summary>
    /// 手续费上限，不填则默认1%的手续费上限为1个
    /// </summary>
    public int PriceFeeLimit { get; private set; }
    /// <summary>
    /// 点卡手续费比例，填写10则代表10%
    /// </summary>
    public int CrystalFeeRatio { get; private set; }
    /// <summary>
    /// 物品不可交易（出售或者购买）时间tag2tab.xls:交易物品配置
    /// </summary>
    public int LockSeconds { get; private set; }
    /// <summary>
    /// 交易自动完成时间
    /// </summary>
    public int AutoFinishSeconds { get; private set; }
    /// <summary>
    /// 最大格子数量
    /// </summary>
    public int MaxGrids { get; private set; }

    /// <summary>
    /// Empty because every field is a plain int with no award or table references to link.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Emits "{ name:value,... }" with a trailing comma before the closing brace, in the same
        // order as the reads.
        return "{ "
        + "FeeMoneyType:" + FeeMoneyType + ","
        + "PriceFeeRatio:" + PriceFeeRatio + ","
        + "PriceFeeLimit:" + PriceFeeLimit + ","
        + "CrystalFeeRatio:" + CrystalFeeRatio + ","
        + "LockSeconds:" + LockSeconds + ","
        + "AutoFinishSeconds:" + AutoFinishSeconds + ","
        + "MaxGrids:" + MaxGrids + ","
        + "}";
    }
}

}
