/*
 * Reads seven ints from a Bright ByteBuf in a fixed order, Id through GroupId, into read-only
 * properties. There are no nested beans, so Resolve and TranslateText are empty, and the static
 * Deserialize method only calls the constructor.
 */
namespace cfg.Item {
public sealed class EquipTierUpConfig :  Bright.Config.BeanBase 
{
    public EquipTierUpConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        NeedEquipId = _buf.ReadInt();
        CostItemId = _buf.ReadInt();
        CostItemCnt = _buf.ReadInt();
        // PowerUpRate sits between CostItemCnt and Gold in the stream. Because every field is an
        // int, a misordered read would not fail; it would silently swap values between properties.
        PowerUpRate = _buf.ReadInt();
        Gold = _buf.ReadInt();
        GroupId = _buf.ReadInt();
    }

    public static cfg.Item.EquipTierUpConfig DeserializeEquipTierUpConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.EquipTierUpConfig(_buf);
    }

    public int Id { get; }
    /// <summary>
    /// 升级所需装备
    /// </summary>
    public int NeedEquipId { get; }
    public int CostItemId { get; }
    public int CostItemCnt { get; }
    /// <summary>
    /// 升阶时接收的总强化值比例
    /// </summary>
    public int PowerUpRate { get; }
    public int Gold { get; }
    /// <summary>
    /// 置换用装备组
    /// </summary>
    public int GroupId { get; }
   

    public const int __ID__ = -797437964;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: if every field is 1, the output is "{
        // Id:1,NeedEquipId:1,CostItemId:1,CostItemCnt:1,PowerUpRate:1,Gold:1,GroupId:1,}".
        return "{ "
        + "Id:" + Id + ","
        + "NeedEquipId:" + NeedEquipId + ","
        + "CostItemId:" + CostItemId + ","
        + "CostItemCnt:" + CostItemCnt + ","
        + "PowerUpRate:" + PowerUpRate + ","
        + "Gold:" + Gold + ","
        + "GroupId:" + GroupId + ","
        + "}";
    }
}
}
