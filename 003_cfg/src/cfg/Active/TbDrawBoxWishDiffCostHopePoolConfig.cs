namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishDiffCostHopePoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostHopePoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<DrawBoxWishDiffCostHopePoolConfig> _dataList;
    
    public TbDrawBoxWishDiffCostHopePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, DrawBoxWishDiffCostHopePoolConfig>();
        _dataList = new System.Collections.Generic.List<DrawBoxWishDiffCostHopePoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishDiffCostHopePoolConfig _v;
            _v = DrawBoxWishDiffCostHopePoolConfig.DeserializeDrawBoxWishDiffCostHopePoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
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
