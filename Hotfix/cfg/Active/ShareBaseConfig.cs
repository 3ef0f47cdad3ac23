/*
 * Reads the sharing activity's base settings: an integer, a list of daily Award_s rewards, a
 * string-to-int map and a final integer, in that order. Resolve and TranslateText reach only the
 * award list, since the map holds plain values.
 */
namespace cfg.Active
{
public sealed class ShareBaseConfig :  Bright.Config.BeanBase 
{
    public ShareBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Both collections after this read clamp their count to the buffer's Size. The map is
        // created with capacity n1*3/2, so 4 entries reserve 6 slots. Dictionary.Add throws on a
        // repeated key, which aborts the whole row.
        OneShare = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DayGot = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);  DayGot.Add(_e0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);ShareRankEndDate = new System.Collections.Generic.Dictionary<string, int>(n1*3/2);for(var i1 = 0 ; i1 < n1 ; ++i1) { string _k1;  _k1 = _buf.ReadString(); int _v1;  _v1 = _buf.ReadInt(); ShareRankEndDate.Add(_k1, _v1); }}
        // Read last, after the map, so it depends on every earlier read consuming exactly its
        // bytes.
        ShareRankCalcLine = _buf.ReadInt();
    }

    public static ShareBaseConfig DeserializeShareBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.ShareBaseConfig(_buf);
    }

    /// <summary>
    /// 每次分享几次
    /// </summary>
    public int OneShare { get; private set; }
    /// <summary>
    /// 每天可分享次数奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> DayGot { get; private set; }
    /// <summary>
    /// 分享排行活动第n天排到等于gm扣除的时间为单位日期
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> ShareRankEndDate { get; private set; }
    /// <summary>
    /// 活动期间每天结算的排行榜数量
    /// </summary>
    public int ShareRankCalcLine { get; private set; }
    public const int __ID__ =  -410883126;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in DayGot) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in DayGot) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Prints the list and the map through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "OneShare:" + OneShare + ","
        + "DayGot:" + Bright.Common.StringUtil.CollectionToString(DayGot) + ","
        + "ShareRankEndDate:" + Bright.Common.StringUtil.CollectionToString(ShareRankEndDate) + ","
        + "ShareRankCalcLine:" + ShareRankCalcLine + ","
        + "}";
    }
}
}
