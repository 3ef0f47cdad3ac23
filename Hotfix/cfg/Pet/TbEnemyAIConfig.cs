/*
 * Loads EnemyAIConfig rows from a byte buffer into a list, in the order they are stored, and
 * forwards a text translator to every row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by ENEMYAIID.
/// </summary>
public class TbEnemyAIConfig
{
    private readonly System.Collections.Generic.List<EnemyAIConfig> _dataList;
    
    public TbEnemyAIConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<EnemyAIConfig>();
        
        // The count read first sets how many rows follow. A count of zero leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EnemyAIConfig _v;
            _v = EnemyAIConfig.DeserializeEnemyAIConfig(_buf);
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
