/*
 * Holds one weighted pool entry, made of an id, a pet id, a weight and a description, decoded from
 * a Bright ByteBuf. DeserializePetJKPoolListConfig wraps the constructor, and ToString lists the
 * values. Resolve and TranslateText are empty because nothing in it points to awards or other
 * tables.
 */
namespace cfg.Other
{

/// <summary>
/// 消耗10服务器造化点抽灵兽或图标
/// </summary>
public sealed class PetJKPoolListConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -326280866;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads Id, Petid and Weight as ints, then Desc as a string. The order must match the writer.
    /// </summary>
    public PetJKPoolListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Petid = _buf.ReadInt();
        Weight = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static PetJKPoolListConfig DeserializePetJKPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.PetJKPoolListConfig(_buf);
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
    /// Last value read, with no summary of its own.
    /// </summary>
    public string Desc { get; private set; }

    /// <summary>
    /// No-op, since there are no nested beans to resolve.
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
