/*
 * Holds one row of a pet enhancement pool table: Id and Petid ints, two int-to-int maps that their
 * own comments describe as weight pools, and a Desc string. The constructor fills every property
 * from a ByteBuf in one pass, and no other shown code sets them. Resolve and TranslateText have
 * empty bodies.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物强化池表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetAdvAttrAPoolConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1534793099;


    /// <summary>
    /// Reads Id, Petid, NumPoolList, AttrPoolList and Desc in that order. Each map starts with an
    /// entry count, capped at the buffer's Size, followed by that many int key/value pairs.
    /// Capacity is count*3/2, so 10 entries reserve 15 slots. A key that appears twice within one
    /// map makes Dictionary.Add throw.
    /// </summary>
    public PetAdvAttrAPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); Petid = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);NumPoolList = new System.Collections.Generic.Dictionary<int, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); int __var_1v; __var_1v = _buf.ReadInt();NumPoolList.Add(__var_1, __var_1v);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);AttrPoolList = new System.Collections.Generic.Dictionary<int, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); int __var_1v; __var_1v = _buf.ReadInt();AttrPoolList.Add(__var_1, __var_1v);}}
        {string __var_1; __var_1 = _buf.ReadString(); Desc = __var_1;}
    }

    public static PetAdvAttrAPoolConfig DeserializePetAdvAttrAPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetAdvAttrAPoolConfig(_buf);
    }

    /// <summary>
    /// ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 宠物ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Petid { get; private set; }
    /// <summary>
    /// 属性数量池 Key:数量索引 Value:权重
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> NumPoolList { get; private set; }
    /// <summary>
    /// 属性池 Key:索引 Value:权重
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> AttrPoolList { get; private set; }
    /// <summary>
    /// 描述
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
        // Both maps are printed through CollectionToString, and each field, the last one included,
        // ends with a comma.
        return "{ "
        + "Id:" + Id + ","
        + "Petid:" + Petid + ","
        + "NumPoolList:" + Bright.Common.StringUtil.CollectionToString(NumPoolList) + ","
        + "AttrPoolList:" + Bright.Common.StringUtil.CollectionToString(AttrPoolList) + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
