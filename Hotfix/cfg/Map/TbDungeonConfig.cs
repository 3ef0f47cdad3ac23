/*
 * Loads the DungeonConfig rows: the constructor reads a count from the ByteBuf, then deserializes
 * that many rows into a list kept in buffer order.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDungeonConfig
{
    private readonly System.Collections.Generic.List<DungeonConfig> _dataList;
    
    public TbDungeonConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DungeonConfig>();
        
        // A count of zero leaves the list empty; no lookup by Id is built.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DungeonConfig _v;
            _v = DungeonConfig.DeserializeDungeonConfig(_buf);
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
