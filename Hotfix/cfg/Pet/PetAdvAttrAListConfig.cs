/*
 * Holds one row of a pet advancement attribute table, which the constructor reads field by field
 * from a ByteBuf: two ints, a string-to-double Attr map, one more int and two strings. The static
 * Deserialize method only wraps that constructor. Resolve and TranslateText have empty bodies, so
 * calling them changes nothing.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物进阶属性表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetAdvAttrAListConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1467040909;


    /// <summary>
    /// The read order is Id, Type, Attr, Tribe, Name, Desc. For Attr, the entry count is capped at
    /// the buffer's Size and the map is presized to count*3/2, so 4 entries reserve 6 slots. A
    /// count of 0 gives an empty map, not null. A repeated attribute name makes Dictionary.Add
    /// throw, which stops the whole row from being built.
    /// </summary>
    public PetAdvAttrAListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); Type = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Attr = new System.Collections.Generic.Dictionary<string, double>(n * 3 / 2);for(var i = 0 ; i < n ; i++) {string __var_1; __var_1 = _buf.ReadString(); double __var_1v; __var_1v = _buf.ReadDouble();Attr.Add(__var_1, __var_1v);}}
        {int __var_1; __var_1 = _buf.ReadInt(); Tribe = __var_1;}
        {string __var_1; __var_1 = _buf.ReadString(); Name = __var_1;}
        {string __var_1; __var_1 = _buf.ReadString(); Desc = __var_1;}
    }

    public static PetAdvAttrAListConfig DeserializePetAdvAttrAListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetAdvAttrAListConfig(_buf);
    }

    /// <summary>
    /// ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 类型
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 宠物属能类型
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> Attr { get; private set; }
    /// <summary>
    /// 宠物类型
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Tribe { get; private set; }
    /// <summary>
    /// 能力名称
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 能力详情
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Desc { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "Attr:" + Bright.Common.StringUtil.CollectionToString(Attr) + ","
        + "Tribe:" + Tribe + ","
        + "Name:" + Name + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
