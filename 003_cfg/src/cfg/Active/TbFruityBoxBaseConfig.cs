namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbFruityBoxBaseConfig
{
    private readonly FruityBoxBaseConfig _data;

    public TbFruityBoxBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = FruityBoxBaseConfig.DeserializeFruityBoxBaseConfig(_buf);
    }

    public int OpenLevel => _data.OpenLevel;
    public string OpenLevelTip => _data.OpenLevelTip;
    public string Description => _data.Description;
    public int CoinCost => _data.CoinCost;
    public int CoinCostId => _data.CoinCostId;
    public int CoinItem => _data.CoinItem;
    public string Lucky => _data.Lucky;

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
