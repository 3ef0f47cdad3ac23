/*
 * Holds the earth-mouse lottery settings as a single-row table. The constructor checks that the
 * count is 1 and reads one EarthMouseLotteryConfig, and every property reads straight through to
 * that row. The rank fields come in four groups, each with an award list, a count and a title.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbEarthMouseLotteryConfig
{
    private readonly EarthMouseLotteryConfig _data;
    
    public TbEarthMouseLotteryConfig(ByteBuf _buf)
    {
        // Any count other than 1, including an empty table, throws SerializationException.
        if(_buf.ReadSize() != 1)
            throw new SerializationException("table mode=one, but size != 1");
        _data = EarthMouseLotteryConfig.DeserializeEarthMouseLotteryConfig(_buf);
    }

    public int SystemOpenDate => _data.SystemOpenDate;
    public int MinLevel => _data.MinLevel;
    /// <summary>
    /// BuyDate and Price return whatever the row holds; this wrapper adds no copying or checks.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> BuyDate => _data.BuyDate;
    public System.Collections.Generic.List<cfg.Award_s> Price => _data.Price;
    public int BuyLimit => _data.BuyLimit;
    public System.Collections.Generic.List<cfg.Award_s> Rank1Award => _data.Rank1Award;
    public int Rank1Num => _data.Rank1Num;
    public string Rank1Title => _data.Rank1Title;
    public System.Collections.Generic.List<cfg.Award_s> Rank2Award => _data.Rank2Award;
    public int Rank2Num => _data.Rank2Num;
    public string Rank2Title => _data.Rank2Title;
    public System.Collections.Generic.List<cfg.Award_s> Rank3Award => _data.Rank3Award;
    public int Rank3Num => _data.Rank3Num;
    public string Rank3Title => _data.Rank3Title;
    public System.Collections.Generic.List<cfg.Award_s> Rank4Award => _data.Rank4Award;
    public int Rank4Num => _data.Rank4Num;
    public string Rank4Title => _data.Rank4Title;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Resolve and TranslateText only forward to the single row.
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
    
}

}
