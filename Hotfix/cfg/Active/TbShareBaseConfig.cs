/*
 * Wraps the single ShareBaseConfig record. The constructor requires a row count of exactly one,
 * and the properties and the Resolve and TranslateText calls all pass through to that record.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbShareBaseConfig
{
    private readonly ShareBaseConfig _data;

    public TbShareBaseConfig(ByteBuf _buf) 
    {
        // Any other count throws, so _data is never null after construction.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = ShareBaseConfig.DeserializeShareBaseConfig(_buf);
    }

    public int OneShare => _data.OneShare; 
    public List<Award_s> DayGot => _data.DayGot; 
    public Dictionary<string, int> ShareRankEndDate => _data.ShareRankEndDate; 
    public int ShareRankCalcLine => _data.ShareRankCalcLine; 

    public void Resolve(Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }
    public void TranslateText(Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
