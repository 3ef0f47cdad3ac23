/*
 * Decodes one flat record of ints and strings, plus one int list, from a ByteBuf. Read order is
 * fixed and must match the serialized layout. No field is a bean, so Resolve and TranslateText
 * have empty bodies, and ToString prints the values with PoolNums passed through
 * CollectionToString.
 */
namespace cfg.Active
{
public sealed class BlindBoxBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -793914319;
    public override int GetTypeId() => __ID__;

    public BlindBoxBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        SingleCost = _buf.ReadInt();
        Message = _buf.ReadString();
        MessageTitle = _buf.ReadString();
        // PoolNums follows TotalNums as a size-prefixed int list, with the count capped at
        // _buf.Size. Nothing here ties its length or contents to TotalNums.
        TotalNums = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);PoolNums = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); PoolNums.Add(_e);}}
        // DiscountNums, DiscountCost, MaxDraw, ResetCost and MaxBag are stored exactly as read; no
        // sign or range check is applied.
        DiscountNums = _buf.ReadInt();
        DiscountCost = _buf.ReadInt();
        MaxDraw = _buf.ReadInt();
        ResetCost = _buf.ReadInt();
        MaxBag = _buf.ReadInt();
    }

    public static BlindBoxBaseConfig DeserializeBlindBoxBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new BlindBoxBaseConfig(_buf);
    }

    public int SingleCost { get; private set; }
    public string Message { get; private set; }
    public string MessageTitle { get; private set; }
    public int TotalNums { get; private set; }
    public System.Collections.Generic.List<int> PoolNums { get; private set; }
    public int DiscountNums { get; private set; }
    public int DiscountCost { get; private set; }
    public int MaxDraw { get; private set; }
    public int ResetCost { get; private set; }
    public int MaxBag { get; private set; }

    /// <summary>
    /// Empty because no field refers to another table; Message and MessageTitle are likewise never
    /// passed to a translator.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }


    /// <summary>
    /// Every entry, including the last, is followed by a comma, so the result ends ",}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "SingleCost:" + SingleCost + ","
        + "Message:" + Message + ","
        + "MessageTitle:" + MessageTitle + ","
        + "TotalNums:" + TotalNums + ","
        + "PoolNums:" + Bright.Common.StringUtil.CollectionToString(PoolNums) + ","
        + "DiscountNums:" + DiscountNums + ","
        + "DiscountCost:" + DiscountCost + ","
        + "MaxDraw:" + MaxDraw + ","
        + "ResetCost:" + ResetCost + ","
        + "MaxBag:" + MaxBag + ","
        + "}";
    }
}
}
