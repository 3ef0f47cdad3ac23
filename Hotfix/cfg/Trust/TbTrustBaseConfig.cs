/*
 * Wraps a single-row table. The constructor reads one TrustBaseConfig, the properties pass its
 * values through, and Resolve and TranslateText forward to it.
 */
namespace cfg.Trust
{

using cfg;
using System;
using System.Collections.Generic;
using Bright.Serialization;

public class TbTrustBaseConfig
{
    private readonly TrustBaseConfig _data;

    public TbTrustBaseConfig(ByteBuf _buf)
    {
        // Any row count other than 1, including 0, throws before the row is read.
        if(_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = TrustBaseConfig.DeserializeTrustBaseConfig(_buf);
    }
    public int OpenLevel => _data.OpenLevel;
    public string OpenLevelTip => _data.OpenLevelTip;
    public int Taskcount => _data.Taskcount;
    public int ResetCount => _data.ResetCount;
    /// <summary>
    /// Returns the row's own list, so changes made through it change the row.
    /// </summary>
    public System.Collections.Generic.List<Award_s> ResetMJ => _data.ResetMJ;
    public bool ConverMB => _data.ConverMB;
    public System.Collections.Generic.List<Award_s> FastCost => _data.FastCost;
    public string Notice => _data.Notice;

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
