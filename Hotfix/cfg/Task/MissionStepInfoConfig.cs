/*
 * One MissionStepInfoConfig row, made of a single int Id read from a ByteBuf; the table builds
 * rows by calling the static deserializer.
 */
namespace cfg.Task
{
/// <summary>
/// Row of the MissionStepInfoConfig table.
/// </summary>
public sealed class MissionStepInfoConfig :  Bright.Config.BeanBase 
{
    public MissionStepInfoConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static MissionStepInfoConfig DeserializeMissionStepInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Task.MissionStepInfoConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1609374729;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty, since the row has no string field for the translator.
    /// </summary>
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
