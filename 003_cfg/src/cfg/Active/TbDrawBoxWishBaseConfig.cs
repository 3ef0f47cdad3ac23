namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbDrawBoxWishBaseConfig
{
    private readonly DrawBoxWishBaseConfig _data;

    public TbDrawBoxWishBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = DrawBoxWishBaseConfig.DeserializeDrawBoxWishBaseConfig(_buf);
    }

    public int Version => _data.Version;
    public int OneCost => _data.OneCost;
    public int GoldDayCount => _data.GoldDayCount;
    public int OneGold => _data.OneGold;
    public int DefLikeId => _data.DefLikeId;
    public int ExpItem => _data.ExpItem;
    public int PetMaxGetKey => _data.PetMaxGetKey;
    public string Title => _data.Title;
    public string Msg => _data.Msg;
    public string ExchangePetDetial => _data.ExchangePetDetial;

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
