/*
 * Defines the item and rune tables. Most are keyed tables: the constructor reads a row count,
 * deserializes each row, appends it to a list in file order and adds it to a dictionary under one
 * int field of the row. TbDismantleEquipmentBaseConfig, TbBaseRuneConfig and
 * TbEquipSuitBlackConfig instead require exactly one row and forward its fields through
 * properties. TbEquipPowerUpConfig keys its rows by an (ItemId, Level) pair. In every table,
 * Resolve and TranslateText pass the call on to each stored row.
 */
#pragma warning disable 109

using System;

namespace cfg.Item
{
/// <summary>
/// Rows are keyed by Groupid rather than Id. A duplicate Groupid makes the Add throw and aborts
/// construction.
/// </summary>
public class TbRuneTypeGroup
{
    System.Collections.Generic.Dictionary<int, RuneTypeGroup> _dataMap;
    System.Collections.Generic.List<RuneTypeGroup> _dataList;
    
    public TbRuneTypeGroup(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RuneTypeGroup>();
        _dataList = new System.Collections.Generic.List<RuneTypeGroup>();
        
        // The row count is read once before the loop. Each pass deserializes one RuneTypeGroup
        // from the current buffer position, so rows must lie back to back with nothing between
        // them.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RuneTypeGroup _v;
            _v = RuneTypeGroup.DeserializeRuneTypeGroup(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Groupid, _v);
        }
        
    }

    /// <summary>
    /// Returns the live dictionary and list, not copies, so edits by a caller show up in every
    /// later lookup and iteration.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, RuneTypeGroup> DataMap => _dataMap;
    public System.Collections.Generic.List<RuneTypeGroup> DataList => _dataList;

    /// <summary>
    /// All three lookups share one TryGetValue path and return null for an unknown Groupid instead
    /// of throwing.
    /// </summary>
    public RuneTypeGroup GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RuneTypeGroup Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RuneTypeGroup this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Visits rows in list order and hands each the shared table dictionary. RuneTypeGroup.Resolve
    /// has an empty body, so nothing changes here.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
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
/// Suit config rows keyed by Id, with the same list, map and null-on-miss lookups as the other
/// keyed tables.
/// </summary>
public class TbEquipSuitConfig
{
    System.Collections.Generic.Dictionary<int, EquipSuitConfig> _dataMap;
    System.Collections.Generic.List<EquipSuitConfig> _dataList;
    
