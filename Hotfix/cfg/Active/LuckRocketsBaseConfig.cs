/*
 * Decodes a settings row: Version, RunDay, an OnceCost list of plain ints, OnePrice, ItemId and
 * three strings. No field holds an Award_s, so Resolve and TranslateText are empty. OnceCost is
 * therefore left alone by both passes.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class LuckRocketsBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1276884391;
    /// <summary>
    /// Read order is fixed: two ints, then the OnceCost list, then OnePrice and ItemId, then the
    /// three strings. The OnceCost count is capped by Math.Min at the buffer's Size.
    /// </summary>
    public LuckRocketsBaseConfig(ByteBuf _buf) 
    {
        Version = _buf.ReadInt();
        RunDay = _buf.ReadInt();
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);OnceCost = new System.Collections.Generic.List<int>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { int _e2;  _e2 = _buf.ReadInt(); OnceCost.Add(_e2);}}
        // OnePrice and ItemId follow the list directly, so a miscounted OnceCost shifts both.
        OnePrice = _buf.ReadInt();
        ItemId = _buf.ReadInt();
        DrawTitle = _buf.ReadString();
        DrawMsg = _buf.ReadString();
        DetialMsg = _buf.ReadString();
    }

    public static LuckRocketsBaseConfig DeserializeLuckRocketsBaseConfig(ByteBuf _buf)
    {
        return new cfg.Active.LuckRocketsBaseConfig(_buf);
    }

    /// <summary>
    /// 版本号
    /// </summary>
    public int Version { get; private set; }
    /// <summary>
    /// 运营时长
    /// </summary>
    public int RunDay { get; private set; }
    public System.Collections.Generic.List<int> OnceCost { get; private set; }
    public int OnePrice { get; private set; }
    /// <summary>
    /// 给予物品
    /// </summary>
    public int ItemId { get; private set; }
    /// <summary>
    /// 获取界面标题
    /// </summary>
    public string DrawTitle { get; private set; }
    /// <summary>
    /// 获取界面描述
    /// </summary>
    public string DrawMsg { get; private set; }
    /// <summary>
    /// 活动详情描述
    /// </summary>
    public string DetialMsg { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because no field holds a nested object that needs table references.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Empty as well, so none of the three strings is translated here.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// OnceCost prints through CollectionToString; every other field prints directly.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Version:" + Version + ","
        + "RunDay:" + RunDay + ","
        + "OnceCost:" + Bright.Common.StringUtil.CollectionToString(OnceCost) + ","
        + "OnePrice:" + OnePrice + ","
        + "ItemId:" + ItemId + ","
        + "DrawTitle:" + DrawTitle + ","
        + "DrawMsg:" + DrawMsg + ","
        + "DetialMsg:" + DetialMsg + ","
        + "}";
    }
}
}
