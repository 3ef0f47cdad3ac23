/*
 * Holds one row of a pet attribute table: an Id, a Key string, a Rate int, and Name, Detial and
 * Icon strings. The constructor reads them from a ByteBuf, and the private setters keep code
 * outside the class from changing them afterwards.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物属性表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetPotentialAttrConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 373201313;


    /// <summary>
    /// Reads Id, Key, Rate, Name, Detial and Icon in that order. Rate lies between two strings, so
    /// each string read must consume exactly its own bytes for Rate to be read correctly.
    /// </summary>
    public PetPotentialAttrConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {string __var_0; __var_0 = _buf.ReadString(); Key = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); Rate = __var_0;}
        {string __var_0; __var_0 = _buf.ReadString(); Name = __var_0;}
        {string __var_0; __var_0 = _buf.ReadString(); Detial = __var_0;}
        {string __var_0; __var_0 = _buf.ReadString(); Icon = __var_0;}
    }

    public static PetPotentialAttrConfig DeserializePetPotentialAttrConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetPotentialAttrConfig(_buf);
    }

    /// <summary>
    /// 属性ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 属性
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Key { get; private set; }
    /// <summary>
    /// 权重
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Rate { get; private set; }
    /// <summary>
    /// 名称
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 详解
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Detial { get; private set; }
    /// <summary>
    /// icon
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Icon { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// The body is empty, so this class does not pass Name or Detial to the translator.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Prints all six fields with a comma after each.
        return "{ "
        + "Id:" + Id + ","
        + "Key:" + Key + ","
        + "Rate:" + Rate + ","
        + "Name:" + Name + ","
        + "Detial:" + Detial + ","
        + "Icon:" + Icon + ","
        + "}";
    }
}
}
