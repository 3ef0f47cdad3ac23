/*
 * Reads the single settings record that TbCommonConfig wraps: ints, strings, int and byte and
 * string lists, and an int-to-int map, taken from a ByteBuf in one fixed order. The static factory
 * runs the constructor, ToString prints every field, and Resolve and TranslateText are empty.
 */
using System.Collections.Generic;
using System.Linq;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Common {
public sealed class CommonConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Each read advances the buffer, and every collection first reads a count capped at _buf.Size.
    /// An extra or missing read shifts all later settings.
    /// </summary>
    public CommonConfig(ByteBuf _buf) 
    {
        HpPoolValueTips = _buf.ReadInt();
        // The StopHookMoveMapID int list follows MpPoolValueTips.
        MpPoolValueTips = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);StopHookMoveMapID = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); StopHookMoveMapID.Add(_e0);}}
        // After PraySpecification comes FastEquipExceptMap, an int-to-int map with capacity
        // n0*3/2, so 4 entries reserve 6. A repeated key throws from Dictionary.Add.
        PraySpecification = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);FastEquipExceptMap = new System.Collections.Generic.Dictionary<int, int>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); FastEquipExceptMap.Add(_k0, _v0);}}
        // After this string, CustomOutlineColor reads one byte per element and WeakPassword reads
        // one string per element, each with its own count prefix.
        CustomNameColor = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);CustomOutlineColor = new System.Collections.Generic.List<byte>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { byte _e0;  _e0 = _buf.ReadByte(); CustomOutlineColor.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);WeakPassword = new System.Collections.Generic.List<string>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { string _e0;  _e0 = _buf.ReadString(); WeakPassword.Add(_e0);}}
        // Shuang11StartTime and Shuang11EndTime are plain ints. Nothing here checks that the start
        // precedes the end.
        Shuang11StartTime = _buf.ReadInt();
        Shuang11EndTime = _buf.ReadInt();
        HonorFameMin = _buf.ReadInt();
        PetRefinedTipsText = _buf.ReadString();
        PetRenovationTipsText = _buf.ReadString();
        // PetRandomTipsText is the last read in the layout.
        PetRandomTipsText = _buf.ReadString();
    }

    /// <summary>
    /// TbCommonConfig calls this exactly once after checking the row count.
    /// </summary>
    public static CommonConfig DeserializeCommonConfig(ByteBuf _buf)
    {
        return new cfg.Common.CommonConfig(_buf);
    }

    /// <summary>
    /// 兽魂提示数值
    /// </summary>

    public int HpPoolValueTips { get; private set; }
    public int MpPoolValueTips { get; private set; }
    /// <summary>
    /// 开启挂机需超过下列地图，防止被挤
    /// </summary>

    public System.Collections.Generic.List<int> StopHookMoveMapID { get; private set; }
    public string PraySpecification { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> FastEquipExceptMap { get; private set; }
    /// <summary>
    /// 十六进制转为RGBA通道参考文档
    /// </summary>

    public string CustomNameColor { get; private set; }
    /// <summary>
    /// 十六进制转为RGBA通道参考文档
    /// </summary>

    public System.Collections.Generic.List<byte> CustomOutlineColor { get; private set; }
    public System.Collections.Generic.List<string> WeakPassword { get; private set; }
    public int Shuang11StartTime { get; private set; }
    public int Shuang11EndTime { get; private set; }
    public int HonorFameMin { get; private set; }
    public string PetRefinedTipsText { get; private set; }
    public string PetRenovationTipsText { get; private set; }
    public string PetRandomTipsText { get; private set; }

    public const int __ID__ = 1183256624;
    /// <summary>
    /// Returns the __ID__ constant, the same value for every instance of this type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints the fields in declaration order, each followed by a comma. The lists and the map go
    /// through StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "HpPoolValueTips:" + HpPoolValueTips + ","
        + "MpPoolValueTips:" + MpPoolValueTips + ","
        + "StopHookMoveMapID:" + Bright.Common.StringUtil.CollectionToString(StopHookMoveMapID) + ","
        + "PraySpecification:" + PraySpecification + ","
        + "FastEquipExceptMap:" + Bright.Common.StringUtil.CollectionToString(FastEquipExceptMap) + ","
        + "CustomNameColor:" + CustomNameColor + ","
        + "CustomOutlineColor:" + Bright.Common.StringUtil.CollectionToString(CustomOutlineColor) + ","
        + "WeakPassword:" + Bright.Common.StringUtil.CollectionToString(WeakPassword) + ","
        + "Shuang11StartTime:" + Shuang11StartTime + ","
        + "Shuang11EndTime:" + Shuang11EndTime + ","
        + "HonorFameMin:" + HonorFameMin + ","
        + "PetRefinedTipsText:" + PetRefinedTipsText + ","
        + "PetRenovationTipsText:" + PetRenovationTipsText + ","
        + "PetRandomTipsText:" + PetRandomTipsText + ","
        + "}";
    }
}

}
