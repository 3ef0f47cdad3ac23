/*
 * Reads one suit row from a Bright ByteBuf: Id, an Award_s Cost list, an int Image, a Name, then
 * seven string-to-double maps, SuitAttr2 through SuitAttr8. Each collection is read as a size,
 * capped at the buffer's Size, followed by its entries. Resolve and TranslateText go only into the
 * Cost list, since the attribute maps hold strings and doubles with nothing to resolve. Reading is
 * strictly sequential, so the seven map blocks must stay in ascending order.
 */
namespace cfg.Item {
public sealed class EquipSuitConfig :  Bright.Config.BeanBase 
{
    public EquipSuitConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Id is read before the Cost list; the Cost block reads each Award_s in place, taking all
        // its bytes before Image is read.
        Id = _buf.ReadInt();
        { int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { Award_s _e2;  _e2 = Award_s.DeserializeAward_s(_buf); Cost.Add(_e2);}}
        // Image is read as an int, after the whole Cost list.
        Image = _buf.ReadInt();
        // After Name come the seven map blocks; each entry reads a string key and then a double
        // value. Each map is sized n*3/2, so 2 entries give a capacity of 3. A duplicate key
        // within one map throws from Add, but the same key in two different maps is allowed
        // because each map is separate.
        Name = _buf.ReadString();
        { int n11 = System.Math.Min(_buf.ReadSize(), _buf.Size);SuitAttr2 = new System.Collections.Generic.Dictionary<string, double>(n11*3/2);for(var i11 = 0 ; i11 < n11 ; i11++) { string _k11; double _v11;  _k11 = _buf.ReadString(); _v11 = _buf.ReadDouble(); SuitAttr2.Add(_k11, _v11);}}
        { int n12 = System.Math.Min(_buf.ReadSize(), _buf.Size);SuitAttr3 = new System.Collections.Generic.Dictionary<string, double>(n12*3/2);for(var i12 = 0 ; i12 < n12 ; i12++) { string _k12; double _v12;  _k12 = _buf.ReadString(); _v12 = _buf.ReadDouble(); SuitAttr3.Add(_k12, _v12);}}
        { int n13 = System.Math.Min(_buf.ReadSize(), _buf.Size);SuitAttr4 = new System.Collections.Generic.Dictionary<string, double>(n13*3/2);for(var i13 = 0 ; i13 < n13 ; i13++) { string _k13; double _v13;  _k13 = _buf.ReadString(); _v13 = _buf.ReadDouble(); SuitAttr4.Add(_k13, _v13);}}
        { int n14 = System.Math.Min(_buf.ReadSize(), _buf.Size);SuitAttr5 = new System.Collections.Generic.Dictionary<string, double>(n14*3/2);for(var i14 = 0 ; i14 < n14 ; i14++) { string _k14; double _v14;  _k14 = _buf.ReadString(); _v14 = _buf.ReadDouble(); SuitAttr5.Add(_k14, _v14);}}
        { int n15 = System.Math.Min(_buf.ReadSize(), _buf.Size);SuitAttr6 = new System.Collections.Generic.Dictionary<string, double>(n15*3/2);for(var i15 = 0 ; i15 < n15 ; i15++) { string _k15; double _v15;  _k15 = _buf.ReadString(); _v15 = _buf.ReadDouble(); SuitAttr6.Add(_k15, _v15);}}
        { int n16 = System.Math.Min(_buf.ReadSize(), _buf.Size);SuitAttr7 = new System.Collections.Generic.Dictionary<string, double>(n16*3/2);for(var i16 = 0 ; i16 < n16 ; i16++) { string _k16; double _v16;  _k16 = _buf.ReadString(); _v16 = _buf.ReadDouble(); SuitAttr7.Add(_k16, _v16);}}
        { int n17 = System.Math.Min(_buf.ReadSize(), _buf.Size);SuitAttr8 = new System.Collections.Generic.Dictionary<string, double>(n17*3/2);for(var i17 = 0 ; i17 < n17 ; i17++) { string _k17; double _v17;  _k17 = _buf.ReadString(); _v17 = _buf.ReadDouble(); SuitAttr8.Add(_k17, _v17);}}
    }

    public static cfg.Item.EquipSuitConfig DeserializeEquipSuitConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.EquipSuitConfig(_buf);
    }

    public int Id { get; }
    /// <summary>
    /// 合成费用
    /// </summary>
    public System.Collections.Generic.List<Award_s> Cost { get; }
    /// <summary>
    /// 图片
    /// </summary>
    public int Image { get; }
    /// <summary>
    /// 套装名字
    /// </summary>
    public string Name { get; }
    /// <summary>
    /// 装备数2的属性
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> SuitAttr2 { get; }
    /// <summary>
    /// 装备数3的属性
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> SuitAttr3 { get; }
    /// <summary>
    /// 装备数4的属性
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> SuitAttr4 { get; }
    /// <summary>
    /// 装备数5的属性
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> SuitAttr5 { get; }
    /// <summary>
    /// 装备数6的属性
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> SuitAttr6 { get; }
    /// <summary>
    /// 装备数7的属性
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> SuitAttr7 { get; }
    /// <summary>
    /// 装备数8的属性
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> SuitAttr8 { get; }
   

    public const int __ID__ = -391003100;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Cost is the only field that holds beans; an empty Cost list makes Resolve a no-op.
        foreach(var _e2 in Cost) { _e2?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        // TranslateText also touches only Cost, so Name and the map keys are never passed to the
        // translator here.
        foreach(var _e2 in Cost) { _e2?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // The seven maps print in read order after Name; an empty map still appears with its
        // label.
        return "{ "
        + "Id:" + Id + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "Image:" + Image + ","
        + "Name:" + Name + ","
        + "SuitAttr2:" + Bright.Common.StringUtil.CollectionToString(SuitAttr2) + ","
        + "SuitAttr3:" + Bright.Common.StringUtil.CollectionToString(SuitAttr3) + ","
        + "SuitAttr4:" + Bright.Common.StringUtil.CollectionToString(SuitAttr4) + ","
        + "SuitAttr5:" + Bright.Common.StringUtil.CollectionToString(SuitAttr5) + ","
        + "SuitAttr6:" + Bright.Common.StringUtil.CollectionToString(SuitAttr6) + ","
        + "SuitAttr7:" + Bright.Common.StringUtil.CollectionToString(SuitAttr7) + ","
        + "SuitAttr8:" + Bright.Common.StringUtil.CollectionToString(SuitAttr8) + ","
        + "}";
    }
}
}
