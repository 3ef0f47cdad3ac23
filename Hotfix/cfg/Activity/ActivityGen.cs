/*
 * Builds in-memory lookup tables from a Bright ByteBuf, together with the record type behind the
 * world boss table. Four table classes read a row count and deserialize that many rows, in order,
 * into a list. Three of them index their rows by Id, and one indexes them by a (Group, Sort) pair.
 * The one-record table instead requires exactly one record and forwards its properties to it.
 * Every table exposes Resolve and TranslateText, which pass the tables dictionary or the
 * translator to each row in load order; WorldBossBaseConfig does the same for its eight award
 * lists.
 */
using System;
using System.Collections.Generic;


namespace cfg.Activity
{
/// <summary>
/// Rows are kept twice: in read order in _dataList and by Id in _dataMap. The constructor fills
/// both together, and this class never changes them afterwards.
/// </summary>
public class TbMonsterTowerMonsterConfig
{
    private readonly Dictionary<int, MonsterTowerMonsterConfig> _dataMap;
    private readonly List<MonsterTowerMonsterConfig> _dataList;
    
    public TbMonsterTowerMonsterConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, MonsterTowerMonsterConfig>();
        _dataList = new List<MonsterTowerMonsterConfig>();
        
        // The count from ReadSize is not capped here, and n counts down, so a count of 0 gives an
        // empty table. Each row goes into the list before the map. Dictionary.Add throws
        // ArgumentException on a repeated Id, which aborts the whole table load.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MonsterTowerMonsterConfig _v;
            _v = MonsterTowerMonsterConfig.DeserializeMonsterTowerMonsterConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Both properties return the internal collections rather than copies, so any change a caller
    /// makes is seen by every later lookup.
    /// </summary>
    public Dictionary<int, MonsterTowerMonsterConfig> DataMap => _dataMap;
    public List<MonsterTowerMonsterConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same way: an unknown key returns null instead
    /// of throwing, so callers must check the result.
    /// </summary>
    public MonsterTowerMonsterConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerMonsterConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerMonsterConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Every row receives the same tables dictionary, in the order the rows were read.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
        
    }

    /// <summary>
    /// The translator is applied row by row in load order; what each row translates is decided by
    /// that row's own TranslateText.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Uses the same Id-keyed layout as the monster table: a list for order and a dictionary for
/// lookup, both filled during the read loop.
/// </summary>
public class TbMonsterTowerPetAttrConfig
{
    private readonly Dictionary<int, MonsterTowerPetAttrConfig> _dataMap;
    private readonly List<MonsterTowerPetAttrConfig> _dataList;
    
    public TbMonsterTowerPetAttrConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, MonsterTowerPetAttrConfig>();
        _dataList = new List<MonsterTowerPetAttrConfig>();
        
        // A zero count leaves both collections empty. A repeated Id makes Dictionary.Add throw and
        // stops the load.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MonsterTowerPetAttrConfig _v;
            _v = MonsterTowerPetAttrConfig.DeserializeMonsterTowerPetAttrConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, MonsterTowerPetAttrConfig> DataMap => _dataMap;
    public List<MonsterTowerPetAttrConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups return null for an Id that is not in the table.
    /// </summary>
    public MonsterTowerPetAttrConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerPetAttrConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerPetAttrConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
        
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Id-keyed table with the same shape: read order is kept in the list, and direct lookup goes
/// through the dictionary.
/// </summary>
public class TbSkyDropRedPackListConfig
{
    private readonly Dictionary<int, SkyDropRedPackListConfig> _dataMap;
    private readonly List<SkyDropRedPackListConfig> _dataList;
    
    public TbSkyDropRedPackListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, SkyDropRedPackListConfig>();
        _dataList = new List<SkyDropRedPackListConfig>();
        
        // Rows are appended in buffer order. A duplicate Id throws from Dictionary.Add, so the
        // table is never left with two rows under one key.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkyDropRedPackListConfig _v;
            _v = SkyDropRedPackListConfig.DeserializeSkyDropRedPackListConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, SkyDropRedPackListConfig> DataMap => _dataMap;
    public List<SkyDropRedPackListConfig> DataList => _dataList;

