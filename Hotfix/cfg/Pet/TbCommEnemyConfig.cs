/*
 * Reads a count, then that many CommEnemyConfig rows, each a single int Id, into a private list in
 * buffer order. TranslateText forwards to each row, which does nothing.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCommEnemyConfig
{
    private readonly System.Collections.Generic.List<CommEnemyConfig> _dataList;
    
    public TbCommEnemyConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<CommEnemyConfig>();
        
        // The count is read once, and no rows are read if it is zero.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CommEnemyConfig _v;
            _v = CommEnemyConfig.DeserializeCommEnemyConfig(_buf);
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
