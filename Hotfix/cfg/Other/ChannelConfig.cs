/*
 * Reads one row from a ByteBuf that maps an int id to a package name string, with nothing to
 * resolve or translate.
 */
namespace cfg.Other
{
/// <summary>
/// 渠道表;  ModuleBelong="@(&quot;Project&quot;,&quot;UserBag&quot;)"
/// </summary>
public sealed class ChannelConfig : Bright.Config.BeanBase 
{
    public ChannelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        PackageName = _buf.ReadString();
    }

    public static ChannelConfig DeserializeChannelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.ChannelConfig(_buf);
    }

    /// <summary>
    /// 使用渠道枚举
    /// </summary>
    public int Id { get; private set; }
    public string PackageName { get; private set; }
    

    public const int __ID__ = 1350366087;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Returns text such as { Id:1,PackageName:abc,}; the string is not quoted, and a null
        // PackageName prints as empty.
        return "{ "
        + "Id:" + Id + ","
        + "PackageName:" + PackageName + ","
        + "}";
    }
}
}
