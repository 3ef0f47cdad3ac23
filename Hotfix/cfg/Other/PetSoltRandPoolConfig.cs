/*
 * Decodes one weighted pool row from a Bright ByteBuf: an id, three count ints, a weight and a
 * description. DeserializePetSoltRandPoolConfig calls the constructor, and ToString prints all six
 * values. There are no nested beans, so Resolve and TranslateText are empty.
 */
namespace cfg.Other
{

/// <summary>
/// 灵兽血脉池
/// </summary>
public sealed class PetSoltRandPoolConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1677821592;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Five ints then one string, read in a fixed order that must match the writer.
    /// </summary>
    public PetSoltRandPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Jkcount = _buf.ReadInt();
        Ykcount = _buf.ReadInt();
        Pkcount = _buf.ReadInt();
        Weight = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static PetSoltRandPoolConfig DeserializePetSoltRandPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.PetSoltRandPoolConfig(_buf);
    }

    /// <summary>
    /// 总ID;
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 灵兽总数量
    /// </summary>
    public int Jkcount { get; private set; }
    /// <summary>
    /// Read between Jkcount and Pkcount. Its meaning is not documented here, so it is kept under
    /// its own name.
    /// </summary>
    public int Ykcount { get; private set; }
    /// <summary>
    /// 血脉数量
    /// </summary>
    public int Pkcount { get; private set; }
    /// <summary>
    /// Stored as read. Nothing here checks it for zero or negative values.
    /// </summary>
    public int Weight { get; private set; }
    public string Desc { get; private set; }

    /// <summary>
    /// No-op: every field is a scalar or string.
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
        + "Jkcount:" + Jkcount + ","
        + "Ykcount:" + Ykcount + ","
        + "Pkcount:" + Pkcount + ","
        + "Weight:" + Weight + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}

}
