/// <summary>
/// 新按钮
/// </summary>
public static class NewsMenuDefine
{
    /// <summary>
    /// 闪光信箱
    /// </summary>
    public const int BlingMessage = 100;
    /// <summary>
    /// 培育信箱
    /// </summary>
    public const int BreedMessage = 101;
    /// <summary>
    /// 摊位
    /// </summary>
    public const int Stall = 103;
    /// <summary>
    /// 休眠状态-遇敌状态
    /// </summary>
    public const int EncounterState = 104;
    /// <summary>
    /// 迷你地图
    /// </summary>
    public const int MiniMap = 105;
    /// <summary>
    /// 新队伍状态消息
    /// </summary>
    public const int NewTeamMessage = 106;
    /// <summary>
    /// 幸运の转盘
    /// </summary>
    public const int Turntable = 107;
    /// <summary>
    /// 超级啵啵熊信箱
    /// </summary>
    public const int MammothMessage = 110;
    /// <summary>
    /// 三斗车（已弃用）
    /// </summary>
    public const int JoinBusTeam = 112;
    /// <summary>
    /// 防沉迷
    /// </summary>
    public const int Antiaddiction = 120;
    /// <summary>
    /// 玩家筛选
    /// </summary>
    public const int PlayerFilter = 123;
    /// <summary>
    /// 限界瞬间移动
    /// </summary>
    public const int WarpMap = 113;
    /// <summary>
    /// 宠物自动
    /// </summary>
    public const int AutoFight = 114;
    /// <summary>
    /// 远程助力
    /// </summary>
    public const int RemoteHelp = 115;
    /// <summary>
    /// 玩家数据获取
    /// </summary>
    public const int GetUerData = 116;
    /// <summary>
    /// 付费红点
    /// </summary>
    public const int PAY = 999;
}
