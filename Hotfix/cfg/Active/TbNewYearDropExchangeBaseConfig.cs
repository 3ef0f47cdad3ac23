/*
 * Holds a single-row config table: the constructor reads a row count and rejects any value other
 * than one. It then deserializes that one NewYearDropExchangeBaseConfig record. The properties
 * read straight through to the record, and Resolve and TranslateText forward to it.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbNewYearDropExchangeBaseConfig
{
    private readonly NewYearDropExchangeBaseConfig _data;

    public TbNewYearDropExchangeBaseConfig(ByteBuf _buf) 
    {
        // A count of zero, or of two or more, throws SerializationException before any record is
        // read. The table therefore either holds exactly one record or is never constructed.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = NewYearDropExchangeBaseConfig.DeserializeNewYearDropExchangeBaseConfig(_buf);
    }

    public int Level => _data.Level; 
    public int BattleDropPro => _data.BattleDropPro; 
    public int DayExchangeLimit => _data.DayExchangeLimit; 
    public int FreeExchangeCnt => _data.FreeExchangeCnt; 
    public List<Award_s> CostExchangeFree => _data.CostExchangeFree; 
    public List<Award_s> CostExchangeMagic => _data.CostExchangeMagic; 
    public List<Award_s> GetsExchange => _data.GetsExchange; 

    /// <summary>
    /// Forwarded unchanged, so any work against the other loaded tables happens inside the record
    /// itself.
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