    /// <summary>
    /// Get, GetOrDefault and the indexer all return null on a miss; none of them throws.
    /// </summary>
    public SkyDropRedPackListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SkyDropRedPackListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SkyDropRedPackListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
        
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Keyed by the pair of Group and Sort instead of a single Id, so several rows can share a Group as
/// long as their Sort values differ.
/// </summary>
public class TbSkyDropRedPackPoolConfig
{
    private readonly List<SkyDropRedPackPoolConfig> _dataList;
    private Dictionary<(int, int), SkyDropRedPackPoolConfig> _dataMapUnion;
    
    public TbSkyDropRedPackPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new List<SkyDropRedPackPoolConfig>();
        
        // All rows are read into the list first. The composite index is built only after the
        // buffer loop has finished.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkyDropRedPackPoolConfig _v;
            _v = SkyDropRedPackPoolConfig.DeserializeSkyDropRedPackPoolConfig(_buf);
            _dataList.Add(_v);
        }
        
        // The key is the tuple (Group, Sort). Rows (1,1) and (1,2) can coexist, but a second (1,2)
        // row makes Add throw ArgumentException.
        _dataMapUnion = new Dictionary<(int, int), SkyDropRedPackPoolConfig>();
        foreach(var _v in _dataList)
        {
            _dataMapUnion.Add((_v.Group, _v.Sort), _v);
        }
        
    }

    /// <summary>
    /// Only the list is exposed. The keyed index can be reached only through Get.
    /// </summary>
    public List<SkyDropRedPackPoolConfig> DataList => _dataList;

