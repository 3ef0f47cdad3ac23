/*
 * Single-row table for the monster tower's base settings. The constructor checks that the count is
 * 1 and reads one MonsterTowerBaseConfig, and each property reads straight through to it. Resolve
 * and TranslateText forward to that row.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbMonsterTowerBaseConfig
{
    private readonly MonsterTowerBaseConfig _data;
    
    public TbMonsterTowerBaseConfig(ByteBuf _buf)
    {
        // A count of 0 or more than 1 throws SerializationException.
        if(_buf.ReadSize() != 1)
            throw new SerializationException("table mode=one, but size != 1");
        _data = MonsterTowerBaseConfig.DeserializeMonsterTowerBaseConfig(_buf);
    }

    public int NpcId => _data.NpcId;
    public string Desc => _data.Desc;
    public int DayTimes => _data.DayTimes;
    public int GoldCost => _data.GoldCost;
    public int CrystalCost => _data.CrystalCost;
    public int VipCardCost => _data.VipCardCost;
    public System.Collections.Generic.List<int> QuitPos => _data.QuitPos;
    public string PmdStr => _data.PmdStr;
    public string MailTitle => _data.MailTitle;
    public string MailContent => _data.MailContent;
    /// <summary>
    /// AttrCycle is returned as a plain int, and this wrapper does no lookup into the attribute
    /// cycle table with it.
    /// </summary>
    public int AttrCycle => _data.AttrCycle;
    public string EctypeName => _data.EctypeName;
    public System.Collections.Generic.List<string> DiffName => _data.DiffName;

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
