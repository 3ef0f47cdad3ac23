/*
 * Holds one row of bank limits read from a ByteBuf: five ints in a fixed order, then an int-to-int
 * map. The static Deserialize method only wraps the constructor. Resolve and TranslateText do
 * nothing because no field refers to another table or to text. ToString dumps every field for
 * logging.
 */
namespace cfg.Other
{
/// <summary>
/// 银行基础
/// </summary>
public sealed class AccountBankBaseConfig : Bright.Config.BeanBase 
{
    public AccountBankBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The reads must follow the writer's field order; moving one line shifts every later
        // value.
        ITEMPOOLMAX = _buf.ReadInt();
        PETPOOLMAX = _buf.ReadInt();
        InitPoolItem = _buf.ReadInt();
        InitPoolPet = _buf.ReadInt();
        // After this last int comes the MoneyMax map. Its count is capped at the buffer's Size,
        // its capacity is n*3/2 (4 entries gives 6), and a repeated key makes Add throw.
        ItemPipMax = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);MoneyMax = new System.Collections.Generic.Dictionary<int, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) { int _k; _k = _buf.ReadInt(); int _v; _v = _buf.ReadInt(); MoneyMax.Add(_k, _v); }}
    }

    public static AccountBankBaseConfig DeserializeAccountBankBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.AccountBankBaseConfig(_buf);
    }

    /// <summary>
    /// 物品储存池上限
    /// </summary>
    public int ITEMPOOLMAX { get; private set; }
    /// <summary>
    /// 宠物储存池上限
    /// </summary>
    public int PETPOOLMAX { get; private set; }
    public int InitPoolItem { get; private set; }
    public int InitPoolPet { get; private set; }
    public int ItemPipMax { get; private set; }
    /// <summary>
    /// 货币储存池存储数量
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> MoneyMax { get; private set; }
    

    public const int __ID__ = 945992638;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "ITEMPOOLMAX:" + ITEMPOOLMAX + ","
        + "PETPOOLMAX:" + PETPOOLMAX + ","
        + "InitPoolItem:" + InitPoolItem + ","
        + "InitPoolPet:" + InitPoolPet + ","
        + "ItemPipMax:" + ItemPipMax + ","
        + "MoneyMax:" + Bright.Common.StringUtil.CollectionToString(MoneyMax) + ","
        + "}";
    }
}
}
