/*
 * Reads one row from a ByteBuf: an int id and a list of Award_s entries. It forwards Resolve and
 * TranslateText to every non-null award, so the nested data is linked and translated along with
 * the row.
 */
namespace cfg.Other
{
/// <summary>
/// 公共奖励;  ModuleBelong="@(&quot;CommonReward&quot;)"
/// </summary>
public sealed class CommonRewardConfig : Bright.Config.BeanBase 
{
    public CommonRewardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The id comes first. The award count read next is capped at the buffer's Size, and each
        // Award_s then deserializes itself from the same buffer in turn.
        Id = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Award = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Award.Add(_e);}}
    }

    public static CommonRewardConfig DeserializeCommonRewardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.CommonRewardConfig(_buf);
    }

    public int Id { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Award { get; private set; }
    

    public const int __ID__ = -1758376774;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Award) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Award) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Award:" + Bright.Common.StringUtil.CollectionToString(Award) + ","
        + "}";
    }
}
}
