/*
 * Decodes one weighted pool entry, made of an id, a pet id, a weight and a description, from a
 * Bright ByteBuf. DeserializePetDrowPoolListConfig wraps the constructor, and ToString prints the
 * four values. Resolve and TranslateText are empty because no field references other tables or
 * awards.
 */
namespace cfg.Other
{

/// <summary>
/// 消耗10服务器造化点抽灵兽或图标
/// </summary>
public sealed class PetDrowPoolListConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1376526797;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Three ints and then one string, in wire order. Reordering them would mis-decode the entry.
    /// </summary>
    public PetDrowPoolListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Petid = _buf.ReadInt();
        Weight = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static PetDrowPoolListConfig DeserializePetDrowPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.PetDrowPoolListConfig(_buf);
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
    /// Free text read last, and printed as is by ToString.
    /// </summary>
    public string Desc { get; private set; }

    /// <summary>
    /// No-op: the entry holds only ints and a string.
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
