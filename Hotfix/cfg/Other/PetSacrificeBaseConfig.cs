/*
 * Decodes the pet sacrifice settings from a Bright ByteBuf: an open level with its tip, a slot
 * maximum, a list of awards used as the refresh cost, a list of integer weights and a notice
 * string. The constructor reads them in one fixed order, and DeserializePetSacrificeBaseConfig
 * wraps it. Resolve and TranslateText reach only the award elements in FlushSlotCost. ToString
 * renders both lists through StringUtil.CollectionToString.
 */
namespace cfg.Other
{

/// <summary>
/// 参数表
/// </summary>
public sealed class PetSacrificeBaseConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 324584643;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Scalars, then two counted lists, then the notice. The read order must stay identical to the
    /// write order.
    /// </summary>
    public PetSacrificeBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        PetSlotMax = _buf.ReadInt();
        {
            // The count from ReadSize is clamped to _buf.Size before the list is sized and filled.
            // For example, 3 means three Award_s records decoded in turn from the buffer.
            int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            FlushSlotCost = new System.Collections.Generic.List<cfg.Award_s>(n2);
            for(var i2 = 0 ; i2 < n2 ; i2++)
            {
                cfg.Award_s _v2;
                _v2 = cfg.Award_s.DeserializeAward_s(_buf);
                FlushSlotCost.Add(_v2);
            }
        }
        {
            // The weights are plain ints, so they are stored as read and take no part in Resolve
            // or TranslateText. A zero count yields an empty list.
            int n4 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            FlushPoolWgt = new System.Collections.Generic.List<int>(n4);
            for(var i4 = 0 ; i4 < n4 ; i4++)
            {
                int _v4;
                _v4 = _buf.ReadInt();
                FlushPoolWgt.Add(_v4);
            }
        }
        // Read after both lists, so it depends on the lists having consumed exactly their own
        // bytes.
        Notice = _buf.ReadString();
    }

    public static PetSacrificeBaseConfig DeserializePetSacrificeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.PetSacrificeBaseConfig(_buf);
    }

    /// <summary>
    /// 开启等级数
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 等级不足提示
    /// </summary>
    public string OpenLevelTip { get; private set; }
    /// <summary>
    /// Int with no summary. Its value is stored exactly as read.
    /// </summary>
    public int PetSlotMax { get; private set; }
    /// <summary>
    /// 刷新单个槽位消耗,[type,subtype,count]
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> FlushSlotCost { get; private set; }
    /// <summary>
    /// 灵兽血脉品质权重
    /// </summary>
    public System.Collections.Generic.List<int> FlushPoolWgt { get; private set; }
    public string Notice { get; private set; }

    /// <summary>
    /// Forwards the table map to each non-null award in FlushSlotCost.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in FlushSlotCost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in FlushSlotCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Produces "{ name:value,... }" with a trailing comma, rendering both lists as
        // collections.
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "PetSlotMax:" + PetSlotMax + ","
        + "FlushSlotCost:" + Bright.Common.StringUtil.CollectionToString(FlushSlotCost) + ","
        + "FlushPoolWgt:" + Bright.Common.StringUtil.CollectionToString(FlushPoolWgt) + ","
        + "Notice:" + Notice + ","
        + "}";
    }
}

}
