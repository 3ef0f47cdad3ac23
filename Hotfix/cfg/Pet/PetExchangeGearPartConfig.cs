/*
 * Holds one row of a gear part table: Petid, Id and a Part list of ints, all read from a ByteBuf
 * by the constructor and set nowhere else in the shown code.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:特防装备或特骨装备
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetExchangeGearPartConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1710384311;


    /// <summary>
    /// Petid is read before Id, the reverse of most row types here, so the byte layout must put the
    /// pet id first. Part follows as a count, capped at the buffer's Size, and that many ints.
    /// </summary>
    public PetExchangeGearPartConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Petid = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Part = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); Part.Add(__var_1);}}
    }

    public static PetExchangeGearPartConfig DeserializePetExchangeGearPartConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetExchangeGearPartConfig(_buf);
    }

    /// <summary>
    /// 宠物ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Petid { get; private set; }
    /// <summary>
    /// ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 分解部件
    ///  <br>导出: 导出</br>
    /// </summary>
    public System.Collections.Generic.List<int> Part { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Prints Petid before Id, matching the read order.
        return "{ "
        + "Petid:" + Petid + ","
        + "Id:" + Id + ","
        + "Part:" + Bright.Common.StringUtil.CollectionToString(Part) + ","
        + "}";
    }
}
}
