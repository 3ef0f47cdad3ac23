/*
 * Loads SkinFrameConfig rows from a ByteBuf into a list and into a dictionary keyed by Index
 * rather than Id, then forwards Resolve and TranslateText to each row. DataList keeps the rows in
 * buffer order.
 */
namespace cfg.Other
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbSkinFrameConfig
{
    private readonly System.Collections.Generic.Dictionary<int, SkinFrameConfig> _dataMap;
    private readonly System.Collections.Generic.List<SkinFrameConfig> _dataList;
    
    public TbSkinFrameConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, SkinFrameConfig>();
        _dataList = new System.Collections.Generic.List<SkinFrameConfig>();
        
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkinFrameConfig _v;
            _v = SkinFrameConfig.DeserializeSkinFrameConfig(_buf);
            _dataList.Add(_v);
            // Add throws on a second row with the same Index, so Index must be unique across the
            // table.
            _dataMap.Add(_v.Index, _v);
        }
    }

    /// <summary>
    /// Both properties hand out the live collections, so changes made through them affect later
    /// lookups.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, SkinFrameConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<SkinFrameConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer all return null for a missing key instead of throwing.
    /// </summary>
    public SkinFrameConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SkinFrameConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SkinFrameConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;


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
