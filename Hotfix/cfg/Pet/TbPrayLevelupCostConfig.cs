/*
 * Reads PrayLevelupCostConfig rows from a ByteBuf into a list, then indexes them by the pair
 * (Level, Count). Only the pair lookup and the list are exposed, and Resolve and TranslateText
 * visit each row.
 */
namespace cfg.Pet
{
/// <summary>
/// 祈祷升级配置
/// </summary>
public class TbPrayLevelupCostConfig
{
    private readonly System.Collections.Generic.List<PrayLevelupCostConfig> _dataList;
    private System.Collections.Generic.Dictionary<(int,int), PrayLevelupCostConfig> _dataMapUnion;
    
    public TbPrayLevelupCostConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PrayLevelupCostConfig>();
        
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PrayLevelupCostConfig _v;
            _v = PrayLevelupCostConfig.DeserializePrayLevelupCostConfig(_buf);
            _dataList.Add(_v);
        }
        _dataMapUnion = new System.Collections.Generic.Dictionary<(int , int), PrayLevelupCostConfig>();
        foreach (var _v in _dataList)
        {
            // The key order is (Level, Count), matching Get's parameters, and each pair must be
            // unique or Add throws during the load.
            _dataMapUnion.Add((_v.Level, _v.Count), _v);
        }
    }

    public System.Collections.Generic.List<PrayLevelupCostConfig> DataList => _dataList;

    /// <summary>
    /// Both values must match a row; for example, Get(3, 2) finds the row with Level 3 and Count 2
    /// and otherwise returns null.
    /// </summary>
    public PrayLevelupCostConfig Get(int level, int count) => _dataMapUnion.TryGetValue((level, count), out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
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
