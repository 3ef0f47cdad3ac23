/*
 * A row with a single int Id read from the buffer. Resolve and TranslateText both have empty
 * bodies because the row holds only that int. ToString prints forms such as "{ Id:6,}".
 */
namespace cfg.Item
{
/// <summary>
/// Row of the EquipForceAttrPoolConfig table.
/// </summary>
public sealed class EquipForceAttrPoolConfig :  Bright.Config.BeanBase 
{
    public EquipForceAttrPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static EquipForceAttrPoolConfig DeserializeEquipForceAttrPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.EquipForceAttrPoolConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Value that GetTypeId returns for this row type.
    /// </summary>
    public const int __ID__ = 1770660430;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The _tables argument is not used here.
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