    /// <summary>
    /// Both parts of the key are required; a missing pair returns null. Finding rows by Group alone
    /// means scanning DataList.
    /// </summary>
    public SkyDropRedPackPoolConfig Get(int group, int sort) => _dataMapUnion.TryGetValue((group, sort), out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
        
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

/// <summary>
/// Single-record table: it holds one WorldBossBaseConfig and exposes that record's values as its
/// own properties.
/// </summary>
public class TbWorldBossBaseConfig
{
    private readonly WorldBossBaseConfig _data;

    public TbWorldBossBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // The row count must be exactly 1. Both 0 and 2 throw SerializationException before any
        // record is read.
        int n = _buf.ReadSize();
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = WorldBossBaseConfig.DeserializeWorldBossBaseConfig(_buf);
    }

    /// <summary>
    /// Each property reads from the stored record on every access. The list properties hand out the
    /// record's own list instances.
    /// </summary>
    public string StartDate => _data.StartDate;
    public string EndDate => _data.EndDate;
    public string StartTime => _data.StartTime;
    public string EndTime => _data.EndTime;
    public int MinLevel => _data.MinLevel;
    public int DailyTimes => _data.DailyTimes;
    public System.Collections.Generic.List<Award_s> Rank1Award => _data.Rank1Award;
    public int Rank1Num => _data.Rank1Num;
    public string Rank1Title => _data.Rank1Title;
    public System.Collections.Generic.List<Award_s> Rank2Award => _data.Rank2Award;
    public int Rank2Num => _data.Rank2Num;
    public string Rank2Title => _data.Rank2Title;
    public System.Collections.Generic.List<Award_s> Rank3Award => _data.Rank3Award;
    public int Rank3Num => _data.Rank3Num;
    public string Rank3Title => _data.Rank3Title;
    public System.Collections.Generic.List<Award_s> Rank4Award => _data.Rank4Award;
    public int Rank4Num => _data.Rank4Num;
    public string Rank4Title => _data.Rank4Title;
    public System.Collections.Generic.List<Award_s> Rank5Award => _data.Rank5Award;
    public int Rank5Num => _data.Rank5Num;
    public string Rank5Title => _data.Rank5Title;
    public System.Collections.Generic.List<Award_s> Rank6Award => _data.Rank6Award;
    public int Rank6Num => _data.Rank6Num;
    public string Rank6Title => _data.Rank6Title;
    public System.Collections.Generic.List<Award_s> Rank7Award => _data.Rank7Award;
    public int Rank7Num => _data.Rank7Num;
    public string Rank7Title => _data.Rank7Title;
    public System.Collections.Generic.List<Award_s> Rank8Award => _data.Rank8Award;
    public int Rank8Num => _data.Rank8Num;
    public string Rank8Title => _data.Rank8Title;
    public System.Collections.Generic.List<int> BossId => _data.BossId;
    public int UIBossId => _data.UIBossId;

    /// <summary>
    /// Forwards to the single record, which resolves its eight award lists.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    /// <summary>
    /// Forwards the translator to the single record.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}

namespace cfg.Activity
{
/// <summary>
/// A record read field by field in a fixed order: four time-window strings, a level and a daily
/// count, eight rank blocks, then the BossId list and UIBossId.
/// </summary>
public sealed class WorldBossBaseConfig :  Bright.Config.BeanBase 
{
    public WorldBossBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Reads must follow the serialized layout exactly. Each rank block is an award list, then
        // an int, then a string, so dropping one read shifts every field after it.
        StartDate = _buf.ReadString();
        EndDate = _buf.ReadString();
        StartTime = _buf.ReadString();
        EndTime = _buf.ReadString();
        MinLevel = _buf.ReadInt();
        // Each award list that follows has its ReadSize count capped by _buf.Size before
        // allocating and looping. For example, a count of 500 with a Size of 120 reads 120
        // entries.
        DailyTimes = _buf.ReadInt();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank1Award = new System.Collections.Generic.List<Award_s>(__n0);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { cfg.Award_s __v0;  __v0 = Award_s.DeserializeAward_s(_buf);  Rank1Award.Add(__v0); }}
        Rank1Num = _buf.ReadInt();
        Rank1Title = _buf.ReadString();
        {int __n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank2Award = new System.Collections.Generic.List<Award_s>(__n1);for(var __i1 = 0 ; __i1 < __n1 ; __i1++) { cfg.Award_s __v1;  __v1 = Award_s.DeserializeAward_s(_buf);  Rank2Award.Add(__v1); }}
        Rank2Num = _buf.ReadInt();
        Rank2Title = _buf.ReadString();
        {int __n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank3Award = new System.Collections.Generic.List<Award_s>(__n2);for(var __i2 = 0 ; __i2 < __n2 ; __i2++) { cfg.Award_s __v2;  __v2 = Award_s.DeserializeAward_s(_buf);  Rank3Award.Add(__v2); }}
        Rank3Num = _buf.ReadInt();
        Rank3Title = _buf.ReadString();
        {int __n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank4Award = new System.Collections.Generic.List<Award_s>(__n3);for(var __i3 = 0 ; __i3 < __n3 ; __i3++) { cfg.Award_s __v3;  __v3 = Award_s.DeserializeAward_s(_buf);  Rank4Award.Add(__v3); }}
        Rank4Num = _buf.ReadInt();
        Rank4Title = _buf.ReadString();
        {int __n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank5Award = new System.Collections.Generic.List<Award_s>(__n4);for(var __i4 = 0 ; __i4 < __n4 ; __i4++) { cfg.Award_s __v4;  __v4 = Award_s.DeserializeAward_s(_buf);  Rank5Award.Add(__v4); }}
        Rank5Num = _buf.ReadInt();
        Rank5Title = _buf.ReadString();
        {int __n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank6Award = new System.Collections.Generic.List<Award_s>(__n5);for(var __i5 = 0 ; __i5 < __n5 ; __i5++) { cfg.Award_s __v5;  __v5 = Award_s.DeserializeAward_s(_buf);  Rank6Award.Add(__v5); }}
        Rank6Num = _buf.ReadInt();
        Rank6Title = _buf.ReadString();
        {int __n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank7Award = new System.Collections.Generic.List<Award_s>(__n6);for(var __i6 = 0 ; __i6 < __n6 ; __i6++) { cfg.Award_s __v6;  __v6 = Award_s.DeserializeAward_s(_buf);  Rank7Award.Add(__v6); }}
        Rank7Num = _buf.ReadInt();
        Rank7Title = _buf.ReadString();
        {int __n7 = System.Math.Min(_buf.ReadSize(), _buf.Size);Rank8Award = new System.Collections.Generic.List<Award_s>(__n7);for(var __i7 = 0 ; __i7 < __n7 ; __i7++) { cfg.Award_s __v7;  __v7 = Award_s.DeserializeAward_s(_buf);  Rank8Award.Add(__v7); }}
        Rank8Num = _buf.ReadInt();
        Rank8Title = _buf.ReadString();
        {int __n8 = System.Math.Min(_buf.ReadSize(), _buf.Size);BossId = new System.Collections.Generic.List<int>(__n8);for(var __i8 = 0 ; __i8 < __n8 ; __i8++) { int __v8;  __v8 = _buf.ReadInt();  BossId.Add(__v8); }}
        // UIBossId is a separate int read after the BossId list; it is not checked against that
        // list here.
        UIBossId = _buf.ReadInt();
    }

    /// <summary>
    /// Reading starts at the buffer's current position and advances the buffer past the whole
    /// record.
    /// </summary>
    public static WorldBossBaseConfig DeserializeWorldBossBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Activity.WorldBossBaseConfig(_buf);
    }

