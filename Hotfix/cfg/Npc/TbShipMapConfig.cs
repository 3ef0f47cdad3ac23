/*
 * Reads a count, then that many ShipMapConfig rows, from the buffer into a private list in stored
 * order. TranslateText later hands the translator to every row.
 */
namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbShipMapConfig
{
    private readonly System.Collections.Generic.List<ShipMapConfig> _dataList;
    
    public TbShipMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<ShipMapConfig>();
        
        // A count of zero or less leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ShipMapConfig _v;
            _v = ShipMapConfig.DeserializeShipMapConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
