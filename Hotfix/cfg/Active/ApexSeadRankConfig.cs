/*
 * Decodes one rank band from a ByteBuf: Id, MinRank, MaxRank, MinScore, a Prize list of Award_s
 * beans, then Title and Msg. Once built, Resolve and TranslateText simply forward to each Prize
 * entry. The constructor always creates Prize, so neither method meets a null list.
 */
namespace cfg.Active
{
public sealed class ApexSeadRankConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1413426189;
    public override int GetTypeId() => __ID__;

    public ApexSeadRankConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        MinRank = _buf.ReadInt();
        MaxRank = _buf.ReadInt();
        // Prize follows MinScore as a size prefix capped at _buf.Size, then that many Award_s
        // beans. Each bean is decoded by Award_s.DeserializeAward_s and consumes its own bytes
        // before Title is read.
        MinScore = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e; _e = Award_s.DeserializeAward_s(_buf);Prize.Add(_e);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    public static ApexSeadRankConfig DeserializeApexSeadRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new ApexSeadRankConfig(_buf);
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
        // The ?. skips null elements; an empty Prize makes this a no-op.
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Hands the same translator to each non-null prize; strings on this record itself are left
        // untouched.
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }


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
