/*
 * Holds one FamilyTrainLevelConfig row. The constructor reads one int into Id, the static
 * Deserialize method wraps it, and TranslateText leaves the row unchanged.
 */
namespace cfg.Family
{
/// <summary>
/// Row of the FamilyTrainLevelConfig table.
/// </summary>
public sealed class FamilyTrainLevelConfig :  Bright.Config.BeanBase 
{
    public FamilyTrainLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static FamilyTrainLevelConfig DeserializeFamilyTrainLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Family.FamilyTrainLevelConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1648688270;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Id 13 the text is "{ Id:13,}", trailing comma included.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
