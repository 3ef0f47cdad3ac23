/*
 * Decodes one rank band with the same fields and read order as ApexSeadRankConfig: Id, MinRank,
 * MaxRank, MinScore, a Prize list of Award_s, Title and Msg. The two classes are separate types
 * with distinct type tags, so a layout change in one does not reach the other. Resolve and
 * TranslateText forward to each Prize bean.
 */
namespace cfg.Active
{
public sealed class ApexWeekRankConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 213764940;
    public override int GetTypeId() => __ID__;

    public ApexWeekRankConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        MinRank = _buf.ReadInt();
        MaxRank = _buf.ReadInt();
        // Prize is read after MinScore: a size prefix, capped by Math.Min at _buf.Size, then that
        // many Award_s beans in sequence.
        MinScore = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e; _e = Award_s.DeserializeAward_s(_buf);Prize.Add(_e);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static ApexWeekRankConfig DeserializeApexWeekRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new ApexWeekRankConfig(_buf);
    }

    public int Id { get; private set; }
    public int MinRank { get; private set; }
    public int MaxRank { get; private set; }
    public int MinScore { get; private set; }
    public System.Collections.Generic.List<Award_s> Prize { get; private set; }
    public string Title { get; private set; }
    public string Msg { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Null entries are skipped by ?.; Prize itself is always assigned by the constructor.
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }


    /// <summary>
    /// For Id 1, MinRank 1, MaxRank 3, MinScore 0, empty Prize and null strings, the output is "{
    /// Id:1,MinRank:1,MaxRank:3,MinScore:0,Prize:…,Title:,Msg:,}". The Prize text comes from
    /// CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "MinRank:" + MinRank + ","
        + "MaxRank:" + MaxRank + ","
        + "MinScore:" + MinScore + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
