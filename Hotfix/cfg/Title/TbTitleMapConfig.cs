/*
 * Reads a count-prefixed run of TitleMapConfig rows from a ByteBuf and keeps each row twice: in a
 * list, in buffer order, and in a map by Id that DataMap hands out. TranslateText walks the list.
 */
namespace cfg.Title
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTitleMapConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TitleMapConfig> _dataMap;
    private readonly System.Collections.Generic.List<TitleMapConfig> _dataList;
    
    public TbTitleMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TitleMapConfig>();
        _dataList = new System.Collections.Generic.List<TitleMapConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TitleMapConfig _v;
            _v = TitleMapConfig.DeserializeTitleMapConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, so two rows that share an Id abort the whole
            // table load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TitleMapConfig> DataMap => _dataMap;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
