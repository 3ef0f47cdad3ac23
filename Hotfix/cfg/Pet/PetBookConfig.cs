/*
 * Holds one row of a pet catalog table: Id, MapId, X and Y ints, Desc and From strings, and a
 * GetWay list of ints. The constructor reads all values from a ByteBuf, and the static Deserialize
 * method only wraps it. Resolve and TranslateText have empty bodies, so this class passes neither
 * Desc nor From to any translator.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物图鉴表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetBookConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1856930619;


    /// <summary>
    /// Four ints come first (Id, MapId, X, Y), then the two strings, then GetWay as a count capped
    /// at the buffer's Size followed by that many ints. Reading out of this order would make the
    /// string reads consume int bytes and shift every later field.
    /// </summary>
    public PetBookConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); MapId = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); X = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); Y = __var_0;}
        {string __var_0; __var_0 = _buf.ReadString(); Desc = __var_0;}
        {string __var_0; __var_0 = _buf.ReadString(); From = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);GetWay = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); GetWay.Add(__var_1);}}
    }

    public static PetBookConfig DeserializePetBookConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetBookConfig(_buf);
    }

    /// <summary>
    /// ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 地图ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int MapId { get; private set; }
    /// <summary>
    /// X
    ///  <br>导出: 导出</br>
    /// </summary>
    public int X { get; private set; }
    /// <summary>
    /// Y
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Y { get; private set; }
    /// <summary>
    /// 宠物详解
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Desc { get; private set; }
    /// <summary>
    /// 外观来源
    ///  <br>导出: 导出</br>
    /// </summary>
    public string From { get; private set; }
    /// <summary>
    /// 合成信息
    ///  <br>导出: 导出</br>
    /// </summary>
    public System.Collections.Generic.List<int> GetWay { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints all seven fields with a comma after each, and GetWay goes through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "MapId:" + MapId + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "Desc:" + Desc + ","
        + "From:" + From + ","
        + "GetWay:" + Bright.Common.StringUtil.CollectionToString(GetWay) + ","
        + "}";
    }
}
}
