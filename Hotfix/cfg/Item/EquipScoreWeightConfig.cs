/*
 * A row holding an Id and then a Weight, read as ints in that order. The buffer is positional, so
 * the reads must follow the written order or each value lands in the wrong property.
 */
namespace cfg.Item
{
/// <summary>
/// Row of the EquipScoreWeightConfig table.
/// </summary>
public sealed class EquipScoreWeightConfig :  Bright.Config.BeanBase 
{
    public EquipScoreWeightConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Weight = _buf.ReadInt();
    }

    public static EquipScoreWeightConfig DeserializeEquipScoreWeightConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.EquipScoreWeightConfig(_buf);
    }

    public int Id { get; private set; }
    public int Weight { get; private set; }

    public const int __ID__ = -543478963;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty, since both fields are plain ints with nothing to link.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Id 4 with Weight 30 prints as "{ Id:4,Weight:30,}".
        return "{ "
        + "Id:" + Id + ","
        + "Weight:" + Weight + ","
        + "}";
    }
}
}
