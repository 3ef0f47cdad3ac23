/*
 * Holds one row of a possible-parts table: an Id, a List of ints and a Cost of type Award_s. It is
 * the one type in this group with a nested bean, so its Resolve and TranslateText forward to Cost
 * instead of being empty.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:可能需求的部件
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetMergeMabyConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 2030359733;


    /// <summary>
    /// Cost is read last, by Award_s.DeserializeAward_s, which takes its own bytes from the same
    /// buffer after the Id and the list.
    /// </summary>
    public PetMergeMabyConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);List = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); List.Add(__var_1);}}
        {Cost = Award_s.DeserializeAward_s(_buf);}
    }

    public static PetMergeMabyConfig DeserializePetMergeMabyConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetMergeMabyConfig(_buf);
    }

    /// <summary>
    /// 部件
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 可能部件列表
    /// </summary>
    public System.Collections.Generic.List<int> List { get; private set; }
    /// <summary>
    /// 替代成本
    /// </summary>
    public Award_s Cost { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // The null-conditional call skips resolving when Cost is null instead of throwing.
        Cost?.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Passes the same translator down to Cost so that any text inside it is handled there.
        Cost?.TranslateText(translator);
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "List:" + Bright.Common.StringUtil.CollectionToString(List) + ","
        + "Cost:" + Cost + ","
        + "}";
    }
}
}
