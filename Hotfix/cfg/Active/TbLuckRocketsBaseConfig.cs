/*
 * Wraps the single row of LuckRocketsBaseConfig read from a Bright ByteBuf and exposes its
 * version, run days, cost list, price, item id and text fields as read-only properties. Resolve
 * and TranslateText delegate to that row.
 */
namespace cfg.Active
{ 

public class TbLuckRocketsBaseConfig
{
    private readonly LuckRocketsBaseConfig _data;

    public TbLuckRocketsBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Any size prefix other than 1 throws SerializationException, so an empty or multi-row
        // table is rejected.
        if(_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = LuckRocketsBaseConfig.DeserializeLuckRocketsBaseConfig(_buf);
    }

    /// <summary>
    /// 活动版本号
    /// </summary>
    public int Version => _data.Version;
    public int RunDay => _data.RunDay;
    /// <summary>
    /// 消耗
    /// </summary>
    public System.Collections.Generic.List<int> OnceCost => _data.OnceCost;
    /// <summary>
    /// 单个价格
    /// </summary>
    public int OnePrice => _data.OnePrice;
    /// <summary>
    /// 奖励物品
    /// </summary>
    public int ItemId => _data.ItemId;
    public string DrawTitle => _data.DrawTitle;
    public string DrawMsg => _data.DrawMsg;
    public string DetialMsg => _data.DetialMsg;
    
    /// <summary>
    /// Forwards the table registry unchanged to the row.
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
