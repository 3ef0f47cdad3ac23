/*
 * One row of GM command settings, read from a buffer in a fixed order: Id, Isshow, Level, Type.
 * The buffer carries no field names, so reordering these reads would shift every later field into
 * the wrong property.
 */
namespace cfg.Gm
{
/// <summary>
/// Row of the GmCommandConfig table.
/// </summary>
public sealed class GmCommandConfig :  Bright.Config.BeanBase 
{
    public GmCommandConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Isshow = _buf.ReadBool();
        Level = _buf.ReadInt();
        Type = _buf.ReadInt();
    }

    public static GmCommandConfig DeserializeGmCommandConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Gm.GmCommandConfig(_buf);
    }

    public int Id { get; private set; }
    public bool Isshow { get; private set; }
    public int Level { get; private set; }
    public int Type { get; private set; }

    /// <summary>
    /// Fixed type id that the GetTypeId override returns.
    /// </summary>
    public const int __ID__ = -1425416178;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The body is empty because the row holds no strings, so translation leaves it unchanged.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Isshow:" + Isshow + ","
        + "Level:" + Level + ","
        + "Type:" + Type + ","
        + "}";
    }
}
}
