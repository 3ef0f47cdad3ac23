/// <summary>
/// Holds uint sprite ids as compile-time constants, grouped as cursors, reaction icons, battle
/// element and status buff sprites, a damage sprite, defensive buff sprites, and thrown-object
/// sprites with their shadows. Because they are const, every assembly that reads them compiles the
/// number in, so a changed value takes effect there only after that assembly is rebuilt. No two
/// constants share a value, so mapping an id back to its name is unambiguous.
/// </summary>
public static class MapSpriteDefine
{
    //この値を超えるとクソ重くなる。クリックエフェクトも設定値を超えると処理をやめるように制御しておく。
    //这个值超出的话会特别重。点击效果超出设定值时要注意控制不进行处理。

    public const uint CURSOR_MOUSE = 22000;                         // マウスカーソル[鼠标按钮]
    /// <summary>
    /// The two cursor ids are adjacent, 22000 and 22001; the type is uint, so comparing one with an
    /// int widens both to long.
    /// </summary>
    public const uint CURSOR_GRID = 22001;                          // グリッドカーソル[网格按钮]

    /// <summary>
    /// Icon ids come from two ranges, 22xxx and 265xx, and are not declared in ascending order, so
    /// no loop over one numeric span covers them all.
    /// </summary>
    public const uint ICON_CHAT = 26500;                            // 会話中アイコン[会话中的图标]
    public const uint ICON_COME_ON = 22339;                         // 加油！[加油!]
    public const uint ICON_GO = 22338;                              // 走れ！[跑起来!]
    public const uint ICON_WATCHING = 26503;                        // 見てるぞ！[我看着呢!]
    public const uint ICON_MISS = 22331;                            // ミス！（MISS）[失误!(漏)]
    public const uint ICON_STEAL = 22332;                           // 盗まれる[被盗走]
    public const uint ICON_FAIL = 22333;                            // 失敗！（取引）[失败!(交易)]
    public const uint ICON_GET = 26506;                             // 拾ったぞ！[捡到了!]
    public const uint ICON_KILL = 22403;                            // プレイヤーを追っている[追玩家的]
    public const uint ICON_COUNTER = 26507;                         // 怒っているアイコン[生气的图标]
    public const uint ICON_DANGER = 22330;                          // 痛え！（ダメージを受けた）[好痛!(受伤了)]
    public const uint ICON_WARNING = 22344;                         // 注意！[注意!]
    public const uint ICON_NO = 22334;                              // いやっ！（拒否）[不!(拒绝)]
    public const uint ICON_ESCAPE = 22320;                          // 逃げるぞ！[逃走!]
    public const uint ICON_WEAPON_CHANGE = 22321;                   // 武器交換[武器交換]
    public const uint ICON_POSITION_CHANGE = 22322;                 // ポジションチェンジ[位置更改]
    public const uint ICON_CAPTURE = 26512;                         // 確保！（仲間 / 既存 / 自キャラ）[确保！(同伴/既存/自身角色)]
    public const uint ICON_LEAVE = 26513;                           // 手放す（排除）[手松开(排除)]
    public const uint ICON_BREAK = 22328;                           // やった！（勝利 / 成功）[太好啦！(胜利/成功)]
    public const uint ICON_INJURY = 22329;                          // 致命的！[致命!]
    public const uint ICON_GUARD_BREAK = 22341;                     // 防御無視（防御破り）[防御无视(破防)]
    public const uint ICON_GOLD_BREAK = 22342;                      // フルスイング（ゴールドブレーク）[大幅挥砍(金色断开)]
    public const uint ICON_ENERGY_BREAK = 22343;                    // ミーバディレジーダー（エネルギー破り）[Me Buddy Resi Daejeon(能量破坏)]
    public const uint ICON_CRUSH = 26515;                           // 妨害する[妨害]
    public const uint ICON_CAPTURE_UP = 26516;                      // 確保しておけ！[请确保好！]

