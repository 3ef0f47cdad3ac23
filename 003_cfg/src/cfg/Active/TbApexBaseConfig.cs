namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbApexBaseConfig
{
    private readonly ApexBaseConfig _data;

    public TbApexBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = ApexBaseConfig.DeserializeApexBaseConfig(_buf);
    }

    public int OpenLevel => _data.OpenLevel;
    public string OpenLevelTip => _data.OpenLevelTip;
    public string Description => _data.Description;
    public string SigBeginTalk => _data.SigBeginTalk;
    public string SigEndTalk => _data.SigEndTalk;
    public string SigReadEndTalk => _data.SigReadEndTalk;
    public long BeginTime => _data.BeginTime;
    public int CoinId => _data.CoinId;
    public int SeaWeek => _data.SeaWeek;
    public System.Collections.Generic.List<int> SigWday => _data.SigWday;
    public int SigBHour => _data.SigBHour;
    public int SigBMin => _data.SigBMin;
    public int SigBSec => _data.SigBSec;
    public int SigEHour => _data.SigEHour;
    public int SigEMin => _data.SigEMin;
    public int SigESec => _data.SigESec;
    public int SigCost => _data.SigCost;
    public int SigLine => _data.SigLine;
    public int WarpMapid => _data.WarpMapid;
    public int WarpFloor => _data.WarpFloor;
    public int WarpX => _data.WarpX;
    public int WarpY => _data.WarpY;
    public int NameMinLen => _data.NameMinLen;
    public int NameMaxLen => _data.NameMaxLen;
    public int TeamCount => _data.TeamCount;
    public int PartCount => _data.PartCount;
    public int ReadSec => _data.ReadSec;
    public int BattleTimeout => _data.BattleTimeout;
    public int BtWinScore => _data.BtWinScore;
    public int BtLoseScore => _data.BtLoseScore;
    public int PkFirstScore => _data.PkFirstScore;
    public int PkSecondScore => _data.PkSecondScore;
    public string MatchEmptyTip => _data.MatchEmptyTip;
    public string PkWinTalk => _data.PkWinTalk;
    public string PkFirstTalk => _data.PkFirstTalk;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
