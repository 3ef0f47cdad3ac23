/*
 * Reads one guide row from a ByteBuf in this order: two ints, three strings and a final int.
 * BelongTo holds another row's id as a plain int and is not looked up in Resolve. Resolve and
 * TranslateText are both empty, so Name and Describe never pass through the translator.
 */
namespace cfg.Other
{
/// <summary>
/// 变强之路 使用 ID(*) 分页
/// </summary>
public sealed class BeStrongerConfig : Bright.Config.BeanBase 
{
    public BeStrongerConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        BelongTo = _buf.ReadInt();
        Name = _buf.ReadString();
        Describe = _buf.ReadString();
        Icon = _buf.ReadString();
        // Gototarget is the last read, so any change to the string reads above it shifts this
        // value.
        Gototarget = _buf.ReadInt();
    }

    public static BeStrongerConfig DeserializeBeStrongerConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.BeStrongerConfig(_buf);
    }

    /// <summary>
    /// 方法Id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 指向 子Id
    /// </summary>
    public int BelongTo { get; private set; }
    /// <summary>
    /// 方法名
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Describe { get; private set; }
    /// <summary>
    /// 小图标
    /// </summary>
    public string Icon { get; private set; }
    /// <summary>
    /// 跳转目标(*)||OldId:=>UIID
    /// </summary>
    public int Gototarget { get; private set; }
    

    public const int __ID__ = 98137191;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Fields print in read order, each followed by a comma, for example {
        // Id:1,BelongTo:10,Name:x,...,Gototarget:3,}.
        return "{ "
        + "Id:" + Id + ","
        + "BelongTo:" + BelongTo + ","
        + "Name:" + Name + ","
        + "Describe:" + Describe + ","
        + "Icon:" + Icon + ","
        + "Gototarget:" + Gototarget + ","
        + "}";
    }
}
}
