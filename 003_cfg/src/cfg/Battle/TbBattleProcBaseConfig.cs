namespace cfg.Battle
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbBattleProcBaseConfig
{
    private readonly BattleProcBaseConfig _data;

    public TbBattleProcBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = BattleProcBaseConfig.DeserializeBattleProcBaseConfig(_buf);
    }

    public int PvpAreanId => _data.PvpAreanId;
    public int PorterId => _data.PorterId;
    public int HotelId => _data.HotelId;
    public int GoblinId => _data.GoblinId;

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
