/*
 * Reads PrayLevelConfig rows from a ByteBuf into a list, then builds a dictionary keyed by the
 * pair (AttrId, Level) so a row is found by both values at once. Resolve and TranslateText call
 * through to each row.
 */
namespace cfg.Pet
{
/// <summary>
/// 祈祷等级配置
/// </summary>
public class TbPrayLevelConfig
{
    private readonly System.Collections.Generic.List<PrayLevelConfig> _dataList;
    private System.Collections.Generic.Dictionary<(int,int), PrayLevelConfig> _dataMapUnion;
    
    public TbPrayLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PrayLevelConfig>();
        
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PrayLevelConfig _v;
            _v = PrayLevelConfig.DeserializePrayLevelConfig(_buf);
            _dataList.Add(_v);
        }
        // The map is filled in a second pass after all rows are read; a repeated (AttrId, Level)
        // pair makes Add throw.
        _dataMapUnion = new System.Collections.Generic.Dictionary<(int , int), PrayLevelConfig>();
        foreach (var _v in _dataList)
        {
            _dataMapUnion.Add((_v.AttrId, _v.Level), _v);
        }
    }

    public System.Collections.Generic.List<PrayLevelConfig> DataList => _dataList;

    /// <summary>
    /// Returns null when no row has that exact pair; for example, Get(2, 5) needs a row with AttrId
    /// 2 and Level 5.
    /// </summary>
    public PrayLevelConfig Get(int attrId, int Level) => _dataMapUnion.TryGetValue((attrId , Level), out var v) ? v : null;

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
