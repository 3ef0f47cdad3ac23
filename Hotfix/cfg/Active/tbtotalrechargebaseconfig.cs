/*
 * Wraps the single TotalRechargeBaseConfig record. The constructor throws unless the row count is
 * one, and Version and the Resolve and TranslateText calls pass through to that record.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbTotalRechargeBaseConfig
{
    private readonly TotalRechargeBaseConfig _data;

    public TbTotalRechargeBaseConfig(ByteBuf _buf) 
    {
        // A count of 0 or 2 throws before the record is read.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = TotalRechargeBaseConfig.DeserializeTotalRechargeBaseConfig(_buf);
    }

    public int Version => _data.Version; 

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
