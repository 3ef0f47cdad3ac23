/*
 * Deserializes a row holding only an int Id, keeps it read-only, and gives it a fixed type id;
 * Resolve and TranslateText both leave the row unchanged.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the ShareRankConfig table.
/// </summary>
public sealed class ShareRankConfig :  Bright.Config.BeanBase 
{
    public ShareRankConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Consumes one int from the buffer, which is this row's whole content.
        Id = _buf.ReadInt();
    }

    public static ShareRankConfig DeserializeShareRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.ShareRankConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1266553856;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty, because the row holds only an int and has nothing to look up in the _tables map.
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
