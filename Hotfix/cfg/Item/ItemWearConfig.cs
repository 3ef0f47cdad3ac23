/*
 * Reads one equipment-slot record from a binary buffer: an Id int followed by two strings, Key and
 * Name. It holds no nested data, so Resolve and TranslateText do nothing, and ToString prints the
 * three fields.
 */
namespace cfg.Item
{
public sealed class ItemWearConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1933355185;
    public override int GetTypeId() => __ID__;

    public ItemWearConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The field order is Id, Key, Name. It must match the serialized layout.
        Id = _buf.ReadInt();
        Key = _buf.ReadString();
        Name = _buf.ReadString();
    }

    public static ItemWearConfig DeserializeItemWearConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.ItemWearConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 装备关键部
    /// </summary>
    public string Key { get; private set; }
    /// <summary>
    /// 部位名
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Has nothing to resolve, because the record holds only an int and two strings.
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
        + "Key:" + Key + ","
        + "Name:" + Name + ","
        + "}";
    }
}
}
