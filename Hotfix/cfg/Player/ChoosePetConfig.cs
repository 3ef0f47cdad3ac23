/*
 * Holds one pet-slot row decoded from a Bright ByteBuf. TbChoosePetConfig reads each row through
 * DeserializeChoosePetConfig and keys it by Index.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Player
{
/// <summary>
///玩家选择宠物配置
/// </summary>
public sealed class ChoosePetConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1658395613;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads Index and then PetId as ints. The order must match the row layout, because swapping
    /// the two reads would silently exchange the two values.
    /// </summary>
    public  ChoosePetConfig(ByteBuf _buf) 
    {
        {Index = _buf.ReadInt();}
        {PetId = _buf.ReadInt();}
    }

    public static ChoosePetConfig DeserializeChoosePetConfig(ByteBuf _buf)
    {
        return new Player.ChoosePetConfig(_buf);
    }

    /// <summary>
    /// 宠物位的枚举
    /// </summary>
    public int Index { get; private set; }
    /// <summary>
    /// 宠物ID
    /// </summary>
    public int PetId { get; private set; }

   
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For Index 1 and PetId 1001 this yields "{ Index:1,PetId:1001,}", with a comma after the
        // last field too.
        return "{ "
        + "Index:" + Index + ","
        + "PetId:" + PetId + ","
        + "}";
    }
}

}