    /// <summary>
    /// The four element buffs fill 110089 to 110092 with no gaps, but declared order (earth, water,
    /// fire, wind) differs from numeric order, which starts at WATER.
    /// </summary>
    public const uint SPR_BATTLE_EARTH = 110092;                    // 大地属性バフ[大地属性阻碍]
    public const uint SPR_BATTLE_WATER = 110089;                    // 水晶属性バフ[水晶属性阻碍]
    public const uint SPR_BATTLE_FIRE = 110090;                     // 火焰属性バフ[火焰属性阻碍]
    public const uint SPR_BATTLE_WIND = 110091;                     // 疾風属性バフ[疾风属性阻碍]
    public const uint SPR_BATTLE_SILENCE = 110155;                  //  [沉默]
    /// <summary>
    /// POISON through FORGOT run from 110075 to 110080 in declared order, one apart.
    /// </summary>
    public const uint SPR_POISON = 110075;                          // 毒バフ[毒阻碍]
    public const uint SPR_SLEEP = 110076;                           // 眠りバフ[睡眠阻碍]
    public const uint SPR_STONE = 110077;                           // 石化バフ[石化阻碍]
    public const uint SPR_DRUNK = 110078;                           // 酔いバフ[酔い阻碍]
    public const uint SPR_CONF = 110079;                            // 混乱バフ[混乱阻碍]
    public const uint SPR_FORGOT = 110080;                          // 物忘れバフ[忘れ物阻碍]
    public const uint SPR_REVERSE = 110152;                         // 属性逆転[属性逆转]
    /// <summary>
    /// These five sit in the 101xxx range, apart from the 110xxx buffs around them, so a test for
    /// 110xxx ids misses them.
    /// </summary>
    public const uint SPR_WEAKEN = 101420;                          // 弱体[弱体]
    public const uint SPR_DEEP_POISON = 101417;                     // 猛毒[剧毒]
    public const uint SPR_BARRIER = 101421;                         // 御魂の天鏡[御魂の天鏡]
    public const uint SPR_NOCAST = 101419;                          // 法術禁[法术禁]
    public const uint SPR_POISON_SPREAD = 101702;                   // 毒のワラワラ[毒草草]

    public const uint CG_HIT_MARK_00 = 25500;                       // ダメージ用のスプライト[伤害用文字]

    /// <summary>
    /// GUARD, at 110000, is the lowest 110xxx id; SPECIAL_GUARD and MAGIC_GUARD are adjacent at
    /// 110098 and 110099.
    /// </summary>
    public const uint SPR_CRITICAL = 110008;                        // 見切りバフ[看准阻碍]
    public const uint SPR_GUARD = 110000;                           // 防御バフ[防御阻碍]
    public const uint SPR_SPECIAL_GUARD = 110098;                   // 特殊防御バフ[特殊防御阻碍]
    public const uint SPR_MAGIC_GUARD = 110099;                     // 魔力防御バフ[魔力防御阻碍]
    public const uint SPR_DEATH_STAR = 110169;                      //[亡魂星 ] 

    /// <summary>
    /// Left and right stone ids are consecutive, 25783 and 25784, just below STONE.
    /// </summary>
    public const uint STONE_LEFT = 25783;                           // 石左[石左]
    public const uint STONE_RIGHT = 25784;                          // 石右[石右]

    public const uint STONE = 25785;                                // 石[石]
    public const uint STONE_SHADOW = 25786;                         // 石影[石影]
    /// <summary>
    /// Shadow ids follow no single offset: ARROW 22062 to ARROR_SHADOW 22078 and KNIFF 22102 to
    /// KNIFF_SHADOW 22118 are +16, but STONE 25785 to STONE_SHADOW 25786 is +1, so read each shadow
    /// constant instead of computing it.
    /// </summary>
    public const uint ARROW = 22062;                                // 矢弓[弓箭]
    public const uint ARROR_SHADOW = 22078;                         // 矢弓影[弓箭影]
    public const uint KNIFF = 22102;                                // 兵ナイフ[兵刃]
    public const uint KNIFF_SHADOW = 22118;                         // 兵ナイフ影[兵刃影]
}
