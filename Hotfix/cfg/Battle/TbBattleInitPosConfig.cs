/*
 * Loads BattleInitPosConfig rows from a ByteBuf and keeps them twice: in buffer order in a list,
 * and by ID in a dictionary. Lookups go through GetOrDefault, while translation walks the list.
 */
namespace cfg.Battle
{
/// <summary>
/// Rows keyed by ID.
/// </summary>
public class TbBattleInitPosConfig
{
    private readonly System.Collections.Generic.Dictionary<int, BattleInitPosConfig> _dataMap;
    private readonly System.Collections.Generic.List<BattleInitPosConfig> _dataList;
    
    public TbBattleInitPosConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BattleInitPosConfig>();
        _dataList = new System.Collections.Generic.List<BattleInitPosConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BattleInitPosConfig _v;
            _v = BattleInitPosConfig.DeserializeBattleInitPosConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated ID, so two rows sharing an ID
            // abort construction of the table.
            _dataMap.Add(_v.ID, _v);
        }
    }

    /// <summary>
    /// Returns null instead of throwing when no row has the key.
    /// </summary>
    public BattleInitPosConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
