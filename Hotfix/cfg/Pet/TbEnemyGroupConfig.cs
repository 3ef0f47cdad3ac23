/*
 * Reads EnemyGroupConfig rows from a byte buffer into a list, keeping buffer order, and passes a
 * text translator to each row on request.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbEnemyGroupConfig
{
    private readonly System.Collections.Generic.List<EnemyGroupConfig> _dataList;
    
    public TbEnemyGroupConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<EnemyGroupConfig>();
        
        // The leading count drives the loop, so the rows must sit directly after it. A count of
        // zero gives an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EnemyGroupConfig _v;
            _v = EnemyGroupConfig.DeserializeEnemyGroupConfig(_buf);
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
