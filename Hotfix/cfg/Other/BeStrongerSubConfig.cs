/*
 * Reads a sub-group row from a ByteBuf in this order: an id, the id of the row it belongs to, and
 * three strings. BelongTo stays a raw int because Resolve does nothing, and TranslateText leaves
 * the strings untouched.
 */
namespace cfg.Other
{
/// <summary>
/// 子Id（T**）
/// </summary>
public sealed class BeStrongerSubConfig : Bright.Config.BeanBase 
{
    public BeStrongerSubConfig(Bright.Serialization.ByteBuf _buf) 
    {
        SubId = _buf.ReadInt();
        // BelongTo is read before any string, so the three string reads that follow depend on
        // these two ints having consumed exactly their own bytes.
        BelongTo = _buf.ReadInt();
        SubName = _buf.ReadString();
        SubDescribe = _buf.ReadString();
        SubIcon = _buf.ReadString();
    }

    public static BeStrongerSubConfig DeserializeBeStrongerSubConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.BeStrongerSubConfig(_buf);
    }

    /// <summary>
    /// SubId
    /// </summary>
    public int SubId { get; private set; }
    /// <summary>
    /// 隶属于 主Id
    /// </summary>
    public int BelongTo { get; private set; }
    /// <summary>
    /// SubName
    /// </summary>
    public string SubName { get; private set; }
    /// <summary>
    /// 内容描述
    /// </summary>
    public string SubDescribe { get; private set; }
    /// <summary>
    /// ICON
    /// </summary>
    public string SubIcon { get; private set; }
    

    public const int __ID__ = -1311523235;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Prints each field in read order followed by a comma; a null string field prints as
        // nothing between its colon and comma.
        return "{ "
        + "SubId:" + SubId + ","
        + "BelongTo:" + BelongTo + ","
        + "SubName:" + SubName + ","
        + "SubDescribe:" + SubDescribe + ","
        + "SubIcon:" + SubIcon + ","
        + "}";
    }
}
}
