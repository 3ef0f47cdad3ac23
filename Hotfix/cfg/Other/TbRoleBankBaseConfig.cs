/*
 * Holds the single RoleBankBaseConfig record read from a byte buffer and forwards its two integer
 * values as properties; Resolve and TranslateText delegate to that record.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbRoleBankBaseConfig
{
    private readonly RoleBankBaseConfig _data;

    public TbRoleBankBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        
        {
            // Exactly one row is required; any other size throws SerializationException.
            if (_buf.ReadSize() != 1)
            {
                throw new Bright.Serialization.SerializationException($"table mode=one, but size != 1");
            }
            this._data = RoleBankBaseConfig.DeserializeRoleBankBaseConfig(_buf);
        }
    }

    public int ITEMPOOLMAX => _data.ITEMPOOLMAX;
    public int PETPOOLMAX => _data.PETPOOLMAX;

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
