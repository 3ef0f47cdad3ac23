namespace cfg.Battle
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbBaseBetaTestBossBattle
{
    private readonly BaseBetaTestBossBattle _data;

    public TbBaseBetaTestBossBattle(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = BaseBetaTestBossBattle.DeserializeBaseBetaTestBossBattle(_buf);
    }

    public bool Active => _data.Active;
    public int Gmsv => _data.Gmsv;
    public string StartTime => _data.StartTime;
    public string StartHour => _data.StartHour;
    public string EndTime => _data.EndTime;
    public string EndHour => _data.EndHour;
    public int RefreshInterval => _data.RefreshInterval;
    public string BeforeEveryHour => _data.BeforeEveryHour;
    public string BeforeEvery20mins => _data.BeforeEvery20mins;
    public int BeforeStartSecs => _data.BeforeStartSecs;
    public string BeforeStartMsg => _data.BeforeStartMsg;
    public string StartMsg => _data.StartMsg;
    public string EndMsg => _data.EndMsg;
    public string EveryBossGroupKilled => _data.EveryBossGroupKilled;
    public int EveryBossGroupInerval => _data.EveryBossGroupInerval;
    public string EveryBossGroupMsg => _data.EveryBossGroupMsg;
    public string EveryBossGroupAllKilled => _data.EveryBossGroupAllKilled;
    public string AllBossGroupAllKilled => _data.AllBossGroupAllKilled;
    public string AllBossGroupNotAllKilled => _data.AllBossGroupNotAllKilled;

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
