using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

/// <summary>
/// Account sign-in: checks the account with the account service (NetManager's web requests),
/// keeps the account's roles and the server list in DataCenterHotfix, lets the player pick a
/// server, then connects NetManager to it and enters the game.
/// </summary>
public class LoginManager : Manager<LoginManager>
{
    /// <summary>OperationAccount.state of a request the account service accepted.</summary>
    public const int STATE_OK = 1;

    public MEvent<LOGIN_TYPE_EVENT, object> OnEvent;
    /// <summary>Runs from the click on login until the game server lets the role in.</summary>
    public Stopwatch stopwatch = new Stopwatch();
    public Dictionary<string, string> QQUrlDic;
    public int GroupIndex;
    public int ServerIndex;

    private Timer m_LoadingTimer;
    private string m_LoadingMsg;
    private Action m_LoadingTimeout;
    private bool m_NoticeShown;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<LOGIN_TYPE_EVENT, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, OnSelectPlayerNoCallback);
    }

    /// <summary>The game server let the role in: the HUD around the map shows, and the hot keys open their screens.</summary>
    private void OnSelectPlayerNoCallback(byte[] data)
    {
        UIGroupLoader.ShowGroup("Main");
        _ = Manager<HotKeyCallBack>.Instance;
    }

    protected override void OnDisConnect()
    {
        CloseLoading();
    }

    protected override void OnDestroy()
    {
        CloseLoading();
        OnEvent.Destroy();
        OnEvent = null;
        QQUrlDic = null;
    }

    public GameServerInfo CurServer
    {
        get
        {
            var list = DataCenterHotfix.serverList?.ListServer;
            if (list == null || GroupIndex >= list.Count || ServerIndex >= list[GroupIndex].Servers.Count)
                return null;
            return list[GroupIndex].Servers[ServerIndex];
        }
    }

    #region account
    public void SendLogin(string account, string passwd)
    {
        stopwatch.Restart();
        var form = Manager<NetManager>.Instance.GetWWWFrom("登录");
        form["data"].Add("name", account);
        form["data"].Add("pass", passwd);
        OpenLoading(5, "服务器连接超时,请重试", null);
        Manager<NetManager>.Instance.SendWeb(OnLoginCallback, true);
    }

    public void SendRegister(string account, string passwd, string invite)
    {
        var form = Manager<NetManager>.Instance.GetWWWFrom("注册");
        form["data"].Add("name", account);
        form["data"].Add("pass", passwd);
        form["data"].Add("invite", invite);
        OpenLoading(5, "服务器连接超时,请重试", null);
        Manager<NetManager>.Instance.SendWeb(OnRegisterCallback, true);
    }

    public void SendChangePasswd(string account, string passwd, string newPasswd)
    {
        var form = Manager<NetManager>.Instance.GetWWWFrom("修改密码");
        form["data"].Add("name", account);
        form["data"].Add("pass", passwd);
        form["data"].Add("newpass", newPasswd);
        OpenLoading(5, "服务器连接超时,请重试", null);
        Manager<NetManager>.Instance.SendWeb(OnChangePasswdCallback, true);
    }

    /// <summary>
    /// Reads an account answer; a failed request or a refused state shows its message and gives null.
    /// </summary>
    private OperationAccount ReadAccount(bool flg, string json)
    {
        CloseLoading();
        if (!flg)
        {
            Manager<NotifyManager>.Instance.Tip("服务器连接超时,请重试", false);
            return null;
        }
        var info = JsonConvert.DeserializeObject<OperationAccount>(json);
        if (info.state != STATE_OK)
        {
            Manager<NotifyManager>.Instance.Tip(info.msg, false);
            return null;
        }
        return info;
    }

    private void OnLoginCallback(bool flg, string json)
    {
        var info = ReadAccount(flg, json);
        if (info == null)
        {
            stopwatch.Stop();
            return;
        }
        PlayerDataHolder.account = info.name;
        DataCenterHotfix.Instance.Account = new List<SignInRole>(info.roles ?? new SignInRole[0]);
        Manager<NetManager>.Instance.GetWWWFrom("服务器列表");
        Manager<NetManager>.Instance.SendWeb(OnServerListCallback, true);
    }

    private void OnServerListCallback(bool flg, string json)
    {
        if (!flg)
        {
            Manager<NotifyManager>.Instance.Tip("服务器连接超时,请重试", false);
            return;
        }
        DataCenterHotfix.serverList = JsonConvert.DeserializeObject<GameServerList>(json);
        UIManager.GetUIPanel<SelectServerPanel>().Open();
    }

    private void OnRegisterCallback(bool flg, string json)
    {
        var info = ReadAccount(flg, json);
        if (info == null)
            return;
        PlayerDataHolder.account = info.name;
        Manager<NotifyManager>.Instance.Tip(info.msg, false);
        OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_MAIN, null);
        OnEvent.Dispatch(LOGIN_TYPE_EVENT.UPDATE_ACCOUNT, null);
    }

    private void OnChangePasswdCallback(bool flg, string json)
    {
        var info = ReadAccount(flg, json);
        if (info == null)
            return;
        Manager<NotifyManager>.Instance.Tip(info.msg, false);
        OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOGIN_MAIN, null);
        OnEvent.Dispatch(LOGIN_TYPE_EVENT.UPDATE_ACCOUNT, null);
    }

    /// <summary>Mainland mobile numbers: 11 digits starting with 1 and 3-9.</summary>
    public bool ValidateMobileNumber(string number)
    {
        return !string.IsNullOrEmpty(number) && Regex.IsMatch(number, @"^1[3-9]\d{9}$");
    }
    #endregion

    #region server
    /// <summary>
    /// A server of the list was chosen: the list closes and the client connects to it with the
    /// account's first role.
    /// </summary>
    public void SelectServer(int groupIndex, int serverIndex)
    {
        GroupIndex = groupIndex;
        ServerIndex = serverIndex;
        OnEvent.Dispatch(LOGIN_TYPE_EVENT.SELECT_SERVER_CLOSE, null);
        EnterServer();
    }

    public void EnterServer()
    {
        var server = CurServer;
        var roles = DataCenterHotfix.Instance.Account;
        if (server == null || roles.Count == 0)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择服务器", false);
            return;
        }
        PlayerDataHolder.currentServerInfo = server;
        PlayerDataHolder.accountId = roles[0].cdkey;
        PlayerDataHolder.accountPwd = roles[0].pass;
        OnConnectCallback(Manager<NetManager>.Instance.Connect(server.host, server.port, server.serverid));
    }

    /// <summary>
    /// Connected: the role is announced to the game server (which answers with the role it lets
    /// in), the login screens close and the game begins.
    /// </summary>
    private void OnConnectCallback(bool flg)
    {
        if (!flg)
        {
            stopwatch.Stop();
            Manager<NotifyManager>.Instance.Tip("服务器连接超时,请重试", false);
            return;
        }
        var msg = new Proto_CS_SelectPlayerNo();
        msg.Cdkey = PlayerDataHolder.accountId;
        msg.Pass = PlayerDataHolder.accountPwd;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, msg);
        Manager<NetManager>.Instance.IsClientLogin = true;
        stopwatch.Stop();
        OnEvent.Dispatch(LOGIN_TYPE_EVENT.CLOSE_LOGIN, null);
        EventCenter.Instance.EnrerGame.Dispatch(ENRER_GAME_TYPE.SWITCH_GAME);
    }

    /// <summary>
    /// Leaves the game server and goes back to the login screen.
    /// </summary>
    public void SendLogout()
    {
        Manager<NetManager>.Instance.IsClientLogin = false;
        Manager<NetManager>.Instance.Close();
        ManagerMaster.DisConnectAllManager();
        UIManager.GetUIPanel<LoginPanel>().Open();
    }
    #endregion

    #region loading and notice
    /// <summary>
    /// Waits for an answer: past time seconds the wait ends with the message (and timeout),
    /// unless CloseLoading came first.
    /// </summary>
    public void OpenLoading(float time, string msg, Action timeout = null)
    {
        CloseLoading();
        m_LoadingMsg = msg;
        m_LoadingTimeout = timeout;
        m_LoadingTimer = Timer.Create(OnLoadingTimeout, time, 1);
        m_LoadingTimer.Start();
        OnEvent.Dispatch(LOGIN_TYPE_EVENT.LOADING, msg);
    }

    public bool IsLoading => m_LoadingTimer != null;

    public void CloseLoading()
    {
        if (m_LoadingTimer != null)
            OnEvent?.Dispatch(LOGIN_TYPE_EVENT.CLOSE_LOADING, null);
        m_LoadingTimer?.Destroy();
        m_LoadingTimer = null;
        m_LoadingTimeout = null;
    }

    private void OnLoadingTimeout()
    {
        var timeout = m_LoadingTimeout;
        CloseLoading();
        if (!string.IsNullOrEmpty(m_LoadingMsg))
            Manager<NotifyManager>.Instance.Tip(m_LoadingMsg, false);
        timeout?.Invoke();
    }

    /// <summary>Asks the account service for the bulletin and hands it to the login screens.</summary>
    public void OpenNoticePanel()
    {
        Manager<NetManager>.Instance.GetWWWFrom("公告");
        Manager<NetManager>.Instance.SendWeb(OnNoticeCallback, true);
    }

    /// <summary>The bulletin shows by itself once, the first time the login screen opens.</summary>
    public void AutoShowNotice()
    {
        if (m_NoticeShown)
            return;
        m_NoticeShown = true;
        OpenNoticePanel();
    }

    private void OnNoticeCallback(bool flg, string json)
    {
        if (!flg)
            return;
        var notice = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
        if (notice.TryGetValue("msg", out var msg) && !string.IsNullOrEmpty(msg))
            OnEvent.Dispatch(LOGIN_TYPE_EVENT.REFRESH_NOTICE, msg);
    }
    #endregion
}
