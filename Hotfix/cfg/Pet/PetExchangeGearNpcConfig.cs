/*
 * Holds one row of an exchange NPC table whose only value is an Id, which the constructor reads as
 * a single int from a ByteBuf.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物兑换npc配置表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetExchangeGearNpcConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 2114002337;


    public PetExchangeGearNpcConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
    }

    public static PetExchangeGearNpcConfig DeserializePetExchangeGearNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetExchangeGearNpcConfig(_buf);
    }

    /// <summary>
    /// 兑换NPC ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Produces "{ Id:" plus the value plus ",}", so Id 5 prints as "{ Id:5,}".
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
