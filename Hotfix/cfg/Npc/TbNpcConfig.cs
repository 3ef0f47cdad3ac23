/*
 * Reads a count and then that many NpcConfig rows from a ByteBuf into a list exposed as DataList;
 * finding a row by Id means scanning it.
 */
namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbNpcConfig
{
    private readonly System.Collections.Generic.List<NpcConfig> _dataList;
    
    public TbNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<NpcConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            NpcConfig _v;
            _v = NpcConfig.DeserializeNpcConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Callers get the table's own list, so changes to it persist.
    /// </summary>
    public System.Collections.Generic.List<NpcConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
