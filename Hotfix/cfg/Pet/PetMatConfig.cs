/*
 * Holds one row that maps an Id to a Material string, both read from a ByteBuf by the constructor.
 * Resolve and TranslateText have empty bodies.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物地图配置表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetMatConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1645538066;


    /// <summary>
    /// Reads the Id int and then the Material string. The string read consumes whatever bytes
    /// follow the int, so the two reads cannot be swapped.
    /// </summary>
    public PetMatConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {string __var_0; __var_0 = _buf.ReadString(); Material = __var_0;}
    }

    public static PetMatConfig DeserializePetMatConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetMatConfig(_buf);
    }

    /// <summary>
    /// 宠物ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 颜色
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Material { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Id 2 with Material "red" prints as "{ Id:2,Material:red,}".
        return "{ "
        + "Id:" + Id + ","
        + "Material:" + Material + ","
        + "}";
    }
}
}
