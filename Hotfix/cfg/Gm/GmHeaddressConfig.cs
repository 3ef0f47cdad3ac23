/*
 * A row holding an Id and a Type, which the constructor reads from the buffer in that order. The
 * static Deserialize method only wraps the constructor, so tables can create rows through a single
 * call.
 */
namespace cfg.Gm
{
/// <summary>
/// Row of the GmHeaddressConfig table.
/// </summary>
public sealed class GmHeaddressConfig :  Bright.Config.BeanBase 
{
    public GmHeaddressConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadInt();
    }

    public static GmHeaddressConfig DeserializeGmHeaddressConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Gm.GmHeaddressConfig(_buf);
    }

    public int Id { get; private set; }
    public int Type { get; private set; }

    public const int __ID__ = -950831187;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 3 and Type 1 this yields "{ Id:3,Type:1,}", which has a comma after the last
        // field too.
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "}";
    }
}
}
