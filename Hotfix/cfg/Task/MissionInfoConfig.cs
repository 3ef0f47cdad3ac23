/*
 * One MissionInfoConfig row with an int Id and a string Name, read from a ByteBuf in that order;
 * TbMissionInfoConfig indexes these rows by Id.
 */
namespace cfg.Task
{
/// <summary>
/// Row of the MissionInfoConfig table.
/// </summary>
public sealed class MissionInfoConfig :  Bright.Config.BeanBase 
{
    public MissionInfoConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Id must be read before Name to match the buffer layout; swapping the reads would
        // misparse the row.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static MissionInfoConfig DeserializeMissionInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Task.MissionInfoConfig(_buf);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }

    public const int __ID__ = -771290547;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "}";
    }
}
}
