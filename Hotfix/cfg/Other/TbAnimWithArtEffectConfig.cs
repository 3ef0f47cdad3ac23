/*
 * Builds a table of AnimWithArtEffectConfig rows keyed by the pair (AnimId, EffectId). Rows are
 * first read into a list, then a second pass indexes them in a dictionary by that tuple. Lookup is
 * only by both keys through Get, while Resolve and TranslateText run over the list.
 */
namespace cfg.Other
{
public class TbAnimWithArtEffectConfig
{
    private readonly System.Collections.Generic.List<AnimWithArtEffectConfig> _dataList;
    
    private System.Collections.Generic.Dictionary<(int, int), AnimWithArtEffectConfig> _dataMapUnion;
    
    public TbAnimWithArtEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<AnimWithArtEffectConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            AnimWithArtEffectConfig _v;
            _v = AnimWithArtEffectConfig.DeserializeAnimWithArtEffectConfig(_buf);
            _dataList.Add(_v);
        }
        _dataMapUnion = new System.Collections.Generic.Dictionary<(int, int), AnimWithArtEffectConfig>();
        // Indexing happens only after all rows are read. A repeated (AnimId, EffectId) pair makes
        // Add throw ArgumentException, though either value alone may repeat.
        foreach(var _v in _dataList)
        {
            _dataMapUnion.Add((_v.AnimId, _v.EffectId), _v);
        }
    }

    public System.Collections.Generic.List<AnimWithArtEffectConfig> DataList => _dataList;
    public AnimWithArtEffectConfig Get(int animId, int effectId) => _dataMapUnion.TryGetValue((animId, effectId), out var v) ? v : null;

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
