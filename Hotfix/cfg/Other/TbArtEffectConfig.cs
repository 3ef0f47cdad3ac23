/*
 * Builds a table of ArtEffectConfig rows from a ByteBuf into a read-order list and a dictionary
 * keyed by Id. Lookups by Id go through the dictionary, and Resolve and TranslateText walk the
 * list to reach every row once.
 */
namespace cfg.Other
{
public class TbArtEffectConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ArtEffectConfig> _dataMap;
    private readonly System.Collections.Generic.List<ArtEffectConfig> _dataList;
    
    public TbArtEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ArtEffectConfig>();
        _dataList = new System.Collections.Generic.List<ArtEffectConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ArtEffectConfig _v;
            _v = ArtEffectConfig.DeserializeArtEffectConfig(_buf);
            _dataList.Add(_v);
            // A second row with the same Id makes Dictionary.Add throw ArgumentException, ending
            // construction.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ArtEffectConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ArtEffectConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups behave alike, returning the matching row, or null when the Id is missing.
    /// </summary>
    public ArtEffectConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ArtEffectConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ArtEffectConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }

}
}
