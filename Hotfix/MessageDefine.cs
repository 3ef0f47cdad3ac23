public enum MessageCode // NetWorkCode对应协议读表
{
    /// <summary>
    /// Implicit values from 0, in declaration order.
    /// </summary>
    JSGH,   // 角色管理
    ZYGH,   // 专业管理
    EJMJ,   // 二级密钥
    SCRW,   // 删除任务
    FKYZ,   // 风控验证
    YZDL,   // 远征队伍
    XGMM,   // 修改密码
    CJZH,   // 创建账号
    HSCW,   // 海市出王
}

public enum MessageNotify // 区分是否是服务器发来的信息
{
    /// <summary>
    /// Client is 0, so a default value counts as a client message.
    /// </summary>
    Client, // 客户端发来的信息
    Server,  // 服务器发来的信息
}
