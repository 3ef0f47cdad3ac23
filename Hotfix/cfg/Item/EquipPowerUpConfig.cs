/*
 * Reads one power-up row from a Bright ByteBuf: ItemId and Level, two Award_s cost lists, two
 * int-to-int maps, and four int settings at the end. Each list and map is read as a size followed
 * by that many entries, with the size capped at the buffer's Size before anything is allocated.
 * Resolve and TranslateText then forward only to the non-null cost elements, since the maps hold
 * plain ints.
 */
namespace cfg.Item {
public sealed class EquipPowerUpConfig :  Bright.Config.BeanBase 
{
    public EquipPowerUpConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // ItemId and Level must come before the list and map blocks; any change in this order
        // shifts every later read.
        ItemId = _buf.ReadInt();
        Level = _buf.ReadInt();
        { int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);NormalCost = new System.Collections.Generic.List<Award_s>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { Award_s _e3;  _e3 = Award_s.DeserializeAward_s(_buf); NormalCost.Add(_e3);}}
        { int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);AdvancedICost = new System.Collections.Generic.List<Award_s>(n4);for(var i4 = 0 ; i4 < n4 ; i4++) { Award_s _e4;  _e4 = Award_s.DeserializeAward_s(_buf); AdvancedICost.Add(_e4);}}
        { int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);NormalMap = new System.Collections.Generic.Dictionary<int, int>(n5*3/2);for(var i5 = 0 ; i5 < n5 ; i5++) { int _k5; int _v5;  _k5 = _buf.ReadInt(); _v5 = _buf.ReadInt(); NormalMap.Add(_k5, _v5);}}
        { int n6 = System.Math.Min(_buf.ReadSize(), _buf.Size);AdvancedMap = new System.Collections.Generic.Dictionary<int, int>(n6*3/2);for(var i6 = 0 ; i6 < n6 ; i6++) { int _k6; int _v6;  _k6 = _buf.ReadInt(); _v6 = _buf.ReadInt(); AdvancedMap.Add(_k6, _v6);}}
        // The map blocks above size each Dictionary at n*3/2 (4 entries give a capacity of 6) and
        // fill it with Add. A repeated key in the data therefore throws and stops the whole row
        // from loading.
        Success = _buf.ReadInt();
        DurLostRate = _buf.ReadInt();
        DurLostInt = _buf.ReadInt();
        DurLostDel = _buf.ReadInt();
    }

    public static cfg.Item.EquipPowerUpConfig DeserializeEquipPowerUpConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.EquipPowerUpConfig(_buf);
    }

    public int ItemId { get; }
    /// <summary>
    /// 强化等级
    /// </summary>
    public int Level { get; }
    /// <summary>
    /// 强化材料
    /// </summary>
    public System.Collections.Generic.List<Award_s> NormalCost { get; }
    /// <summary>
    /// 强化材料2
    /// </summary>
    public System.Collections.Generic.List<Award_s> AdvancedICost { get; }
    /// <summary>
    /// 属性键值对1
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> NormalMap { get; }
    /// <summary>
    /// 属性键值对2
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> AdvancedMap { get; }
    /// <summary>
    /// 强化成功率
    /// </summary>
    public int Success { get; }
    /// <summary>
    /// 失败 概率掉耐久
    /// </summary>
    public int DurLostRate { get; }
    /// <summary>
    /// 掉耐久值
    /// </summary>
    public int DurLostInt { get; }
    /// <summary>
    /// 强化失败掉落等级
    /// </summary>
    public int DurLostDel { get; }
   

    public const int __ID__ = -1686684083;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Only the Award_s lists are walked; NormalMap and AdvancedMap are skipped because their
        // ints have nothing to resolve.
        foreach(var _e3 in NormalCost) { _e3?.Resolve(_tables); }
        foreach(var _e4 in AdvancedICost) { _e4?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        // The same traversal as Resolve, in the same order.
        foreach(var _e3 in NormalCost) { _e3?.TranslateText(translator); }
        foreach(var _e4 in AdvancedICost) { _e4?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // The maps print through CollectionToString like the lists, and every field, the last one
        // included, is followed by a comma.
        return "{ "
        + "ItemId:" + ItemId + ","
        + "Level:" + Level + ","
        + "NormalCost:" + Bright.Common.StringUtil.CollectionToString(NormalCost) + ","
        + "AdvancedICost:" + Bright.Common.StringUtil.CollectionToString(AdvancedICost) + ","
        + "NormalMap:" + Bright.Common.StringUtil.CollectionToString(NormalMap) + ","
        + "AdvancedMap:" + Bright.Common.StringUtil.CollectionToString(AdvancedMap) + ","
        + "Success:" + Success + ","
        + "DurLostRate:" + DurLostRate + ","
        + "DurLostInt:" + DurLostInt + ","
        + "DurLostDel:" + DurLostDel + ","
        + "}";
    }
}
}
