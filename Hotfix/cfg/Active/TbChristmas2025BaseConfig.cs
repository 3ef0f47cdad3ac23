/*
 * Wraps a one-row table: the constructor requires the stored row count to be exactly 1 and
 * deserializes that single Christmas2025BaseConfig. The properties then read its fields directly.
 */
namespace cfg.Active
{
public class TbChristmas2025BaseConfig
{
    private readonly Christmas2025BaseConfig _data;
    
    public TbChristmas2025BaseConfig(Bright.Serialization.ByteBuf _buf)
    {
    {
        var __n = _buf.ReadSize();
        // A count of 0 or 2 throws SerializationException before any row data is read.
        if (__n != 1)
        {
            throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        }
          _data = Christmas2025BaseConfig.DeserializeChristmas2025BaseConfig(_buf);
     }
    }

    public  int DropItemId => _data.DropItemId;
    public  int DropOdds => _data.DropOdds;
    public  int MaxDropPerDay => _data.MaxDropPerDay;
    public  System.Collections.Generic.List<Award_s> RewardPool => _data.RewardPool;
    public  System.Collections.Generic.List<int> RewardWeight => _data.RewardWeight;
    public  int NpcId => _data.NpcId;
    public  int MinWishLevel => _data.MinWishLevel;

    /// <summary>
    /// Both methods only pass their argument on to the single wrapped row.
    /// </summary>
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
