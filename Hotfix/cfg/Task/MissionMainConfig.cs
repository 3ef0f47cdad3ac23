/*
 * Holds one MissionMainConfig row: just an int Id, read from the buffer by the constructor that
 * the static deserializer wraps.
 */
namespace cfg.Task
{
/// <summary>
/// Row of the MissionMainConfig table.
/// </summary>
public sealed class MissionMainConfig :  Bright.Config.BeanBase 
{
    public MissionMainConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static MissionMainConfig DeserializeMissionMainConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Task.MissionMainConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Fixed for the class, so GetTypeId returns the same value for every row regardless of Id.
    /// </summary>
    public const int __ID__ = 2063760638;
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
