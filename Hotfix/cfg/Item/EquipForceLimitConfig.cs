/*
 * A row whose one field, Id, is read as an int. Resolve and TranslateText are empty because there
 * is nothing to link or translate. ToString gives text like "{ Id:12,}".
 */
namespace cfg.Item
{
/// <summary>
/// Row of the EquipForceLimitConfig table.
/// </summary>
public sealed class EquipForceLimitConfig :  Bright.Config.BeanBase 
{
    public EquipForceLimitConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static EquipForceLimitConfig DeserializeEquipForceLimitConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.EquipForceLimitConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Fixed id that the GetTypeId override hands back.
    /// </summary>
    public const int __ID__ = -995514116;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The tables map passed in goes unused.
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
