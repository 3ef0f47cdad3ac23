/*
 * Wraps the one row of the LayerBoxBaseConfig table read from a Bright ByteBuf and exposes its
 * cost lists, LastDay and Message as read-only properties. Resolve and TranslateText are forwarded
 * to that row.
 */
namespace cfg.Active
{ 

public class TbLayerBoxBaseConfig
{
    private readonly LayerBoxBaseConfig _data;

    public TbLayerBoxBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Fails with SerializationException unless the buffer's size prefix is exactly 1.
        if(_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = LayerBoxBaseConfig.DeserializeLayerBoxBaseConfig(_buf);
    }

    /// <summary>
    /// GetMoneyBtn抽取单个盲盒的消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> SingleCost => _data.SingleCost;
    /// <summary>
    /// GetMoneyBtn抽取十个盲盒的消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> TenCost => _data.TenCost;
    public int LastDay => _data.LastDay;
    public string Message => _data.Message;
    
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
