/*
 * Decodes a weighted pool entry of id, pet id, weight and description from a Bright ByteBuf.
 * DeserializePetYKPoolListConfig wraps the constructor, and ToString prints the values. Resolve
 * and TranslateText are empty because the entry has no award lists or table links.
 */
namespace cfg.Other
{

/// <summary>
/// 消耗10服务器造化点抽灵兽或图标
/// </summary>
public sealed class PetYKPoolListConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 605641071;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Ints for Id, Petid and Weight come first, then Desc as a string, matching the write order.
    /// </summary>
    public PetYKPoolListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Petid = _buf.ReadInt();
        Weight = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static PetYKPoolListConfig DeserializePetYKPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.PetYKPoolListConfig(_buf);
    }

    /// <summary>
    /// 总ID;
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 灵兽ID
    /// </summary>
    public int Petid { get; private set; }
    /// <summary>
    /// 获得权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// The final value read, taken as is.
    /// </summary>
    public string Desc { get; private set; }

    /// <summary>
    /// Nothing to resolve, since all fields are scalars or text.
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
        + "Petid:" + Petid + ","
        + "Weight:" + Weight + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}

}
