using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using Google.Protobuf;
using UnityEngine;

/// <summary>
/// The connection to the game server. Each message travels as one frame: a 4-byte big-endian
/// length of what follows, the 4-byte big-endian message id (LSSPROTO), then the protobuf body.
/// Frames are read on a background thread and handed to the handlers registered for their id on
/// the main thread, once a frame (NetManagerBehaviour.Update).
/// </summary>
public class NetManager : Manager<NetManager>
{
    /// <summary>Largest frame accepted; a longer or shorter length marks a broken stream.</summary>
    public const int MaxFrame = 4 * 1024 * 1024;

    /// <summary>Id of the message being handled now; handlers that share code read it.</summary>
    public static LSSPROTO MsgType;

    public bool IsClientLogin;
    public bool IsKickFlag;

    /// <summary>
    /// Address of the web service (the service config's serviceMain.url) that SendWeb posts to;
    /// set when that config is read.
    /// </summary>
    public string WebUrl;

    static readonly HttpClient s_Web = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

    readonly Dictionary<LSSPROTO, Action<byte[]>> m_Handlers = new Dictionary<LSSPROTO, Action<byte[]>>();
    readonly Queue<KeyValuePair<LSSPROTO, byte[]>> m_Inbox = new Queue<KeyValuePair<LSSPROTO, byte[]>>();
    readonly Queue<Action> m_WebReplies = new Queue<Action>();
    readonly Dictionary<MessageCode, string> m_Tels = new Dictionary<MessageCode, string>();
    string m_WebAction;
    Dictionary<string, Dictionary<string, string>> m_WebForm;
    readonly Dictionary<string, long> m_TelCodeTimes = new Dictionary<string, long>();
    TcpClient m_Client;
    NetworkStream m_Stream;
    bool m_Lost;
    string m_Host;
    int m_Port;
    int m_ZoneId;
    GameObject m_Pump;

    public bool IsConnected => m_Client != null && m_Client.Connected && !m_Lost;

    /// <summary>Connects to the game server of the given zone and starts reading its frames.</summary>
    public bool Connect(string host, int port, int zoneId = 0)
    {
        Close();
        m_Host = host;
        m_Port = port;
        m_ZoneId = zoneId;
        try
        {
            m_Client = new TcpClient();
            m_Client.NoDelay = true;
            m_Client.Connect(host, port);
        }
        catch (SocketException e)
        {
            Debug.LogError($"NetManager: connect {host}:{port} failed: {e.Message}");
            m_Client = null;
            return false;
        }
        m_Stream = m_Client.GetStream();
        m_Lost = false;
        var client = m_Client;
        new Thread(() => ReadLoop(client)) { IsBackground = true, Name = "NetManager" }.Start();
        EnsurePump();
        return true;
    }

    /// <summary>Makes sure an object gives Dispatch its turn each frame.</summary>
    void EnsurePump()
    {
        if (m_Pump != null) return;
        m_Pump = new GameObject("NetManager");
        m_Pump.AddComponent<NetManagerBehaviour>();
        UnityEngine.Object.DontDestroyOnLoad(m_Pump);
    }

    /// <summary>Connects again to the last server; on success every manager is told.</summary>
    public bool ReConnect()
    {
        if (m_Host == null || !Connect(m_Host, m_Port, m_ZoneId)) return false;
        ManagerMaster.OnReConnectAllManager();
        return true;
    }

    public void Close()
    {
        m_Lost = true;
        m_Client?.Close();
        m_Client = null;
        m_Stream = null;
        lock (m_Inbox) m_Inbox.Clear();
    }

    public void SendMessage(LSSPROTO id, IMessage msg)
    {
        if (!IsConnected)
        {
            Debug.LogWarning($"NetManager: {id} not sent, no connection");
            return;
        }
        byte[] body = msg.ToByteArray();
        byte[] frame = new byte[8 + body.Length];
        WriteInt(frame, 0, body.Length + 4);
        WriteInt(frame, 4, (int)id);
        Buffer.BlockCopy(body, 0, frame, 8, body.Length);
        try
        {
            lock (m_Client) m_Stream.Write(frame, 0, frame.Length);
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException)
        {
            m_Lost = true;
        }
    }

    public void Register(LSSPROTO id, Action<byte[]> handler)
    {
        m_Handlers.TryGetValue(id, out var old);
        m_Handlers[id] = old + handler;
    }

    public void Unregister(LSSPROTO id)
    {
        m_Handlers.Remove(id);
    }

    public static T ReadMsg<T>(byte[] data) where T : IMessage<T>, new()
    {
        var msg = new T();
        msg.MergeFrom(data);
        return msg;
    }

    /// <summary>
    /// Starts the form of a web request for the given action; callers fill its "data" part, then
    /// call SendWeb.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> GetWWWFrom(string action)
    {
        m_WebAction = action;
        m_WebForm = new Dictionary<string, Dictionary<string, string>> { ["data"] = new Dictionary<string, string>() };
        return m_WebForm;
    }

