/*
 * Wraps the one AreaBaseConfig row read from a ByteBuf and re-exposes its seven values as
 * properties. Resolve and TranslateText simply forward to that row.
 */
namespace cfg.Other
{
public class TbAreaBaseConfig
{
    private readonly AreaBaseConfig _data;

    public TbAreaBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A size other than one throws SerializationException, so _data is set whenever
        // construction succeeds.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = AreaBaseConfig.DeserializeAreaBaseConfig(_buf);
    }

    /// <summary>
    /// Each of these properties reads through _data on every access.
    /// </summary>
    public int OpenLevel => _data.OpenLevel;
    public string OpenLevelTip => _data.OpenLevelTip;
    public System.Collections.Generic.Dictionary<int, int> JobMax => _data.JobMax;
    public int WorkTimeMax => _data.WorkTimeMax;
    public System.Collections.Generic.Dictionary<int, double> TakeMoney => _data.TakeMoney;
    public System.Collections.Generic.List<int> Skills => _data.Skills;
    public int Hour1sec => _data.Hour1sec;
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
