/*
 * Single-row table for hero trial settings: the constructor demands a count of exactly 1, reads
 * one HeroTrialsBaseConfig, and BuyPrice, OpenLevel and OpenSystem read straight from it.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbHeroTrialsBaseConfig
{
    private readonly HeroTrialsBaseConfig _data;
    
    public TbHeroTrialsBaseConfig(ByteBuf _buf)
    {
        // Throws SerializationException when the count is not 1.
        if(_buf.ReadSize() != 1)
            throw new SerializationException("table mode=one, but size != 1");
        _data = HeroTrialsBaseConfig.DeserializeHeroTrialsBaseConfig(_buf);
    }

    public cfg.Award_s BuyPrice => _data.BuyPrice;
    public int OpenLevel => _data.OpenLevel;
    public int OpenSystem => _data.OpenSystem;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
    
}

}
