/*
 * Reads TrustRandPetConfig rows into a list that keeps file order and into a dictionary keyed by
 * Id. Missing keys give null from every lookup, and Resolve and TranslateText forward to each row
 * in list order.
 */
namespace cfg.Trust
{

using cfg;
using System;
using System.Collections.Generic;
using Bright.Serialization;

public class TbTrustRandPetConfig
{
    private readonly Dictionary<int, TrustRandPetConfig> _dataMap;
    private readonly List<TrustRandPetConfig> _dataList;
    
    public TbTrustRandPetConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, TrustRandPetConfig>();
        _dataList = new List<TrustRandPetConfig>();
        
        // The size read first is the number of rows; a size of zero leaves both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TrustRandPetConfig _v;
            _v = TrustRandPetConfig.DeserializeTrustRandPetConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, and the duplicate row is already in
            // _dataList by then.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, TrustRandPetConfig> DataMap => _dataMap;
    public List<TrustRandPetConfig> DataList => _dataList;

    /// <summary>
    /// All three accessors return null for an unknown key rather than throwing.
    /// </summary>
    public TrustRandPetConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustRandPetConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustRandPetConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
