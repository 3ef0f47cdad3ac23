/*
 * Holds the one RechargeBaseConfig record decoded from a byte buffer and exposes its values,
 * including two dictionaries and a list, through properties that forward to it; Resolve and
 * TranslateText delegate to the same record.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbRechargeBaseConfig
{
    private readonly RechargeBaseConfig _data;

    public TbRechargeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        
        {
            // The table must contain exactly one row; any other size throws
            // SerializationException.
            if (_buf.ReadSize() != 1)
            {
                throw new Bright.Serialization.SerializationException($"table mode=one, but size != 1");
            }
            this._data = RechargeBaseConfig.DeserializeRechargeBaseConfig(_buf);
        }
    }

    /// <summary>
    /// Each property reads the record on every access.
    /// </summary>
    public int MagicCoreClustom => _data.MagicCoreClustom;
    public Dictionary<string, string> MagicClustomPlats => _data.MagicClustomPlats;
    public Dictionary<string, int> MagicCoreMaxClustom => _data.MagicCoreMaxClustom;
    public int MagicCoreMultiple => _data.MagicCoreMultiple;
    public List<string> MagicPlatsOrder => _data.MagicPlatsOrder;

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
