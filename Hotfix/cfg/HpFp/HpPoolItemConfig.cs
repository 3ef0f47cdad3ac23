/*
 * A row holding just an int Id taken from the buffer. The static Deserialize method calls the
 * constructor, TranslateText leaves the row unchanged, and ToString writes text such as "{
 * Id:9,}".
 */
namespace cfg.HpFp
{
/// <summary>
/// Row of the HpPoolItemConfig table.
/// </summary>
public sealed class HpPoolItemConfig :  Bright.Config.BeanBase 
{
    public HpPoolItemConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static HpPoolItemConfig DeserializeHpPoolItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new HpFp.HpPoolItemConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Fixed id that GetTypeId hands back.
    /// </summary>
    public const int __ID__ = -275199926;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
