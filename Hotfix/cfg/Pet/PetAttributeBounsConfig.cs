/*
 * Holds one row of an attribute bonus table keyed by Id, with a Bonus list of ints and a Detail
 * string, all read from a ByteBuf by the constructor. The static Deserialize method only forwards
 * to that constructor. Resolve and TranslateText have empty bodies.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:属性加成表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetAttributeBounsConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -77160797;


    /// <summary>
    /// Reads Id, then the Bonus count (capped at the buffer's Size) and that many ints, then
    /// Detail. The list takes whatever length the data holds, and nothing here checks it against
    /// the five entries the property comment mentions.
    /// </summary>
    public PetAttributeBounsConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Bonus = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); Bonus.Add(__var_1);}}
        {string __var_1; __var_1 = _buf.ReadString(); Detail = __var_1;}
    }

    public static PetAttributeBounsConfig DeserializePetAttributeBounsConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetAttributeBounsConfig(_buf);
    }

    /// <summary>
    /// 器灵阶数
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 五条属性加成
    ///  <br>导出: 导出</br>
    /// </summary>
    public System.Collections.Generic.List<int> Bonus { get; private set; }
    /// <summary>
    /// 描述
    ///  <br>导出: 导出</br>
    /// </summary>
    public string Detail { get; private set; }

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
        + "Bonus:" + Bright.Common.StringUtil.CollectionToString(Bonus) + ","
        + "Detail:" + Detail + ","
        + "}";
    }
}
}
