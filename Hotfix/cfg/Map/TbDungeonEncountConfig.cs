/*
 * Loads DungeonEncountConfig rows by reading a count from the ByteBuf and deserializing that many
 * rows, in order, into a private list.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDungeonEncountConfig
{
    private readonly System.Collections.Generic.List<DungeonEncountConfig> _dataList;
    
    public TbDungeonEncountConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DungeonEncountConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DungeonEncountConfig _v;
            _v = DungeonEncountConfig.DeserializeDungeonEncountConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Passes the translator to each row in list order; the table itself changes nothing.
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
