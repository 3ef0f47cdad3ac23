/*
 * Reads one drop entry as three ints, Odds, DropItemId and Inventory, in that order, and holds
 * them read-only. Resolve and TranslateText are empty, so an entry needs no further step after
 * construction.
 */
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Activity
{
   
public sealed class SkyDropGiftDropConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 904563346;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The three ReadInt calls must stay in this order to match the layout of the stream. No range
    /// check is made, so zero or negative values are kept as read.
    /// </summary>
    public SkyDropGiftDropConfig(ByteBuf _buf) 
    {
        Odds = _buf.ReadInt();
        DropItemId = _buf.ReadInt();
        Inventory = _buf.ReadInt();
    }

    public static SkyDropGiftDropConfig DeserializeSkyDropGiftDropConfig(ByteBuf _buf)
    {
        return new cfg.Activity.SkyDropGiftDropConfig(_buf);
    }

    /// <summary>
    /// 概率分母100000
    /// </summary>
    public int Odds { get; private set; }
    /// <summary>
    /// 掉落道具
    /// </summary>
    public int DropItemId { get; private set; }
    /// <summary>
    /// 库存
    /// </summary>
    public int Inventory { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Odds:" + Odds + ","
        + "DropItemId:" + DropItemId + ","
        + "Inventory:" + Inventory + ","
        + "}";
    }
}

}
