/*
 * One MissionCheckConfig row, holding an int Id that the constructor reads from the buffer; the
 * table creates each row through the static deserializer.
 */
namespace cfg.Task
{
/// <summary>
/// Row of the MissionCheckConfig table.
/// </summary>
public sealed class MissionCheckConfig :  Bright.Config.BeanBase 
{
    public MissionCheckConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static MissionCheckConfig DeserializeMissionCheckConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Task.MissionCheckConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -380634814;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Id 8 prints as "{ Id:8,}", with the comma kept after the last field.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
