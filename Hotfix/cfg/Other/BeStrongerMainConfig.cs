/*
 * Reads a top-level group row from a ByteBuf, an int id followed by a title string. It has no
 * references and no text hooks, so Resolve and TranslateText are empty.
 */
namespace cfg.Other
{
/// <summary>
/// 大Id（T*）
/// </summary>
public sealed class BeStrongerMainConfig : Bright.Config.BeanBase 
{
    public BeStrongerMainConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // MainId must be read before MainName; reversing the two reads would treat the string's
        // bytes as an int.
        MainId = _buf.ReadInt();
        MainName = _buf.ReadString();
    }

    public static BeStrongerMainConfig DeserializeBeStrongerMainConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.BeStrongerMainConfig(_buf);
    }

    /// <summary>
    /// 主Id , DefaultValue="@"
    /// </summary>
    public int MainId { get; private set; }
    /// <summary>
    /// 主标题
    /// </summary>
    public string MainName { get; private set; }
    

    public const int __ID__ = -1469883136;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "MainId:" + MainId + ","
        + "MainName:" + MainName + ","
        + "}";
    }
}
}
