// Stand-in for the account (sign-in) web service, which is not rebuilt here: a plain loopback HTTP
// server taking the JSON forms NetManager.SendWeb posts ({"head":{"type":..},"data":{..}}). It
// keeps accounts in memory, checks them, lists the game servers (on this machine), keeps the battle
// records the game uploads and answers the small requests of the login screens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

public class AccountServiceStandIn : IDisposable
{
    readonly HttpListener m_Listener = new HttpListener();
    readonly Dictionary<string, string> m_Passwords = new Dictionary<string, string>();

    /// <summary>Port of the game server that the server list names.</summary>
    public int GamePort;
    public string Notice = "欢迎来到魔力世界";
    /// <summary>Billing: whether a payment order goes through. Only a test sets it.</summary>
    public bool Paid;
    /// <summary>Every request received, in order: its type and data.</summary>
    public readonly List<KeyValuePair<string, Dictionary<string, string>>> Received = new List<KeyValuePair<string, Dictionary<string, string>>>();
    /// <summary>The battle records uploaded, in order: the role's cdkey and the record.</summary>
    public readonly List<KeyValuePair<string, byte[]>> Battles = new List<KeyValuePair<string, byte[]>>();
    /// <summary>The check code last "texted" to each role (by uid), numbered from 100001; the game server checks them.</summary>
    public static readonly Dictionary<string, string> SentCodes = new Dictionary<string, string>();
    static int s_LastCode = 100000;

    public int Port { get; }
    public string Url => $"http://127.0.0.1:{Port}/";

    /// <summary>port 0 takes a free one.</summary>
    public AccountServiceStandIn(int gamePort = 0, int port = 0)
    {
        GamePort = gamePort;
        var probe = new TcpListener(IPAddress.Loopback, port);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        m_Listener.Prefixes.Add(Url);
        m_Listener.Start();
        new Thread(Loop) { IsBackground = true, Name = "AccountServiceStandIn" }.Start();
    }

    public static bool CodeSent(string uid, string code)
    {
        lock (SentCodes) return !string.IsNullOrEmpty(code) && SentCodes.TryGetValue(uid ?? "", out var sent) && sent == code;
    }

    public void AddAccount(string name, string pass)
    {
        lock (m_Passwords) m_Passwords[name] = pass;
    }

    /// <summary>The role of an account: one per account, its cdkey made from the name.</summary>
    public static string RoleOf(string name) => "role_" + name;

    void Loop()
    {
        while (m_Listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = m_Listener.GetContext(); }
            catch (Exception) { return; }
            string answer;
            try
            {
                var body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                var form = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(body);
                var type = form["head"]["type"];
                var data = form.TryGetValue("data", out var d) && d != null ? d : new Dictionary<string, string>();
                lock (Received) Received.Add(new KeyValuePair<string, Dictionary<string, string>>(type, data));
                answer = JsonConvert.SerializeObject(Answer(type, data));
            }
            catch (Exception e)
            {
                ctx.Response.StatusCode = 400;
                answer = e.Message;
            }
            var bytes = Encoding.UTF8.GetBytes(answer);
            try
            {
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { }
        }
    }

    object Answer(string type, Dictionary<string, string> data)
    {
        data.TryGetValue("name", out var name);
        data.TryGetValue("pass", out var pass);
        switch (type)
        {
            case "登录":
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(pass))
                    return Account(10014, "账号或密码不能为空", name);
                lock (m_Passwords)
                    if (!m_Passwords.TryGetValue(name, out var known) || known != pass)
                        return Account(0, "账号或密码错误", name);
                var login = Account(1, "登录成功", name);
                login["roles"] = new[] { new Dictionary<string, string> { ["cdkey"] = RoleOf(name), ["pass"] = pass } };
                return login;
            case "注册":
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(pass))
                    return Account(10014, "账号或密码不能为空", name);
                lock (m_Passwords)
                {
                    if (m_Passwords.ContainsKey(name))
                        return Account(0, "账号已存在", name);
                    m_Passwords[name] = pass;
                }
                return Account(1, "注册成功", name);
            case "修改密码":
                data.TryGetValue("newpass", out var newPass);
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(pass) || string.IsNullOrEmpty(newPass))
                    return Account(10014, "账号或密码不能为空", name);
                lock (m_Passwords)
                {
                    if (!m_Passwords.TryGetValue(name, out var old) || old != pass)
                        return Account(0, "账号或密码错误", name);
                    m_Passwords[name] = newPass;
                }
                return Account(1, "密码修改成功", name);
            case "服务器列表":
                return new Dictionary<string, object>
                {
                    ["ListServer"] = new[]
                    {
                        new Dictionary<string, object>
                        {
                            ["GroupId"] = 1, ["GroupName"] = "推荐",
                            ["Servers"] = new[] { new Dictionary<string, object> { ["host"] = "127.0.0.1", ["port"] = GamePort, ["name"] = "本机一区", ["serverid"] = 1 } },
                        },
                    },
                };
            case "网关":
                // The one game server on this machine is the group's only gate.
                return new[] { new Dictionary<string, int> { ["port"] = GamePort, ["connect_count"] = 0 } };
            case "公告":
                return new Dictionary<string, string> { ["msg"] = Notice };
            case "QQ":
                return new Dictionary<string, string> { ["qq_group"] = Url + "group", ["qq_support"] = Url + "support", ["qq_guide"] = Url + "guide" };
            case "验证码":
                data.TryGetValue("tel", out var tel);
                if (tel == null || tel.Length != 11)
                    return new Dictionary<string, string> { ["state"] = "0", ["msg"] = "手机号码错误" };
                // No text message goes out: the code is written to the console instead.
                var sent = Interlocked.Increment(ref s_LastCode).ToString();
                lock (SentCodes) SentCodes[data.TryGetValue("uid", out var uid) ? uid ?? "" : ""] = sent;
                Console.WriteLine($"check code {sent} to {tel}");
                return new Dictionary<string, string> { ["state"] = "1", ["msg"] = "验证码已发送" };
            case "createPayOrder":
                // Billing stand-in: an order is refused as unpaid unless a test's own call set Paid;
                // a paid one answers with the code to scan.
                return Paid
                    ? new Dictionary<string, string> { ["state"] = "1", ["msg"] = "", ["trade_no"] = data["orderNo"], ["type"] = "ALI_SCAN_PAY", ["urltype"] = "qrcode", ["url"] = Url + "pay/" + data["orderNo"] }
                    : new Dictionary<string, string> { ["state"] = "0", ["msg"] = "订单未支付" };
            case "SaveBattle":
                data.TryGetValue("cdkey", out var cdkey);
                data.TryGetValue("info", out var info);
                if (string.IsNullOrEmpty(cdkey) || string.IsNullOrEmpty(info))
                    return new Dictionary<string, string> { ["state"] = "0", ["msg"] = "没有战斗数据" };
                lock (Battles) Battles.Add(new KeyValuePair<string, byte[]>(cdkey, Convert.FromBase64String(info)));
                return new Dictionary<string, string> { ["state"] = "1", ["msg"] = "" };
            default:
                return new Dictionary<string, string> { ["state"] = "0", ["msg"] = "未知请求" };
        }
    }

    static Dictionary<string, object> Account(int state, string msg, string name) =>
        new Dictionary<string, object> { ["state"] = state, ["msg"] = msg, ["name"] = name };

    public void Dispose()
    {
        try { m_Listener.Stop(); m_Listener.Close(); } catch (Exception) { }
    }
}
