/*
 * Holds one row of a pet attack and defence coefficient table: an Id, a Remake string, and two int
 * lists, DamageRate and DefenceRate. The constructor reads them from a ByteBuf in that order, and
 * nothing else in the class changes them.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物攻防系数表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetDamageConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -158749887;


    /// <summary>
    /// Each list is read as a count, capped at the buffer's Size, followed by that many ints. The
    /// two lists are read separately, so nothing here requires them to have the same length, and a
    /// count of 0 produces an empty list.
    /// </summary>
    public PetDamageConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {string __var_0; __var_0 = _buf.ReadString(); Remake = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);DamageRate = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); DamageRate.Add(__var_1);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);DefenceRate = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); DefenceRate.Add(__var_1);}}
    }

    public static PetDamageConfig DeserializePetDamageConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetDamageConfig(_buf);
    }

    /// <summary>
    /// ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 备注、整数部分攻
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Remake { get; private set; }
    /// <summary>
    /// 小数部分攻
    ///  <br>导出: 导出</br>
    /// </summary>
    public System.Collections.Generic.List<int> DamageRate { get; private set; }
    /// <summary>
    /// 小数部分防
    ///  <br>导出: 导出</br>
    /// </summary>
    public System.Collections.Generic.List<int> DefenceRate { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Both lists are printed through CollectionToString, and Remake is printed as stored.
        return "{ "
        + "Id:" + Id + ","
        + "Remake:" + Remake + ","
        + "DamageRate:" + Bright.Common.StringUtil.CollectionToString(DamageRate) + ","
        + "DefenceRate:" + Bright.Common.StringUtil.CollectionToString(DefenceRate) + ","
        + "}";
    }
}
}
