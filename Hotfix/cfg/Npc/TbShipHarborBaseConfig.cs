/*
 * Reads a count and then that many ShipHarborBaseConfig rows from a ByteBuf into a list kept in
 * read order.
 */
namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbShipHarborBaseConfig
{
    private readonly System.Collections.Generic.List<ShipHarborBaseConfig> _dataList;
    
    public TbShipHarborBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<ShipHarborBaseConfig>();
        
        // Each deserialize advances the shared buffer, so rows are read strictly one after
        // another.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ShipHarborBaseConfig _v;
            _v = ShipHarborBaseConfig.DeserializeShipHarborBaseConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Forwards the translator to each row, whose TranslateText is empty.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
