using System;
using cfg.Active;

/// <summary>
/// A request from another player (trade, team invite ...) that RoleManager.OnEvent hands on with
/// ROLE_TYPE_EVENT.APPLY_INFO: the asker's role, the request type and what accepting or refusing does.
/// </summary>
public class ApplyInfo
{
    public int role;
    public APPLY_TYPE type;
    public Action onAgree;
    public Action onRefuse;

    public ApplyInfo(int role, APPLY_TYPE type, Action onAgree, Action onRefuse)
    {
        this.role = role;
        this.type = type;
        this.onAgree = onAgree;
        this.onRefuse = onRefuse;
    }
}