    public string StartDate { get; private set; }
    public string EndDate { get; private set; }
    public string StartTime { get; private set; }
    public string EndTime { get; private set; }
    /// <summary>
    /// 最低等级
    /// </summary>
    public int MinLevel { get; private set; }
    /// <summary>
    /// 每日次数
    /// </summary>
    public int DailyTimes { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank1Award { get; private set; }
    public int Rank1Num { get; private set; }
    public string Rank1Title { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank2Award { get; private set; }
    public int Rank2Num { get; private set; }
    public string Rank2Title { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank3Award { get; private set; }
    public int Rank3Num { get; private set; }
    public string Rank3Title { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank4Award { get; private set; }
    public int Rank4Num { get; private set; }
    public string Rank4Title { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank5Award { get; private set; }
    public int Rank5Num { get; private set; }
    public string Rank5Title { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank6Award { get; private set; }
    public int Rank6Num { get; private set; }
    public string Rank6Title { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank7Award { get; private set; }
    public int Rank7Num { get; private set; }
    public string Rank7Title { get; private set; }
    public System.Collections.Generic.List<cfg.Award_s> Rank8Award { get; private set; }
    public int Rank8Num { get; private set; }
    public string Rank8Title { get; private set; }
    public System.Collections.Generic.List<int> BossId { get; private set; }
    public int UIBossId { get; private set; }
   
    public const int __ID__ = -204456045;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Only the eight award lists hold nested beans, so BossId and the scalar fields are not
    /// resolved. Null award entries are skipped.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _e in Rank1Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank2Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank3Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank4Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank5Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank6Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank7Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank8Award) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Walks the same eight lists as Resolve, in rank order. The title and date strings are not
    /// passed to the translator here.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Rank1Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank2Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank3Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank4Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank5Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank6Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank7Award) { _e?.TranslateText(translator); }
        foreach(var _e in Rank8Award) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// A comma follows every field, including UIBossId. The award lists and BossId are formatted
    /// through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "StartDate:" + StartDate + ","
        + "EndDate:" + EndDate + ","
        + "StartTime:" + StartTime + ","
        + "EndTime:" + EndTime + ","
        + "MinLevel:" + MinLevel + ","
        + "DailyTimes:" + DailyTimes + ","
        + "Rank1Award:" + Bright.Common.StringUtil.CollectionToString(Rank1Award) + ","
        + "Rank1Num:" + Rank1Num + ","
        + "Rank1Title:" + Rank1Title + ","
        + "Rank2Award:" + Bright.Common.StringUtil.CollectionToString(Rank2Award) + ","
        + "Rank2Num:" + Rank2Num + ","
        + "Rank2Title:" + Rank2Title + ","
        + "Rank3Award:" + Bright.Common.StringUtil.CollectionToString(Rank3Award) + ","
        + "Rank3Num:" + Rank3Num + ","
        + "Rank3Title:" + Rank3Title + ","
        + "Rank4Award:" + Bright.Common.StringUtil.CollectionToString(Rank4Award) + ","
        + "Rank4Num:" + Rank4Num + ","
        + "Rank4Title:" + Rank4Title + ","
        + "Rank5Award:" + Bright.Common.StringUtil.CollectionToString(Rank5Award) + ","
        + "Rank5Num:" + Rank5Num + ","
        + "Rank5Title:" + Rank5Title + ","
        + "Rank6Award:" + Bright.Common.StringUtil.CollectionToString(Rank6Award) + ","
        + "Rank6Num:" + Rank6Num + ","
        + "Rank6Title:" + Rank6Title + ","
        + "Rank7Award:" + Bright.Common.StringUtil.CollectionToString(Rank7Award) + ","
        + "Rank7Num:" + Rank7Num + ","
        + "Rank7Title:" + Rank7Title + ","
        + "Rank8Award:" + Bright.Common.StringUtil.CollectionToString(Rank8Award) + ","
        + "Rank8Num:" + Rank8Num + ","
        + "Rank8Title:" + Rank8Title + ","
        + "BossId:" + Bright.Common.StringUtil.CollectionToString(BossId) + ","
        + "UIBossId:" + UIBossId + ","
        + "}";
    }
}
}
