/*
 * A row carrying only an int Id from the buffer. Resolve ignores the tables map and TranslateText
 * ignores the translator, since there is only that int. ToString prints e.g. "{ Id:11,}".
 */
namespace cfg.Item
{
/// <summary>
/// Row of the EquipForceCostConfig table.
/// </summary>
public sealed class EquipForceCostConfig :  Bright.Config.BeanBase 
{
    public EquipForceCostConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static EquipForceCostConfig DeserializeEquipForceCostConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.EquipForceCostConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Type id that GetTypeId returns.
    /// </summary>
    public const int __ID__ = 67629368;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Has nothing to resolve; _tables is not read.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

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
