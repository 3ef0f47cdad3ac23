/*
 * Reads a single record from a ByteBuf: four string-to-int dictionaries, an int and a string,
 * interleaved in a fixed order. Resolve and TranslateText do nothing here, so the record is
 * complete once the constructor returns. ToString prints every field.
 */
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Activity
{
   
public sealed class SkyDropGiftBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -831753996;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Read order is Enter, DropRate, TimerNotice, BroadMsgStr, TimerStart, TimerClose, and
    /// reordering these statements would misread every later field. Each dictionary block reads a
    /// count capped at _buf.Size and presizes the dictionary to one and a half times that count, so
    /// 4 entries give capacity 6. It then reads key-value pairs, and Dictionary.Add throws
    /// ArgumentException if the stream holds a duplicate key.
    /// </summary>
    public SkyDropGiftBaseConfig(ByteBuf _buf) 
    {
        {int n0 = System.Math.Min(_buf.ReadSize() , _buf.Size);Enter = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); Enter.Add(_k0, _v0);}}
        DropRate = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize() , _buf.Size);TimerNotice = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); TimerNotice.Add(_k0, _v0);}}
        BroadMsgStr = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize() , _buf.Size);TimerStart = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); TimerStart.Add(_k0, _v0);}}
        {int n0 = System.Math.Min(_buf.ReadSize() , _buf.Size);TimerClose = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); TimerClose.Add(_k0, _v0);}}
    }

    public static SkyDropGiftBaseConfig DeserializeSkyDropGiftBaseConfig(ByteBuf _buf)
    {
        return new cfg.Activity.SkyDropGiftBaseConfig(_buf);
    }

    /// <summary>
    /// 进入礼包
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> Enter { get; private set; }
    /// <summary>
    /// 掉落率
    /// </summary>
    public int DropRate { get; private set; }
    /// <summary>
    /// 计时公告
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> TimerNotice { get; private set; }
    /// <summary>
    /// Read between TimerNotice and TimerStart, and passed through unchanged by
    /// TbSkyDropGiftBaseConfig.BroadMsgStr.
    /// </summary>
    public string BroadMsgStr { get; private set; }
    /// <summary>
    /// 活动开启时发送公告时间
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> TimerStart { get; private set; }
    /// <summary>
    /// 活动结束时发送公告时间
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> TimerClose { get; private set; }

    /// <summary>
    /// No field here is handed to the tables, so calling this changes nothing.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Enter:" + Bright.Common.StringUtil.CollectionToString(Enter) + ","
        + "DropRate:" + DropRate + ","
        + "TimerNotice:" + Bright.Common.StringUtil.CollectionToString(TimerNotice) + ","
        + "BroadMsgStr:" + BroadMsgStr + ","
        + "TimerStart:" + Bright.Common.StringUtil.CollectionToString(TimerStart) + ","
        + "TimerClose:" + Bright.Common.StringUtil.CollectionToString(TimerClose) + ","
        + "}";
    }
}

}
