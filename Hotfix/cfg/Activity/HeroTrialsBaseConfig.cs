/*
 * Holds one small settings row read from a ByteBuf: an Award_s price followed by two ints. Resolve
 * and TranslateText forward only to the price, because it is the one nested bean.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Activity
{
/// <summary>
///購買
/// </summary>
public sealed class HeroTrialsBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The Award_s deserializer has to use exactly its own bytes, because the two int reads begin
    /// where it stops.
    /// </summary>
    public HeroTrialsBaseConfig(ByteBuf _buf) 
    {
        BuyPrice = Award_s.DeserializeAward_s(_buf);
        OpenLevel = _buf.ReadInt();
        OpenSystem = _buf.ReadInt();
    }

    /// <summary>
    /// The factory forwards to the constructor, which reads one row.
    /// </summary>
    public static HeroTrialsBaseConfig DeserializeHeroTrialsBaseConfig(ByteBuf _buf)
    {
        return new cfg.Activity.HeroTrialsBaseConfig(_buf);
    }

    /// <summary>
    ///报名价格
    /// </summary>
    public Award_s BuyPrice { get; private set; }
    /// <summary>
    ///开启战力
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    ///开启系统
    /// </summary>
    public int OpenSystem { get; private set; }

    public const int __ID__ = 1053147913;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The ?. skips a null price, so Resolve then has nothing to do.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        BuyPrice?.Resolve(_tables);
    }

    /// <summary>
    /// The translator reaches only the price. The int fields carry no text.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        BuyPrice?.TranslateText(translator);
    }

    public override string ToString()
    {
        return "{ "
        + "BuyPrice:" + BuyPrice + ","
        + "OpenLevel:" + OpenLevel + ","
        + "OpenSystem:" + OpenSystem + ","
        + "}";
    }
}
}
