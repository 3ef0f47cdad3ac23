/*
 * Holds the one OfflineTradeConfig record read from a byte buffer and exposes its integer settings
 * through properties that forward to it; Resolve and TranslateText delegate to the same record.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbOfflineTradeConfig
{
    private readonly OfflineTradeConfig _data;

    public TbOfflineTradeConfig(Bright.Serialization.ByteBuf _buf)
    {
        
        {
            // Any leading size other than 1, such as 0 or 2, throws SerializationException before
            // a record is read.
            if (_buf.ReadSize() != 1)
            {
                throw new Bright.Serialization.SerializationException($"table mode=one, but size != 1");
            }
            this._data = OfflineTradeConfig.DeserializeOfflineTradeConfig(_buf);
        }
    }

    /// <summary>
    /// Each property reads the record on every access.
    /// </summary>
    public int FeeMoneyType => _data.FeeMoneyType;
    public int PriceFeeRatio => _data.PriceFeeRatio;
    public int PriceFeeLimit => _data.PriceFeeLimit;
    public int CrystalFeeRatio => _data.CrystalFeeRatio;
    public int LockSeconds => _data.LockSeconds;
    public int AutoFinishSeconds => _data.AutoFinishSeconds;
    public int MaxGrids => _data.MaxGrids;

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
