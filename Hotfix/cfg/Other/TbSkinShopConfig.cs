/*
 * Loads SkinShopConfig rows from a ByteBuf, keeping them in buffer order in a list and indexing
 * them by Id in a dictionary. Resolve and TranslateText pass through to every row.
 */
namespace cfg.Other
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbSkinShopConfig
{
    private readonly System.Collections.Generic.Dictionary<int, SkinShopConfig> _dataMap;
    private readonly System.Collections.Generic.List<SkinShopConfig> _dataList;
    
    public TbSkinShopConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, SkinShopConfig>();
        _dataList = new System.Collections.Generic.List<SkinShopConfig>();
        
        // The loop counts down from the stored row count, so a count of 0 reads no rows.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkinShopConfig _v;
            _v = SkinShopConfig.DeserializeSkinShopConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, and the table constructor fails.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, SkinShopConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<SkinShopConfig> DataList => _dataList;

    /// <summary>
    /// The three lookups behave alike: a missing Id gives null, never an exception.
    /// </summary>
    public SkinShopConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SkinShopConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SkinShopConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;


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
