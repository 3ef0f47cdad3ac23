/*
 * Holds one enemy AI row read from a ByteBuf as 41 integers: an id followed by four groups of ten
 * numbered values. The groups are stored one after another, not slot by slot: ten ATTRIBUTE
 * values, then ten OBJ, then ten ACTION, then ten AVES. This means the values for slot k of each
 * group lie ten reads apart in the buffer. The row holds no references or text, so Resolve and
 * TranslateText do nothing. ToString prints all 41 values.
 */
namespace cfg.Pet {
using Bright.Serialization;
using System.Collections.Generic;
using System;


/// <summary>
/// 敌方AI表
///</summary>
public sealed class EnemyAIConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads exactly 41 ints. The read position of any field is fixed by its place in this list, so
    /// adding, removing or reordering a line changes what every later property receives.
    /// </summary>
    public EnemyAIConfig(ByteBuf _buf) 
    {
        // The first int read is the row id.
        ENEMYAIID = _buf.ReadInt();
        // The ten ATTRIBUTE values come next, as the 2nd to 11th ints read, in slot order 1 to 10.
        ENEMYAIATTRIBUTE1 = _buf.ReadInt();
        ENEMYAIATTRIBUTE2 = _buf.ReadInt();
        ENEMYAIATTRIBUTE3 = _buf.ReadInt();
        ENEMYAIATTRIBUTE4 = _buf.ReadInt();
        ENEMYAIATTRIBUTE5 = _buf.ReadInt();
        ENEMYAIATTRIBUTE6 = _buf.ReadInt();
        ENEMYAIATTRIBUTE7 = _buf.ReadInt();
        ENEMYAIATTRIBUTE8 = _buf.ReadInt();
        ENEMYAIATTRIBUTE9 = _buf.ReadInt();
        ENEMYAIATTRIBUTE10 = _buf.ReadInt();
        // The OBJ group starts at the 12th int, so ENEMYAIOBJ1 is read ten ints after
        // ENEMYAIATTRIBUTE1 and ENEMYAIOBJ10 is the 21st int.
        ENEMYAIOBJ1 = _buf.ReadInt();
        ENEMYAIOBJ2 = _buf.ReadInt();
        ENEMYAIOBJ3 = _buf.ReadInt();
        ENEMYAIOBJ4 = _buf.ReadInt();
        ENEMYAIOBJ5 = _buf.ReadInt();
        ENEMYAIOBJ6 = _buf.ReadInt();
        ENEMYAIOBJ7 = _buf.ReadInt();
        ENEMYAIOBJ8 = _buf.ReadInt();
        ENEMYAIOBJ9 = _buf.ReadInt();
        ENEMYAIOBJ10 = _buf.ReadInt();
        // The ACTION group takes the 22nd to 31st ints; slot k of this group is read ten ints
        // after OBJ slot k.
        ENEMYAIACTION1 = _buf.ReadInt();
        ENEMYAIACTION2 = _buf.ReadInt();
        ENEMYAIACTION3 = _buf.ReadInt();
        ENEMYAIACTION4 = _buf.ReadInt();
        ENEMYAIACTION5 = _buf.ReadInt();
        ENEMYAIACTION6 = _buf.ReadInt();
        ENEMYAIACTION7 = _buf.ReadInt();
        ENEMYAIACTION8 = _buf.ReadInt();
        ENEMYAIACTION9 = _buf.ReadInt();
        ENEMYAIACTION10 = _buf.ReadInt();
        // The AVES group ends the row as the 32nd to 41st ints, so ENEMYAIAVES10 is the last value
        // read.
        ENEMYAIAVES1 = _buf.ReadInt();
        ENEMYAIAVES2 = _buf.ReadInt();
        ENEMYAIAVES3 = _buf.ReadInt();
        ENEMYAIAVES4 = _buf.ReadInt();
        ENEMYAIAVES5 = _buf.ReadInt();
        ENEMYAIAVES6 = _buf.ReadInt();
        ENEMYAIAVES7 = _buf.ReadInt();
        ENEMYAIAVES8 = _buf.ReadInt();
        ENEMYAIAVES9 = _buf.ReadInt();
        ENEMYAIAVES10 = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory used by table loaders; it only forwards to the constructor.
    /// </summary>
    public static EnemyAIConfig DeserializeEnemyAIConfig(ByteBuf _buf)
    {
        return new cfg.Pet.EnemyAIConfig(_buf);
    }

    /// <summary>
    /// AIID
    ///</summary>
    public int ENEMYAIID { get; private set; }
    /// <summary>
    /// 属性1施放概率
    ///</summary>
    public int ENEMYAIATTRIBUTE1 { get; private set; }
    /// <summary>
    /// 属性2施放概率
    ///</summary>
    public int ENEMYAIATTRIBUTE2 { get; private set; }
    /// <summary>
    /// 属性3施放概率
    ///</summary>
    public int ENEMYAIATTRIBUTE3 { get; private set; }
    /// <summary>
    /// 属性4施放概率
    ///</summary>
    public int ENEMYAIATTRIBUTE4 { get; private set; }
    /// <summary>
    /// 属性5施放概率
    ///</summary>
    public int ENEMYAIATTRIBUTE5 { get; private set; }
    /// <summary>
    /// 属性6施放概率
    ///</summary>
    public int ENEMYAIATTRIBUTE6 { get; private set; }
    /// <summary>
    /// 属性7施放概率
    ///</summary>
    public int ENEMYAIATTRIBUTE7 { get; private set; }
    /// <summary>
    /// 属性8施放概率
    ///</summary>
    public int ENEMYAIATTRIBUTE8 { get; private set; }
    /// <summary>
    /// 属性9施放概率
    ///</summary>
    public int ENEMYAIATTRIBUTE9 { get; private set; }
    /// <summary>
    /// 属性10施放概率
    ///</summary>
    public int ENEMYAIATTRIBUTE10 { get; private set; }
    /// <summary>
    /// 指定行动怪物1
    ///</summary>
    public int ENEMYAIOBJ1 { get; private set; }
    /// <summary>
    /// 指定行动怪物2
    ///</summary>
    public int ENEMYAIOBJ2 { get; private set; }
    /// <summary>
    /// 指定行动怪物3
    ///</summary>
    public int ENEMYAIOBJ3 { get; private set; }
    /// <summary>
    /// 指定行动怪物4
    ///</summary>
    public int ENEMYAIOBJ4 { get; private set; }
    /// <summary>
    /// 指定行动怪物5
    ///</summary>
    public int ENEMYAIOBJ5 { get; private set; }
    /// <summary>
    /// 指定行动怪物6
    ///</summary>
    public int ENEMYAIOBJ6 { get; private set; }
    /// <summary>
    /// 指定行动怪物7
    ///</summary>
    public int ENEMYAIOBJ7 { get; private set; }
    /// <summary>
    /// 指定行动怪物8
    ///</summary>
    public int ENEMYAIOBJ8 { get; private set; }
    /// <summary>
    /// 指定行动怪物9
    ///</summary>
    public int ENEMYAIOBJ9 { get; private set; }
    /// <summary>
    /// 指定行动怪物10
    ///</summary>
    public int ENEMYAIOBJ10 { get; private set; }
    /// <summary>
    /// 怪物行动方式1
    ///</summary>
    public int ENEMYAIACTION1 { get; private set; }
    /// <summary>
    /// 怪物行动方式2
    ///</summary>
    public int ENEMYAIACTION2 { get; private set; }
    /// <summary>
    /// 怪物行动方式3
    ///</summary>
    public int ENEMYAIACTION3 { get; private set; }
    /// <summary>
    /// 怪物行动方式4
    ///</summary>
    public int ENEMYAIACTION4 { get; private set; }
    /// <summary>
    /// 怪物行动方式5
    ///</summary>
    public int ENEMYAIACTION5 { get; private set; }
    /// <summary>
    /// 怪物行动方式6
    ///</summary>
    public int ENEMYAIACTION6 { get; private set; }
    /// <summary>
    /// 怪物行动方式7
    ///</summary>
    public int ENEMYAIACTION7 { get; private set; }
    /// <summary>
    /// 怪物行动方式8
    ///</summary>
    public int ENEMYAIACTION8 { get; private set; }
    /// <summary>
    /// 怪物行动方式9
    ///</summary>
    public int ENEMYAIACTION9 { get; private set; }
    /// <summary>
    /// 怪物行动方式10
    ///</summary>
    public int ENEMYAIACTION10 { get; private set; }
    /// <summary>
    /// 怪物施法概率1
    ///</summary>
    public int ENEMYAIAVES1 { get; private set; }
    /// <summary>
    /// 怪物施法概率2
    ///</summary>
    public int ENEMYAIAVES2 { get; private set; }
    /// <summary>
    /// 怪物施法概率3
    ///</summary>
    public int ENEMYAIAVES3 { get; private set; }
    /// <summary>
    /// 怪物施法概率4
    ///</summary>
    public int ENEMYAIAVES4 { get; private set; }
    /// <summary>
    /// 怪物施法概率5
    ///</summary>
    public int ENEMYAIAVES5 { get; private set; }
    /// <summary>
    /// 怪物施法概率6
    ///</summary>
    public int ENEMYAIAVES6 { get; private set; }
    /// <summary>
    /// 怪物施法概率7
    ///</summary>
    public int ENEMYAIAVES7 { get; private set; }
    /// <summary>
    /// 怪物施法概率8
    ///</summary>
    public int ENEMYAIAVES8 { get; private set; }
    /// <summary>
    /// 怪物施法概率9
    ///</summary>
    public int ENEMYAIAVES9 { get; private set; }
    /// <summary>
    /// 怪物施法概率10
    ///</summary>
    public int ENEMYAIAVES10 { get; private set; }

    /// <summary>
    /// Type id returned by GetTypeId; it is negative, which an int allows, and it must not collide
    /// with other bean ids.
    /// </summary>
    public const int __ID__ = -589432253;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because every field is a plain int, so there are no links to other tables to resolve.
    /// Calling it has no effect.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Empty because the row holds no strings, so there is nothing to translate.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints every field as name:value in declaration order. Each field is followed by a comma,
    /// the last included, so the output ends with ",}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "ENEMYAIID:" + ENEMYAIID + ","
        + "ENEMYAIATTRIBUTE1:" + ENEMYAIATTRIBUTE1 + ","
        + "ENEMYAIATTRIBUTE2:" + ENEMYAIATTRIBUTE2 + ","
        + "ENEMYAIATTRIBUTE3:" + ENEMYAIATTRIBUTE3 + ","
        + "ENEMYAIATTRIBUTE4:" + ENEMYAIATTRIBUTE4 + ","
        + "ENEMYAIATTRIBUTE5:" + ENEMYAIATTRIBUTE5 + ","
        + "ENEMYAIATTRIBUTE6:" + ENEMYAIATTRIBUTE6 + ","
        + "ENEMYAIATTRIBUTE7:" + ENEMYAIATTRIBUTE7 + ","
        + "ENEMYAIATTRIBUTE8:" + ENEMYAIATTRIBUTE8 + ","
        + "ENEMYAIATTRIBUTE9:" + ENEMYAIATTRIBUTE9 + ","
        + "ENEMYAIATTRIBUTE10:" + ENEMYAIATTRIBUTE10 + ","
        + "ENEMYAIOBJ1:" + ENEMYAIOBJ1 + ","
        + "ENEMYAIOBJ2:" + ENEMYAIOBJ2 + ","
        + "ENEMYAIOBJ3:" + ENEMYAIOBJ3 + ","
        + "ENEMYAIOBJ4:" + ENEMYAIOBJ4 + ","
        + "ENEMYAIOBJ5:" + ENEMYAIOBJ5 + ","
        + "ENEMYAIOBJ6:" + ENEMYAIOBJ6 + ","
        + "ENEMYAIOBJ7:" + ENEMYAIOBJ7 + ","
        + "ENEMYAIOBJ8:" + ENEMYAIOBJ8 + ","
        + "ENEMYAIOBJ9:" + ENEMYAIOBJ9 + ","
        + "ENEMYAIOBJ10:" + ENEMYAIOBJ10 + ","
        + "ENEMYAIACTION1:" + ENEMYAIACTION1 + ","
        + "ENEMYAIACTION2:" + ENEMYAIACTION2 + ","
        + "ENEMYAIACTION3:" + ENEMYAIACTION3 + ","
        + "ENEMYAIACTION4:" + ENEMYAIACTION4 + ","
        + "ENEMYAIACTION5:" + ENEMYAIACTION5 + ","
        + "ENEMYAIACTION6:" + ENEMYAIACTION6 + ","
        + "ENEMYAIACTION7:" + ENEMYAIACTION7 + ","
        + "ENEMYAIACTION8:" + ENEMYAIACTION8 + ","
        + "ENEMYAIACTION9:" + ENEMYAIACTION9 + ","
        + "ENEMYAIACTION10:" + ENEMYAIACTION10 + ","
        + "ENEMYAIAVES1:" + ENEMYAIAVES1 + ","
        + "ENEMYAIAVES2:" + ENEMYAIAVES2 + ","
        + "ENEMYAIAVES3:" + ENEMYAIAVES3 + ","
        + "ENEMYAIAVES4:" + ENEMYAIAVES4 + ","
        + "ENEMYAIAVES5:" + ENEMYAIAVES5 + ","
        + "ENEMYAIAVES6:" + ENEMYAIAVES6 + ","
        + "ENEMYAIAVES7:" + ENEMYAIAVES7 + ","
        + "ENEMYAIAVES8:" + ENEMYAIAVES8 + ","
        + "ENEMYAIAVES9:" + ENEMYAIAVES9 + ","
        + "ENEMYAIAVES10:" + ENEMYAIAVES10 + ","
        + "}";
    }
}

}
