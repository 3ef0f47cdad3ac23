/*
 * Reads one item-type record from a binary buffer: an int, two strings, two bools and two more
 * ints, in that order. Each value is stored in a property that only the constructor sets. Resolve
 * and TranslateText are empty, and ToString lists all seven fields.
 */
namespace cfg.Item
{
public sealed class ItemTypeConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1413460278;
    public override int GetTypeId() => __ID__;

    public ItemTypeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Type is read first, then the two strings Name and HandName.
        Type = _buf.ReadInt();
        Name = _buf.ReadString();
        HandName = _buf.ReadString();
        // The two bools follow the strings directly. They are read with ReadBool, so swapping
        // either of them with an int read would misalign every later field.
        NotBrek = _buf.ReadBool();
        AllRepair = _buf.ReadBool();
        Wear = _buf.ReadInt();
        // Noiamge is the last value read for this record.
        Noiamge = _buf.ReadInt();
    }

    public static ItemTypeConfig DeserializeItemTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.ItemTypeConfig(_buf);
    }

    /// <summary>
    /// 种类ID
    /// [ref]:ItemTypeConfig.Type
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 种类名
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 装备时, 手部名
    /// [ref]:ItemWearConfig.Key
    /// 
    /// </summary>
    public string HandName { get; private set; }
    /// <summary>
    /// 破坏状态
    /// </summary>
    public bool NotBrek { get; private set; }
    /// <summary>
    /// 状态回复时所有种类状态回复
    /// </summary>
    public bool AllRepair { get; private set; }
    /// <summary>
    /// 战斗时,将该武器装备时的武器位置
    /// [ref]:ItemWearConfig.Id
    /// </summary>
    public int Wear { get; private set; }
    /// <summary>
    /// Noiamge 台词音效
    /// </summary>
    public int Noiamge { get; private set; }

    /// <summary>
    /// HandName and Wear stay as the raw string and int that were read. This method resolves
    /// neither of them against another table.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Leaves Name and HandName untouched, because the translator is never called.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The bools print in .NET's default form, True or False.
        return "{ "
        + "Type:" + Type + ","
        + "Name:" + Name + ","
        + "HandName:" + HandName + ","
        + "NotBrek:" + NotBrek + ","
        + "AllRepair:" + AllRepair + ","
        + "Wear:" + Wear + ","
        + "Noiamge:" + Noiamge + ","
        + "}";
    }
}
}
