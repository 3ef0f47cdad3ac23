namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbWorldMapInfoConfig
{
    private readonly System.Collections.Generic.Dictionary<int, WorldMapInfoConfig> _dataMap;
    private readonly System.Collections.Generic.List<WorldMapInfoConfig> _dataList;
    
    public TbWorldMapInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, WorldMapInfoConfig>();
        _dataList = new System.Collections.Generic.List<WorldMapInfoConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            WorldMapInfoConfig _v;
            _v = WorldMapInfoConfig.DeserializeWorldMapInfoConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.List<WorldMapInfoConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
