/*
 * Wraps the single ZLAdventrueBaseConfig record. The constructor reads a count, throws unless it
 * is one, and deserializes the record. The properties and the Resolve and TranslateText calls all
 * pass through to that record.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbZLAdventrueBaseConfig
{
    private readonly ZLAdventrueBaseConfig _data;

    public TbZLAdventrueBaseConfig(ByteBuf _buf) 
    {
        // Guarantees exactly one record, so _data is set whenever construction succeeds.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = ZLAdventrueBaseConfig.DeserializeZLAdventrueBaseConfig(_buf);
    }

    public bool Enable => _data.Enable; 
    public Dictionary<string, int> FirstDate => _data.FirstDate; 
    public int RunDay => _data.RunDay; 
    public int DiyDay => _data.DiyDay; 
    public int RegInt => _data.RegInt; 
    public string RegTag => _data.RegTag; 
    public int OpenLevel => _data.OpenLevel; 
    public List<Award_s> BuyExpCost => _data.BuyExpCost; 
    public int BuyExpNums => _data.BuyExpNums; 

    /// <summary>
    /// Resolving and translating happen inside the record; this class adds nothing on top.
    /// </summary>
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
