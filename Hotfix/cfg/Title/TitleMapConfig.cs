/*
 * One row of the title map. Its constructor reads nine fields from the ByteBuf in a fixed order
 * that must match the layout they were written in, ending with a count-prefixed byte list for
 * OutlineColor. TbTitleMapConfig builds these rows through DeserializeTitleMapConfig and indexes
 * them by Id, and ToString prints every field.
 */
namespace cfg.Title
{
/// <summary>
/// Row of the TitleMapConfig table.
/// </summary>
public sealed class TitleMapConfig :  Bright.Config.BeanBase 
{
    public TitleMapConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Reordering these reads shifts every later field, because the buffer carries no field
        // names.
        Id = _buf.ReadInt();
        IsDisplay = _buf.ReadBool();
        IsDisplayJoy = _buf.ReadInt();
        Name = _buf.ReadString();
        IsPicOrTxet = _buf.ReadBool();
        IconName = _buf.ReadString();
        Color = _buf.ReadString();
        TextName = _buf.ReadString();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);OutlineColor = new System.Collections.Generic.List<byte>(__n0);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { byte __v0;  __v0 = _buf.ReadByte();  OutlineColor.Add(__v0); }}
    }

    public static TitleMapConfig DeserializeTitleMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Title.TitleMapConfig(_buf);
    }

    public int Id { get; private set; }
    public bool IsDisplay { get; private set; }
    public int IsDisplayJoy { get; private set; }
    public string Name { get; private set; }
    public bool IsPicOrTxet { get; private set; }
    public string IconName { get; private set; }
    public string Color { get; private set; }
    public string TextName { get; private set; }
    /// <summary>
    /// Filled by reading a size, capped at _buf.Size, then that many single bytes; a stored count
    /// of 1000 with a Size of 200 gives a capacity of 200 and 200 ReadByte calls.
    /// </summary>
    public System.Collections.Generic.List<byte> OutlineColor { get; private set; }

    public const int __ID__ = 1177399582;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "IsDisplay:" + IsDisplay + ","
        + "IsDisplayJoy:" + IsDisplayJoy + ","
        + "Name:" + Name + ","
        + "IsPicOrTxet:" + IsPicOrTxet + ","
        + "IconName:" + IconName + ","
        + "Color:" + Color + ","
        + "TextName:" + TextName + ","
        + "OutlineColor:" + Bright.Common.StringUtil.CollectionToString(OutlineColor) + ","
        + "}";
    }
}
}
