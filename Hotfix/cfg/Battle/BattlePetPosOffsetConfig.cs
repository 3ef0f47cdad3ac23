/*
 * Reads one record of an int AnimId, a float offset list and a float Scale from a ByteBuf. The
 * static factory runs the constructor and ToString prints the fields. Resolve and TranslateText
 * change nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Battle {
/// <summary>
/// 宠物位置偏移配置
/// </summary>
public sealed class BattlePetPosOffsetConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// PosOffset has its own count prefix, capped at _buf.Size. An empty list still consumes that
    /// prefix before Scale is read.
    /// </summary>
    public BattlePetPosOffsetConfig(ByteBuf _buf) 
    {
        AnimId = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);PosOffset = new System.Collections.Generic.List<float>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { float _e0;  _e0 = _buf.ReadFloat(); PosOffset.Add(_e0);}}
        // Scale comes after the whole list, so a wrong list count would shift this value.
        Scale = _buf.ReadFloat();
    }

    /// <summary>
    /// Runs the constructor, which advances _buf past this record.
    /// </summary>
    public static BattlePetPosOffsetConfig DeserializeBattlePetPosOffsetConfig(ByteBuf _buf)
    {
        return new cfg.Battle.BattlePetPosOffsetConfig(_buf);
    }

    /// <summary>
    /// 动作ID
    /// </summary>
    public int AnimId { get; private set; }
    /// <summary>
    /// 位置偏移
    /// </summary>
    public System.Collections.Generic.List<float> PosOffset { get; private set; }
    /// <summary>
    /// 比例
    /// </summary>
    public float Scale { get; private set; }

    public const int __ID__ = 1889433176;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints AnimId, PosOffset through StringUtil.CollectionToString, and Scale, each followed by
    /// a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "AnimId:" + AnimId + ","
        + "PosOffset:" + Bright.Common.StringUtil.CollectionToString(PosOffset) + ","
        + "Scale:" + Scale + ","
        + "}";
    }
}

}
