/*
 * Loads EnemyCommBaseConfig rows from the buffer into both a list, in stored order, and a
 * dictionary keyed by Id. It then exposes both collections and offers a lookup that returns null
 * on a miss.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCommEnemyBaseConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EnemyCommBaseConfig> _dataMap;
    private readonly System.Collections.Generic.List<EnemyCommBaseConfig> _dataList;
    
    public TbCommEnemyBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EnemyCommBaseConfig>();
        _dataList = new System.Collections.Generic.List<EnemyCommBaseConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EnemyCommBaseConfig _v;
            _v = EnemyCommBaseConfig.DeserializeEnemyCommBaseConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, so two rows with the same Id abort loading.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Both properties return the live collections rather than copies, so changes a caller makes
    /// alter the table itself.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, EnemyCommBaseConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EnemyCommBaseConfig> DataList => _dataList;

    /// <summary>
    /// Example: with rows for Id 1 and 2, GetOrDefault(3) returns null instead of throwing.
    /// </summary>
    public EnemyCommBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
