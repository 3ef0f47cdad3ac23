namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbFiveCharConfig
{
    private readonly FiveCharConfig _data;

    public TbFiveCharConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = FiveCharConfig.DeserializeFiveCharConfig(_buf);
    }

    public int Version => _data.Version;
    public int DropLimit => _data.DropLimit;
    public int DropItem => _data.DropItem;
    public int DrawItem => _data.DrawItem;
    public int DefLikeId => _data.DefLikeId;
    public int DropRate => _data.DropRate;
    public string Title => _data.Title;
    public string Msg => _data.Msg;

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
