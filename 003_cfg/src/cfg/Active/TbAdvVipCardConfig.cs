namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbAdvVipCardConfig
{
    private readonly AdvVipCardConfig _data;

    public TbAdvVipCardConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = AdvVipCardConfig.DeserializeAdvVipCardConfig(_buf);
    }

    public int Speed => _data.Speed;
    public int RatePetExp => _data.RatePetExp;
    public int RateRoleExp => _data.RateRoleExp;
    public bool BattleSpeedup => _data.BattleSpeedup;
    public bool RemoteBank => _data.RemoteBank;
    public bool FastRepair => _data.FastRepair;
    public bool RemoteSellMoshi => _data.RemoteSellMoshi;
    public bool FastJudge => _data.FastJudge;
    public bool FastSellMoshi => _data.FastSellMoshi;
    public int AddDropMoshiLimit => _data.AddDropMoshiLimit;
    public string Message => _data.Message;
    public int OpenCost => _data.OpenCost;
    public string Notice => _data.Notice;
    public System.Collections.Generic.List<int> TreatPrice => _data.TreatPrice;
    public System.Collections.Generic.List<cfg.Award_s> DayGet => _data.DayGet;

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
