/*
 * A row holding an Id and a Score, read from the buffer in that order. Swapping the two reads
 * would put each value in the other's property, because the buffer has no field names.
 */
namespace cfg.Item
{
/// <summary>
/// Row of the EquipScoreLevelConfig table.
/// </summary>
public sealed class EquipScoreLevelConfig :  Bright.Config.BeanBase 
{
    public EquipScoreLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Score = _buf.ReadInt();
    }

    public static EquipScoreLevelConfig DeserializeEquipScoreLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.EquipScoreLevelConfig(_buf);
    }

    public int Id { get; private set; }
    public int Score { get; private set; }

    public const int __ID__ = -1832113604;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Nothing to resolve: both fields are plain ints.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // With Id 2 and Score 150 this gives "{ Id:2,Score:150,}".
        return "{ "
        + "Id:" + Id + ","
        + "Score:" + Score + ","
        + "}";
    }
}
}