    /// <summary>
    /// Posts the form of the last GetWWWFrom to the web service: the action and its data as JSON.
    /// When a reply is wanted, the callback gets on the main thread whether the request succeeded
    /// and the reply body.
    /// </summary>
    public void SendWeb(Action<bool, string> callback = null, bool needReply = false)
    {
        if (m_WebForm == null) return;
        EnsurePump();
        var fields = new Dictionary<string, string> { ["action"] = m_WebAction, ["data"] = JsonSerializer.Serialize(m_WebForm["data"]) };
        m_WebForm = null;
        Action<bool, string> reply = needReply ? callback : null;
        if (string.IsNullOrEmpty(WebUrl))
        {
            Debug.LogWarning($"NetManager: web request {fields["action"]} not sent, no web service address");
            if (reply != null) lock (m_WebReplies) m_WebReplies.Enqueue(() => reply(false, ""));
            return;
        }
        s_Web.PostAsync(WebUrl, new FormUrlEncodedContent(fields)).ContinueWith(task =>
        {
            bool ok = task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && task.Result.IsSuccessStatusCode;
            string body = ok ? task.Result.Content.ReadAsStringAsync().Result : "";
            if (reply != null) lock (m_WebReplies) m_WebReplies.Enqueue(() => reply(ok, body));
        });
    }

    /// <summary>Asks the web service to send a verification code of the given kind to a phone.</summary>
    public void SendCode(MessageCode type, string tel, string uid, Action<bool, string> callback)
    {
        var form = GetWWWFrom("sendCode");
        form["data"]["type"] = ((int)type).ToString();
        form["data"]["tel"] = tel;
        form["data"]["uid"] = uid;
        SendWeb(callback, true);
    }

    /// <summary>
    /// Runs on the main thread: hands every frame received so far to its handlers, then web
    /// replies to their callbacks, then reports a lost connection to all managers.
    /// </summary>
    public void Dispatch()
    {
        while (true)
        {
            KeyValuePair<LSSPROTO, byte[]> item;
            lock (m_Inbox)
            {
                if (m_Inbox.Count == 0) break;
                item = m_Inbox.Dequeue();
            }
            if (!m_Handlers.TryGetValue(item.Key, out var handler)) continue;
            MsgType = item.Key;
            try
            {
                handler(item.Value);
            }
            catch (Exception e)
            {
                Debug.LogError($"NetManager: handler of {item.Key} failed: {e}");
            }
        }
        while (true)
        {
            Action reply;
            lock (m_WebReplies)
            {
                if (m_WebReplies.Count == 0) break;
                reply = m_WebReplies.Dequeue();
            }
            reply();
        }
        if (m_Lost && m_Client != null)
        {
            Close();
            ManagerMaster.DisConnectAllManager();
        }
    }

    void ReadLoop(TcpClient client)
    {
        var stream = client.GetStream();
        var head = new byte[8];
        try
        {
            while (true)
            {
                if (!ReadFully(stream, head, 8)) break;
                int length = ReadInt(head, 0);
                if (length < 4 || length > MaxFrame) break;
                var body = new byte[length - 4];
                if (!ReadFully(stream, body, body.Length)) break;
                lock (m_Inbox)
                {
                    if (client != m_Client) return;
                    m_Inbox.Enqueue(new KeyValuePair<LSSPROTO, byte[]>((LSSPROTO)ReadInt(head, 4), body));
                }
            }
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
        {
        }
        if (client == m_Client)
        {
            m_Lost = true;
            client.Close();
        }
    }

    static bool ReadFully(Stream stream, byte[] buffer, int count)
    {
        int read = 0;
        while (read < count)
        {
            int n = stream.Read(buffer, read, count - read);
            if (n <= 0) return false;
            read += n;
        }
        return true;
    }

    static void WriteInt(byte[] buffer, int offset, int value)
    {
        buffer[offset] = (byte)(value >> 24);
        buffer[offset + 1] = (byte)(value >> 16);
        buffer[offset + 2] = (byte)(value >> 8);
        buffer[offset + 3] = (byte)value;
    }

    static int ReadInt(byte[] buffer, int offset)
    {
        return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
    }

    public int GetZoneId() => m_ZoneId;

    /// <summary>Phone number last bound for a kind of check (login, bind, ...).</summary>
    public string GetTel(MessageCode type) => m_Tels.TryGetValue(type, out var tel) ? tel : "";

    public void SetTel(MessageCode type, string tel) => m_Tels[type] = tel;

    /// <summary>Unix time before which no new code may be asked for this number and kind.</summary>
    public long GetTelCodeTime(string tel, MessageCode type) => m_TelCodeTimes.TryGetValue(type + ":" + tel, out var t) ? t : 0;

    public void SetTelCodeTime(string tel, MessageCode type, long time) => m_TelCodeTimes[type + ":" + tel] = time;

    protected override void OnDisConnect()
    {
        Close();
    }

    protected override void OnDestroy()
    {
        Close();
        m_Handlers.Clear();
        if (m_Pump != null) UnityEngine.Object.Destroy(m_Pump);
        m_Pump = null;
    }
}

/// <summary>Gives NetManager its main-thread turn each frame.</summary>
public class NetManagerBehaviour : MonoBehaviour
{
    void Update()
    {
        Manager<NetManager>.Instance.Dispatch();
    }
}
