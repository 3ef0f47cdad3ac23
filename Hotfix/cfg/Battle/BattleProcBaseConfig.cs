/*
 * Reads four int IDs from a ByteBuf into read-only properties in a fixed order. The static factory
 * wraps the constructor, ToString prints the IDs, and Resolve and TranslateText do nothing.
 */
using System.Collections.Generic;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Battle {
public sealed class BattleProcBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The four ints are read back to back with no separators, so their order here is the only
    /// thing that decides which value lands in which property.
    /// </summary>
    public BattleProcBaseConfig(ByteBuf _buf) 
    {
        PvpAreanId = _buf.ReadInt();
        PorterId = _buf.ReadInt();
        HotelId = _buf.ReadInt();
        GoblinId = _buf.ReadInt();
    }

    /// <summary>
    /// Runs the constructor, which consumes four ints from _buf.
    /// </summary>
    public static BattleProcBaseConfig DeserializeBattleProcBaseConfig(ByteBuf _buf)
    {
        return new cfg.Battle.BattleProcBaseConfig(_buf);
    }

    /// <summary>
    /// Pvp竞技场配置ID
    /// </summary>
    public int PvpAreanId { get; private set; }
    /// <summary>
    /// 虚空传送门配置ID
    /// </summary>
    public int PorterId { get; private set; }
    /// <summary>
    /// 经验客栈
    /// </summary>
    public int HotelId { get; private set; }
    /// <summary>
    /// 哥布林宝箱
    /// </summary>
    public int GoblinId { get; private set; }

    public const int __ID__ = -166352969;
    /// <summary>
    /// Returns the __ID__ constant, the same value for every instance of this type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints the four IDs in declaration order, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "PvpAreanId:" + PvpAreanId + ","
        + "PorterId:" + PorterId + ","
        + "HotelId:" + HotelId + ","
        + "GoblinId:" + GoblinId + ","
        + "}";
    }
}

}