    public TbEquipSuitConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipSuitConfig>();
        _dataList = new System.Collections.Generic.List<EquipSuitConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EquipSuitConfig _v;
            _v = EquipSuitConfig.DeserializeEquipSuitConfig(_buf);
            _dataList.Add(_v);
            // Uses Add rather than the indexer setter, so two rows with the same Id throw
            // ArgumentException instead of the later row silently winning.
            _dataMap.Add(_v.Id, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, EquipSuitConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipSuitConfig> DataList => _dataList;

    public EquipSuitConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipSuitConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipSuitConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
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
/// Tier-up rows keyed by Id. The list keeps file order for callers that iterate instead of looking
/// up.
/// </summary>
public class TbEquipTierUpConfig
{
    System.Collections.Generic.Dictionary<int, EquipTierUpConfig> _dataMap;
    System.Collections.Generic.List<EquipTierUpConfig> _dataList;
    
    public TbEquipTierUpConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipTierUpConfig>();
        _dataList = new System.Collections.Generic.List<EquipTierUpConfig>();
        
        // A count of 0 builds an empty table, and every lookup on it then returns null.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EquipTierUpConfig _v;
            _v = EquipTierUpConfig.DeserializeEquipTierUpConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, EquipTierUpConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipTierUpConfig> DataList => _dataList;

    public EquipTierUpConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipTierUpConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipTierUpConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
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
/// Group tier-up rows keyed by Id.
/// </summary>
public class TbEquipGroupTierUpConfig
{
    System.Collections.Generic.Dictionary<int, EquipGroupTierUpConfig> _dataMap;
    System.Collections.Generic.List<EquipGroupTierUpConfig> _dataList;
    
    public TbEquipGroupTierUpConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipGroupTierUpConfig>();
        _dataList = new System.Collections.Generic.List<EquipGroupTierUpConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EquipGroupTierUpConfig _v;
            _v = EquipGroupTierUpConfig.DeserializeEquipGroupTierUpConfig(_buf);
            _dataList.Add(_v);
            // The row is added to the list before the map. If Add throws on a duplicate Id, the
            // list already holds that row, but the exception escapes the constructor, so no table
            // object is returned.
            _dataMap.Add(_v.Id, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, EquipGroupTierUpConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipGroupTierUpConfig> DataList => _dataList;

    public EquipGroupTierUpConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipGroupTierUpConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipGroupTierUpConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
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
/// Block drop item rows keyed by Id.
/// </summary>
public class TbBlockDropItemConfig
{
    System.Collections.Generic.Dictionary<int, BlockDropItemConfig> _dataMap;
    System.Collections.Generic.List<BlockDropItemConfig> _dataList;
    
    public TbBlockDropItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BlockDropItemConfig>();
        _dataList = new System.Collections.Generic.List<BlockDropItemConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BlockDropItemConfig _v;
            _v = BlockDropItemConfig.DeserializeBlockDropItemConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, BlockDropItemConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<BlockDropItemConfig> DataList => _dataList;

    /// <summary>
    /// An id that no row carries returns null from all three lookups, so a Get(0) on data without
    /// id 0 gives null rather than an exception.
    /// </summary>
    public BlockDropItemConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BlockDropItemConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BlockDropItemConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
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
/// Keyed by ItemId, not Id, so lookups take the item's id. Two rows with the same ItemId fail the
/// load.
/// </summary>
public class TbDismantleEquipmentConfig
{
    System.Collections.Generic.Dictionary<int, DismantleEquipmentConfig> _dataMap;
    System.Collections.Generic.List<DismantleEquipmentConfig> _dataList;
    
    public TbDismantleEquipmentConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, DismantleEquipmentConfig>();
        _dataList = new System.Collections.Generic.List<DismantleEquipmentConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DismantleEquipmentConfig _v;
            _v = DismantleEquipmentConfig.DeserializeDismantleEquipmentConfig(_buf);
            _dataList.Add(_v);
            // The dictionary key comes from the row's ItemId field, while the list still keeps
            // every row in file order.
            _dataMap.Add(_v.ItemId, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, DismantleEquipmentConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<DismantleEquipmentConfig> DataList => _dataList;

    public DismantleEquipmentConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DismantleEquipmentConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DismantleEquipmentConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Passes the shared table dictionary, unchanged, to each row in turn.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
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
/// Single-row table: the data holds a count and then one row, and the table exposes that row's
/// fields directly instead of a list or map.
/// </summary>
public class TbDismantleEquipmentBaseConfig
{
    private DismantleEquipmentBaseConfig _data;
    
    public TbDismantleEquipmentBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Any count other than 1, including 0 or 2, throws SerializationException before a row is
        // read. _data is therefore set only when exactly one row follows.
        if(_buf.ReadSize() != 1)
        {
            throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        }
        _data = DismantleEquipmentBaseConfig.DeserializeDismantleEquipmentBaseConfig(_buf);
    }

    /// <summary>
    /// Forwards to the stored row. The row cannot be missing, because construction fails without
    /// it.
    /// </summary>
    public string Note => _data.Note;

    /// <summary>
    /// Forwards to the one stored row. There is no list to walk.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

/// <summary>
/// Single-row table of base rune values. Each property below reads straight through to the one
/// stored row at the time it is called.
/// </summary>
public class TbBaseRuneConfig
{
    private BaseRuneConfig _data;
    
    public TbBaseRuneConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Same exactly-one-row rule as TbDismantleEquipmentBaseConfig: any other count throws
        // before deserializing.
        if(_buf.ReadSize() != 1)
        {
            throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        }
        _data = BaseRuneConfig.DeserializeBaseRuneConfig(_buf);
    }

    /// <summary>
    /// Each string and int property returns the stored row's field of the same name. None of them
    /// reads or cross-checks another property.
    /// </summary>
    public string ReconstitutedStone => _data.ReconstitutedStone;
    public string FixedSourceStone => _data.FixedSourceStone;
    public string CleaningDust => _data.CleaningDust;
    public string DegreeRaising => _data.DegreeRaising;
    public int ReconstitutedStoneID => _data.ReconstitutedStoneID;
    public int FixedSourceStoneID => _data.FixedSourceStoneID;
    public int CleaningDustID => _data.CleaningDustID;
    public int DegreeRaisingID => _data.DegreeRaisingID;

    /// <summary>
    /// Forwarded to the single row. The same holds for TranslateText below.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

/// <summary>
/// Rune power rows keyed by Id.
/// </summary>
public class TbRunePowerConfig
{
    System.Collections.Generic.Dictionary<int, RunePowerConfig> _dataMap;
    System.Collections.Generic.List<RunePowerConfig> _dataList;
    
    public TbRunePowerConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RunePowerConfig>();
        _dataList = new System.Collections.Generic.List<RunePowerConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RunePowerConfig _v;
            _v = RunePowerConfig.DeserializeRunePowerConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id throws here and ends construction.
            _dataMap.Add(_v.Id, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, RunePowerConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<RunePowerConfig> DataList => _dataList;

    public RunePowerConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RunePowerConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RunePowerConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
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
/// Rune rows keyed by Id, stored in a list in file order and in an Id map.
/// </summary>
public class TbRuneConfig
{
    System.Collections.Generic.Dictionary<int, RuneConfig> _dataMap;
    System.Collections.Generic.List<RuneConfig> _dataList;
    
    public TbRuneConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RuneConfig>();
        _dataList = new System.Collections.Generic.List<RuneConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RuneConfig _v;
            _v = RuneConfig.DeserializeRuneConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, RuneConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<RuneConfig> DataList => _dataList;

    /// <summary>
    /// Returns null on a miss, like Get and the indexer.
    /// </summary>
    public RuneConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RuneConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RuneConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Hands the translator to each rune row in file order.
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
/// Single-row table whose only exposed value is an int-to-int dictionary taken from its row.
/// </summary>
public class TbEquipSuitBlackConfig
{
    private EquipSuitBlackConfig _data;
    
    public TbEquipSuitBlackConfig(Bright.Serialization.ByteBuf _buf)
    {
        if(_buf.ReadSize() != 1)
        {
            throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        }
        // Reached only after the size check above has confirmed exactly one row.
        _data = EquipSuitBlackConfig.DeserializeEquipSuitBlackConfig(_buf);
    }

    /// <summary>
    /// Returns the row's own dictionary, so any change a caller makes persists for every later
    /// reader.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> BlackEquipList => _data.BlackEquipList;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

/// <summary>
/// Table keyed by the pair (ItemId, Level) instead of a single id. It has no DataMap and no
/// single-key lookup.
/// </summary>
public class TbEquipPowerUpConfig
{
    System.Collections.Generic.List<EquipPowerUpConfig> _dataList;
    
    public TbEquipPowerUpConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<EquipPowerUpConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EquipPowerUpConfig _v;
            _v = EquipPowerUpConfig.DeserializeEquipPowerUpConfig(_buf);
            // All rows are read into the list first, and the composite map is built in a second
            // pass below.
            _dataList.Add(_v);
        }
        // Each row is stored under the tuple (ItemId, Level). Two rows that both have ItemId 100
        // and Level 3 make Add throw ArgumentException, while (100, 3) and (100, 4) are kept as
        // separate entries.
        _DataMapUnion = new System.Collections.Generic.Dictionary<(int, int), EquipPowerUpConfig>();
        foreach(var _v in _dataList)
        { _DataMapUnion.Add((_v.ItemId, _v.Level), _v); }
    }

    public System.Collections.Generic.List<EquipPowerUpConfig> DataList => _dataList;
    System.Collections.Generic.Dictionary<(int, int), EquipPowerUpConfig> _DataMapUnion;
    /// <summary>
    /// Needs both parts of the key: Get(100, 3) finds only the row with ItemId 100 and Level 3, and
    /// any unmatched pair returns null.
    /// </summary>
    public EquipPowerUpConfig Get(int itemId, int level) => _DataMapUnion.TryGetValue((itemId, level), out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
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
/// Rows keyed by Id, with the same list, map and null-on-miss lookups as the other keyed tables.
/// </summary>
public class TbEquipPowerUpTypenameConfig
{
    System.Collections.Generic.Dictionary<int, EquipPowerUpTypenameConfig> _dataMap;
    System.Collections.Generic.List<EquipPowerUpTypenameConfig> _dataList;
    
    public TbEquipPowerUpTypenameConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipPowerUpTypenameConfig>();
        _dataList = new System.Collections.Generic.List<EquipPowerUpTypenameConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EquipPowerUpTypenameConfig _v;
            _v = EquipPowerUpTypenameConfig.DeserializeEquipPowerUpTypenameConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, EquipPowerUpTypenameConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipPowerUpTypenameConfig> DataList => _dataList;

    public EquipPowerUpTypenameConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipPowerUpTypenameConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipPowerUpTypenameConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Passes the translator to each row in file order.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

}
