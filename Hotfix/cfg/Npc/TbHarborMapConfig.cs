/*
 * Loads HarborMapConfig rows from a ByteBuf, count first, into a list kept in read order, with no
 * lookup by Id.
 */
namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbHarborMapConfig
{
    private readonly System.Collections.Generic.List<HarborMapConfig> _dataList;
    
    public TbHarborMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<HarborMapConfig>();
        
        // A count of zero leaves the list empty; otherwise n counts down to one.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HarborMapConfig _v;
            _v = HarborMapConfig.DeserializeHarborMapConfig(_buf);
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
