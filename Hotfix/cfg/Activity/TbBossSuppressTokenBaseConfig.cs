/*
 * Wraps a single-row table: the constructor requires a stored count of exactly 1, reads one
 * BossSuppressTokenBaseConfig, and exposes its fields as read-through properties. Resolve and
 * TranslateText forward to that one row.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbBossSuppressTokenBaseConfig
{
    private readonly BossSuppressTokenBaseConfig _data;
    
    public TbBossSuppressTokenBaseConfig(ByteBuf _buf)
    {
        // A count of 0 or 2 throws SerializationException before any row is read.
        if(_buf.ReadSize() != 1)
            throw new SerializationException("table mode=one, but size != 1");
        _data = BossSuppressTokenBaseConfig.DeserializeBossSuppressTokenBaseConfig(_buf);
    }

    public int NpcId => _data.NpcId;
    public cfg.Award_s BuyPrice1 => _data.BuyPrice1;
    public cfg.Award_s BuyPrice2 => _data.BuyPrice2;
    public UnityEngine.Vector2 MapInfo => _data.MapInfo;
    public UnityEngine.Vector2 RefreshPos => _data.RefreshPos;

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
