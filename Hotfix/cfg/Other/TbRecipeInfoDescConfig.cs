/*
 * Reads RecipeInfoDescConfig records from a byte buffer into a list only, so there is no keyed
 * lookup and records are reached by position or iteration. Resolve and TranslateText forward to
 * each record in read order.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbRecipeInfoDescConfig
{
    private readonly List<RecipeInfoDescConfig> _dataList;
    
    public TbRecipeInfoDescConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new List<RecipeInfoDescConfig>();
        
        // The leading size sets how many records are read; 0 gives an empty list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RecipeInfoDescConfig _v;
            _v = RecipeInfoDescConfig.DeserializeRecipeInfoDescConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public List<RecipeInfoDescConfig> DataList => _dataList;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}
} 
