/*
 * Loads BattlePetPosOffsetConfig rows from a ByteBuf into a list, in buffer order, and into a
 * dictionary keyed by AnimId. GetOrDefault reads the dictionary, and TranslateText walks the list.
 */
namespace cfg.Battle
{
/// <summary>
/// Rows keyed by AnimId.
/// </summary>
public class TbBattlePetPosOffsetConfig
{
    private readonly System.Collections.Generic.Dictionary<int, BattlePetPosOffsetConfig> _dataMap;
    private readonly System.Collections.Generic.List<BattlePetPosOffsetConfig> _dataList;
    
    public TbBattlePetPosOffsetConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BattlePetPosOffsetConfig>();
        _dataList = new System.Collections.Generic.List<BattlePetPosOffsetConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BattlePetPosOffsetConfig _v;
            _v = BattlePetPosOffsetConfig.DeserializeBattlePetPosOffsetConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated AnimId, so duplicate keys in
            // the data abort loading the whole table.
            _dataMap.Add(_v.AnimId, _v);
        }
    }

    /// <summary>
    /// A missing AnimId gives null, so callers must check the result before using it.
    /// </summary>
    public BattlePetPosOffsetConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
