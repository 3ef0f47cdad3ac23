/*
 * Holds every RebirthConfig row in buffer order, read after a leading count; the table has no
 * lookup, only TranslateText over the list.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbRebirthConfig
{
    private readonly System.Collections.Generic.List<RebirthConfig> _dataList;
    
    public TbRebirthConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<RebirthConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RebirthConfig _v;
            // Leaves the buffer at the first byte of the next row.
            _v = RebirthConfig.DeserializeRebirthConfig(_buf);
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
