/*
 * Holds a single AccountBankBaseConfig row read from a ByteBuf and exposes its six values as
 * pass-through properties. Resolve and TranslateText forward to that one row.
 */
namespace cfg.Other
{
public class TbAccountBankBaseConfig
{
    private readonly AccountBankBaseConfig _data;

    public TbAccountBankBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // The table must hold exactly one row. A size of 0 or 2 throws SerializationException
        // before any row is read.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = AccountBankBaseConfig.DeserializeAccountBankBaseConfig(_buf);
    }

    public int ITEMPOOLMAX => _data.ITEMPOOLMAX;
    public int PETPOOLMAX => _data.PETPOOLMAX;
    public int InitPoolItem => _data.InitPoolItem;
    public int InitPoolPet => _data.InitPoolPet;
    public int ItemPipMax => _data.ItemPipMax;
    public System.Collections.Generic.Dictionary<int, int> MoneyMax => _data.MoneyMax;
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
