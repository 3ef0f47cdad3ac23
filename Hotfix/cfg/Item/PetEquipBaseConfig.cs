/*
 * Reads one pet-equipment record: an Id, a dictionary from string to double, an int count, and
 * then two lists. The first list holds PetEquipRandAttr beans and the second holds Award_s beans.
 * Each collection's length is read as a prefix and capped at the buffer's Size. Resolve and
 * TranslateText walk both bean lists, skipping null entries. The dictionary and RandAttrCnt are
 * left as they were read.
 */
namespace cfg.Item
{
public sealed class PetEquipBaseConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -2086365857;
    public override int GetTypeId() => __ID__;

    public PetEquipBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The dictionary that follows is created with a capacity of n*3/2, so n=4 gives 6. Its
        // keys are added with Dictionary.Add, which throws ArgumentException if the same string
        // key appears twice.
        Id = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);BaseAttr = new System.Collections.Generic.Dictionary<string, double>(n*3/2);for(var i = 0 ; i < n ; i++) { string _k;  _k = _buf.ReadString(); double _v;  _v = _buf.ReadDouble();  BaseAttr.Add(_k, _v);}}
        // RandAttrCnt sits between the dictionary and the RandAttrPool list in the data, so it
        // must be read exactly here. The constructor does not compare it with the pool's size.
        RandAttrCnt = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);RandAttrPool = new System.Collections.Generic.List<PetEquipRandAttr>(n);for(var i = 0 ; i < n ; i++) { PetEquipRandAttr _e;  _e = PetEquipRandAttr.DeserializePetEquipRandAttr(_buf); RandAttrPool.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);DecomposeAwards = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf); DecomposeAwards.Add(_e);}}
    }

    /// <summary>
    /// Returns a new record read from the current position. The buffer ends up just past the last
    /// DecomposeAwards entry.
    /// </summary>
    public static PetEquipBaseConfig DeserializePetEquipBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.PetEquipBaseConfig(_buf);
    }

    /// <summary>
    /// 魔物道具ID, db_items道具表ID
    /// [ref]:ItemMaterialConfig.Id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// BaseAttr 基础属性
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> BaseAttr { get; private set; }
    /// <summary>
    /// RandAttrCnt 随机属性个数
    /// </summary>
    public int RandAttrCnt { get; private set; }
    /// <summary>
    /// RandAttrPool 随机属性池
    /// </summary>
    public System.Collections.Generic.List<PetEquipRandAttr> RandAttrPool { get; private set; }
    /// <summary>
    /// DecomposeAwards 魔物装备分解资源[为资源配置ID]
    /// </summary>
    public System.Collections.Generic.List<Award_s> DecomposeAwards { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // RandAttrPool is resolved first and DecomposeAwards second. Any null element in either
        // list is skipped.
        foreach(var _e in RandAttrPool) { _e?.Resolve(_tables); }
        foreach(var _e in DecomposeAwards) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Translates nested text in the same two lists. BaseAttr keys are not passed to the
        // translator.
        foreach(var _e in RandAttrPool) { _e?.TranslateText(translator); }
        foreach(var _e in DecomposeAwards) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // The dictionary and both lists are formatted by CollectionToString. RandAttrCnt is
        // concatenated as a plain int.
        return "{ "
        + "Id:" + Id + ","
        + "BaseAttr:" + Bright.Common.StringUtil.CollectionToString(BaseAttr) + ","
        + "RandAttrCnt:" + RandAttrCnt + ","
        + "RandAttrPool:" + Bright.Common.StringUtil.CollectionToString(RandAttrPool) + ","
        + "DecomposeAwards:" + Bright.Common.StringUtil.CollectionToString(DecomposeAwards) + ","
        + "}";
    }
}
}
