/*
 * Reads one resource record from a binary buffer: three ints, a display-name string, then a list
 * of ints prefixed with its length. The list length is capped at the buffer's Size. For example, a
 * declared count of 10 with a Size of 6 creates and reads 6 entries. Resolve and TranslateText do
 * nothing, and ToString prints the list through the library's collection formatter.
 */
namespace cfg.Item
{
public sealed class ItemResourceConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 728894878;
    public override int GetTypeId() => __ID__;

    public ItemResourceConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        SourceId = _buf.ReadInt();
        TypeId = _buf.ReadInt();
        // ShowName must be read before the WarpPoint list. The list's length prefix comes directly
        // after this string in the data.
        ShowName = _buf.ReadString();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);WarpPoint = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); WarpPoint.Add(_e);}}
    }

    /// <summary>
    /// Returns a new record read from the buffer's current position. It leaves the buffer just past
    /// the WarpPoint entries.
    /// </summary>
    public static ItemResourceConfig DeserializeItemResourceConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.ItemResourceConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 资源表链ID
    /// </summary>
    public int SourceId { get; private set; }
    /// <summary>
    /// 道具种类
    /// [ref]:ItemResourceTypeId.Id
    /// </summary>
    public int TypeId { get; private set; }
    /// <summary>
    /// 道具名
    /// </summary>
    public string ShowName { get; private set; }
    /// <summary>
    /// 引导点
    /// </summary>
    public System.Collections.Generic.List<int> WarpPoint { get; private set; }

    /// <summary>
    /// Has nothing to link. TypeId stays a plain int, and no reference object is looked up here.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The WarpPoint list is formatted by CollectionToString, while the other fields are
        // concatenated directly.
        return "{ "
        + "Id:" + Id + ","
        + "SourceId:" + SourceId + ","
        + "TypeId:" + TypeId + ","
        + "ShowName:" + ShowName + ","
        + "WarpPoint:" + Bright.Common.StringUtil.CollectionToString(WarpPoint) + ","
        + "}";
    }
}
}
