/*
 * Holds one row of a max-stage blessing table: Id and RecyItemId ints, Name and Nattr strings, and
 * Vattr and Effect ints. The constructor reads all six from a ByteBuf, and the static Deserialize
 * method only wraps it. Resolve and TranslateText have empty bodies, so this class does not send
 * Name through the translator.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:战骨满阶祝福表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetMaxCrestEffectConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -340229322;


    /// <summary>
    /// The read order is Id, RecyItemId, Name, Nattr, Vattr, Effect. The two strings sit between
    /// the two pairs of ints, so moving any read shifts every later field.
    /// </summary>
    public PetMaxCrestEffectConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); RecyItemId = __var_0;}
        {string __var_0; __var_0 = _buf.ReadString(); Name = __var_0;}
        {string __var_0; __var_0 = _buf.ReadString(); Nattr = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); Vattr = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); Effect = __var_0;}
    }

    public static PetMaxCrestEffectConfig DeserializePetMaxCrestEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetMaxCrestEffectConfig(_buf);
    }

    /// <summary>
    /// 编号
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 回收道具
    ///  <br>导出: 导出</br>
    /// </summary>
    public int RecyItemId { get; private set; }
    /// <summary>
    /// 名称
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 属性字段
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Nattr { get; private set; }
    /// <summary>
    /// 数值
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Vattr { get; private set; }
    /// <summary>
    /// 属性/技能
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Effect { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Prints all six fields in read order, with a comma after each.
        return "{ "
        + "Id:" + Id + ","
        + "RecyItemId:" + RecyItemId + ","
        + "Name:" + Name + ","
        + "Nattr:" + Nattr + ","
        + "Vattr:" + Vattr + ","
        + "Effect:" + Effect + ","
        + "}";
    }
}
}
