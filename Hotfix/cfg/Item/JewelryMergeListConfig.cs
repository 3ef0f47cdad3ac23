/*
 * Reads a four-field record from a binary buffer: Id, TypeName, CostItemId and CostCoin. It holds
 * no lists or nested beans, so Resolve and TranslateText do nothing. ToString prints the four
 * fields in the order they were read.
 */
namespace cfg.Item
{
public sealed class JewelryMergeListConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1151772183;
    public override int GetTypeId() => __ID__;

    public JewelryMergeListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Id is read before TypeName. Reordering these reads would mix up the int and string
        // positions.
        Id = _buf.ReadInt();
        TypeName = _buf.ReadString();
        // CostItemId is stored only as an int. Nothing here looks it up in another table.
        CostItemId = _buf.ReadInt();
        CostCoin = _buf.ReadInt();
    }

    public static JewelryMergeListConfig DeserializeJewelryMergeListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.JewelryMergeListConfig(_buf);
    }

    /// <summary>
    /// 合成表序号
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 合成折扣类型描述
    /// </summary>
    public string TypeName { get; private set; }
    /// <summary>
    /// 合成必要的道具ID
    /// [ref]:JewelryItemHashConfig.Id
    /// </summary>
    public int CostItemId { get; private set; }
    /// <summary>
    /// 合成所需的基础费用
    /// </summary>
    public int CostCoin { get; private set; }

    /// <summary>
    /// Has nothing to link. CostItemId stays the raw int that was read.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "TypeName:" + TypeName + ","
        + "CostItemId:" + CostItemId + ","
        + "CostCoin:" + CostCoin + ","
        + "}";
    }
}
}
