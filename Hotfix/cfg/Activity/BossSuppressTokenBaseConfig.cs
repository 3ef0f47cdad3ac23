/*
 * Holds one row read from a ByteBuf in this order: an int, two nested Award_s prices and two
 * Vector2 positions. Resolve and TranslateText pass through to the two Award_s values. Their
 * cross-table links and text are therefore handled in a second pass after all tables are loaded.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Activity
{
public sealed class BossSuppressTokenBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Award_s's own deserializer reads each price and uses up however many bytes that type needs.
    /// The Vector2 reads then start where the second price stops.
    /// </summary>
    public BossSuppressTokenBaseConfig(ByteBuf _buf) 
    {
        NpcId = _buf.ReadInt();
        BuyPrice1 = Award_s.DeserializeAward_s(_buf);
        BuyPrice2 = Award_s.DeserializeAward_s(_buf);
        MapInfo = _buf.ReadUnityVector2();
        RefreshPos = _buf.ReadUnityVector2();
    }

    public static BossSuppressTokenBaseConfig DeserializeBossSuppressTokenBaseConfig(ByteBuf _buf)
    {
        return new cfg.Activity.BossSuppressTokenBaseConfig(_buf);
    }

    /// <summary>
    ///出现的npcId
    /// </summary>
    public int NpcId { get; private set; }
    /// <summary>
    ///购买第一阶段强盗令牌价格
    /// </summary>
    public Award_s BuyPrice1 { get; private set; }
    /// <summary>
    ///购买第二阶段强盗令牌价格
    /// </summary>
    public Award_s BuyPrice2 { get; private set; }
    /// <summary>
    ///Npc出现在地图的坐标（x,y）
    /// </summary>
    public UnityEngine.Vector2 MapInfo { get; private set; }
    /// <summary>
    ///Npc出现可刷新位置(x,y)
    /// </summary>
    public UnityEngine.Vector2 RefreshPos { get; private set; }

    public const int __ID__ = -1719349173;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The ?. skips a null price, so a missing award is passed over here instead of throwing.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        BuyPrice1?.Resolve(_tables);
        BuyPrice2?.Resolve(_tables);
    }

    /// <summary>
    /// This follows the same order and null handling as Resolve, but applies the translator
    /// instead.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        BuyPrice1?.TranslateText(translator);
        BuyPrice2?.TranslateText(translator);
    }

    public override string ToString()
    {
        return "{ "
        + "NpcId:" + NpcId + ","
        + "BuyPrice1:" + BuyPrice1 + ","
        + "BuyPrice2:" + BuyPrice2 + ","
        + "MapInfo:" + MapInfo + ","
        + "RefreshPos:" + RefreshPos + ","
        + "}";
    }
}
}
