/*
 * A row holding one int Id read by the constructor. It has nothing to link or translate, so
 * Resolve and TranslateText are empty. ToString writes text like "{ Id:8,}".
 */
namespace cfg.Item
{
/// <summary>
/// Row of the EquipForceAttrRandConfig table.
/// </summary>
public sealed class EquipForceAttrRandConfig :  Bright.Config.BeanBase 
{
    public EquipForceAttrRandConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static EquipForceAttrRandConfig DeserializeEquipForceAttrRandConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.EquipForceAttrRandConfig(_buf);
    }

    public int Id { get; private set; }

    /// <summary>
    /// Constant that GetTypeId returns.
    /// </summary>
    public const int __ID__ = 1526228760;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The tables map is accepted and ignored.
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
