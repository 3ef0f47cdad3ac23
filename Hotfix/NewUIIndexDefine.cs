/// <summary>
/// 角色模式
/// </summary>
public static class NewUIIndexDefine
{
    /// <summary>
    /// 附近
    /// </summary>
    public const int NEARBY = 2;
    /// <summary>
    /// 名片
    /// </summary>
    public const int CARD = 11;
    /// <summary>
    /// 组队
    /// </summary>
    public const int JOIN_PARTY = 12;
    /// <summary>
    /// PK
    /// </summary>
    public const int PK = 13;
    /// <summary>
    /// 助力
    /// </summary>
    public const int HELP = 14;
    /// <summary>
    /// 观战
    /// </summary>
    public const int WATCH = 15;
    /// <summary>
    /// 交易
    /// </summary>
    public const int TRADE = 16;
    /// <summary>
    /// 名片朻要
    /// </summary>
    public const int GET_CARD_INFO = 21;
    /// <summary>
    /// 组队朻要
    /// </summary>
    public const int GET_PARTY_INFO = 22;
    /// <summary>
    /// PK朻要
    /// </summary>
    public const int GET_PK_INFO = 23;
    /// <summary>
    /// 助力朻要
    /// </summary>
    public const int GET_HELP_INFO = 24;
    /// <summary>
    /// 观战朻要
    /// </summary>
    public const int GET_WATCH_INFO = 25;
    /// <summary>
    /// 交易朻要
    /// </summary>
    public const int GET_TRADE_INFO = 26;
}
