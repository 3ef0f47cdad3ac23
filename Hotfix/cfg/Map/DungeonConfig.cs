/*
 * A row with just an int Id read from the buffer. TranslateText has nothing to change, and
 * ToString prints e.g. "{ Id:4,}".
 */
namespace cfg.Map
{
/// <summary>
/// Row of the DungeonConfig table.
/// </summary>
public sealed class DungeonConfig :  Bright.Config.BeanBase 
{
    public DungeonConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static DungeonConfig DeserializeDungeonConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.DungeonConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Returned by GetTypeId to identify this row type.
    /// </summary>
    public const int __ID__ = -1716932352;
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
