/*
 * Reads one flat record of six ints and two strings from a ByteBuf, in the order Version,
 * DropLimit, DropItem, DrawItem, DefLikeId, DropRate, Title, Msg. It holds no nested beans or
 * collections, so Resolve and TranslateText have empty bodies.
 */
namespace cfg.Active {
public sealed class FiveCharConfig :  Bright.Config.BeanBase
{
    public FiveCharConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // All six ints are read before the two strings. Moving a string read ahead of an int would
        // misalign every later field.
        Version = _buf.ReadInt();
        DropLimit = _buf.ReadInt();
        DropItem = _buf.ReadInt();
        DrawItem = _buf.ReadInt();
        DefLikeId = _buf.ReadInt();
        DropRate = _buf.ReadInt();
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static FiveCharConfig DeserializeFiveCharConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FiveCharConfig(_buf);
    }

    ///  活动版本 
    public int Version { get; private set; }
    ///  掉落次数 
    public int DropLimit { get; private set; }
    ///  掉落需要道具 
    public int DropItem { get; private set; }
    ///  抽奖消耗道具 
    public int DrawItem { get; private set; }
    ///  默认目标宠物Id 
    public int DefLikeId { get; private set; }
    /// <summary>
    /// DropRate is read between DefLikeId and Title, and the code here places no limit on its
    /// range.
    /// </summary>
    public int DropRate { get; private set; }
    ///  邮件标题 
    public string Title { get; private set; }
    ///  邮件正文 
    public string Msg { get; private set; }
    public const int __ID__ = 1488866930;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Lists the fields in constructor order as Name:value pairs, each followed by a comma.
        return "{ "
        + "Version:" + Version + ","
        + "DropLimit:" + DropLimit + ","
        + "DropItem:" + DropItem + ","
        + "DrawItem:" + DrawItem + ","
        + "DefLikeId:" + DefLikeId + ","
        + "DropRate:" + DropRate + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
