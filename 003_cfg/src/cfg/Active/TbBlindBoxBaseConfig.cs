namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbBlindBoxBaseConfig
{
    private readonly BlindBoxBaseConfig _data;

    public TbBlindBoxBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = BlindBoxBaseConfig.DeserializeBlindBoxBaseConfig(_buf);
    }

    public int SingleCost => _data.SingleCost;
    public string Message => _data.Message;
    public string MessageTitle => _data.MessageTitle;
    public int TotalNums => _data.TotalNums;
    public System.Collections.Generic.List<int> PoolNums => _data.PoolNums;
    public int DiscountNums => _data.DiscountNums;
    public int DiscountCost => _data.DiscountCost;
    public int MaxDraw => _data.MaxDraw;
    public int ResetCost => _data.ResetCost;
    public int MaxBag => _data.MaxBag;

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
