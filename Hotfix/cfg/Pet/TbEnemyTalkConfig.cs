/*
 * Builds a list of EnemyTalkConfig rows from a byte buffer and lets callers run a translator over
 * every row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbEnemyTalkConfig
{
    private readonly System.Collections.Generic.List<EnemyTalkConfig> _dataList;
    
    public TbEnemyTalkConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<EnemyTalkConfig>();
        
        // One row is read for each unit of the count taken from the buffer. Only the list is kept,
        // so there is no lookup by Id.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EnemyTalkConfig _v;
            _v = EnemyTalkConfig.DeserializeEnemyTalkConfig(_buf);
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
