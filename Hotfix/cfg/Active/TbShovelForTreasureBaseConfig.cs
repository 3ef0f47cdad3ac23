/*
 * Wraps the single ShovelForTreasureBaseConfig record. The constructor reads the row count, throws
 * unless it is one, and then deserializes the record. The many int and string properties read
 * through to that record on each access, and Resolve and TranslateText forward to it.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbShovelForTreasureBaseConfig
{
    private readonly ShovelForTreasureBaseConfig _data;

    public TbShovelForTreasureBaseConfig(ByteBuf _buf) 
    {
        // Rejects a count of 0 or 2 alike, so callers can rely on the one record being present.
        if (_buf.ReadSize() != 1) throw new SerializationException("table mode=one, but size != 1");
        _data = ShovelForTreasureBaseConfig.DeserializeShovelForTreasureBaseConfig(_buf);
    }

    /// <summary>
    /// Every getter from here down is a plain pass-through with no conversion or range check.
    /// Values arrive exactly as stored in the record.
    /// </summary>
    public string Name => _data.Name; 
    public int Servernumber => _data.Servernumber; 
    public int ShoveId => _data.ShoveId; 
    public int ShoveDifSec => _data.ShoveDifSec; 
    public int EnterNpc => _data.EnterNpc; 
    public int StartWeek => _data.StartWeek; 
    public int StartHour => _data.StartHour; 
    public int StartMin => _data.StartMin; 
    public int CloseHour => _data.CloseHour; 
    public int CloseMin => _data.CloseMin; 
    public int BroadHour => _data.BroadHour; 
    public int BroadMin => _data.BroadMin; 
    public int BroadDif => _data.BroadDif; 
    public int BroadCnt => _data.BroadCnt; 
    public string BroadMsg => _data.BroadMsg; 
    public int BroadMap => _data.BroadMap; 
    public int Mapid => _data.Mapid; 
    public int Floor => _data.Floor; 
    public int X => _data.X; 
    public int Y => _data.Y; 
    public int Level => _data.Level; 

    /// <summary>
    /// There is no per-table logic; the record decides what resolving means.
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
