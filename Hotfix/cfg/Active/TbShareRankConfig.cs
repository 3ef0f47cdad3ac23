/*
 * Loads the ShareRankConfig table. The rows are deserialized in buffer order into a list, and each
 * one is also indexed by Id in a dictionary. The lookup members read the dictionary, while Resolve
 * and TranslateText visit each row through the list.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbShareRankConfig
{
    private readonly Dictionary<int, ShareRankConfig> _dataMap;
    private readonly List<ShareRankConfig> _dataList;
    
    public TbShareRankConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, ShareRankConfig>();
        _dataList = new List<ShareRankConfig>();
        
        // Rows are consumed from the buffer back to back, so each Deserialize call must read
        // exactly one row's bytes.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ShareRankConfig _v;
            _v = ShareRankConfig.DeserializeShareRankConfig(_buf);
            _dataList.Add(_v);
            // Add rejects a second row with the same Id by throwing, which stops the whole table
            // from loading.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, ShareRankConfig> DataMap => _dataMap;
    public List<ShareRankConfig> DataList => _dataList;
    /// <summary>
    /// Returns null for an unknown Id; the Get method and the indexer below do the same.
    /// </summary>
    public ShareRankConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShareRankConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShareRankConfig this[int key] =>_dataMap.TryGetValue(key, out var v) ? v : null;
    
    
    /// <summary>
    /// Resolve runs once per row in list order.
    /// </summary>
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
