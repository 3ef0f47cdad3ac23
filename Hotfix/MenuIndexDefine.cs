using Global;

#region WindowsMenuDefine，菜单定义

/// <summary>
/// 菜单栏选项
/// </summary>
public static class MenuIndexDefine
{
    /// <summary>
    /// 制作引导
    /// </summary>
    public const int MAKE_CHECK = 11;
    /// <summary>
    /// 门扉
    /// </summary>
    public const int PORTAL = 13;
    /// <summary>
    /// 玩家信息
    /// </summary>
    public const int PLAYER_INFORMATION = 16;
    /// <summary>
    /// 遇敌自动
    /// </summary>
    public const int AUTO_ENCOUNTER_ENEMY = 17;
    /// <summary>
    /// 召唤同行
    /// </summary>
    public const int SUMMON_PARTNER = 19;
    /// <summary>
    /// 确认挂机
    /// </summary>
    public const int CONFIRM_AFK = 21;
    /// <summary>
    /// 商店
    /// </summary>
    public const int VENDER = 23;
    /// <summary>
    /// 日常活动
    /// </summary>
    public const int DAILY_ACTIVITY = 24;
    /// <summary>
    /// 挂机体验
    /// </summary>
    public const int TRY_AFK = 25;
    /// <summary>
    /// 整理道具
    /// </summary>
    public const int CLEAR_ITEM = 26;
    /// <summary>
    /// 捕获本地族印
    /// </summary>
    public const int FAMILY_SELF = 35;
    /// <summary>
    /// 捕获他人族印
    /// </summary>
    public const int FAMILY_NOSELF = 32;
    /// <summary>
    /// 离开队伍
    /// </summary>
    public const int LEAVE_GROUP = 30;
    /// <summary>
    /// 超级商店
    /// </summary>
    public const int SUPER_SHOP = 31;
    /// <summary>
    /// 取消遇敌自动
    /// </summary>
    public const int CANCEL_AUTO_ENCOUNTER_ENEMY = 999;
    /// <summary>
    /// 攻略（圣杯）
    /// </summary>
    public const int MISSION_GUIDE = 12;
    /// <summary>
    /// 排行榜
    /// </summary>
    public const int RANKING = 33;
    /// <summary>
    /// 摊位（废弃）
    /// </summary>
    public const int STALL = 103;
    /// <summary>
    /// 宠物公示（废弃）
    /// </summary>
    public const int PetPublicity = 125;
    /// <summary>
    /// 礼包商店（废弃）
    /// </summary>
    public const int SHOP = 126;
}
#endregion
