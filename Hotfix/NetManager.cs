using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Newtonsoft.Json;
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

    readonly Dictionary<LSSPROTO, Action<byte[]>> m_Handlers = new Dictionary<LSSPROTO, Action<byte[]>>();
    readonly Queue<KeyValuePair<LSSPROTO, byte[]>> m_Inbox = new Queue<KeyValuePair<LSSPROTO, byte[]>>();
    readonly Dictionary<int, string> m_Tels = new Dictionary<int, string>();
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
        // A new connection is again kept up, whatever the last one's leaving said.
        GameConfig.ignoreAutoReconnect = false;
        var client = m_Client;
        new Thread(() => ReadLoop(client)) { IsBackground = true, Name = "NetManager" }.Start();
        StartPump();
        return true;
    }

    void StartPump()
    {
        if (m_Pump == null)
        {
            m_Pump = new GameObject("NetManager");
            m_Pump.AddComponent<NetManagerBehaviour>();
            UnityEngine.Object.DontDestroyOnLoad(m_Pump);
        }
    }

    /// <summary>Connects again to the last server; on success every manager is told.</summary>
    public bool ReConnect()
    {
        if (m_Host == null || !Connect(m_Host, m_Port, m_ZoneId)) return false;
        ManagerMaster.OnReConnectAllManager();
        return true;
    }

    /// <summary>
    /// Drops the connection for a reason (NetworkManager.Client.Close): the next frame handles it
    /// as a lost connection.
    /// </summary>
    public void Drop(CloseReason reason)
    {
        if (m_Client == null) return;
        Debug.Log($"NetManager: connection closed ({reason})");
        m_Lost = true;
        m_Client.Close();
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

    /// <summary>Reads data into msg, or into a new message when msg is null.</summary>
    public static T ReadMsg<T>(byte[] data, T msg) where T : IMessage<T>, new()
    {
        msg ??= new T();
        msg.MergeFrom(data);
        return msg;
    }

    /// <summary>
    /// Runs on the main thread: hands every frame received so far to its handlers, then reports a
    /// lost connection to all managers.
    /// </summary>
    public void Dispatch()
    {
        while (true)
        {
            Action answer;
            lock (m_WebAnswers)
            {
                if (m_WebAnswers.Count == 0) break;
                answer = m_WebAnswers.Dequeue();
            }
            answer();
        }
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
            // Each manager's handler of the id runs, even when another one fails.
            foreach (Action<byte[]> each in handler.GetInvocationList())
            {
                try
                {
                    each(item.Value);
                }
                catch (Exception e)
                {
                    Debug.LogError($"NetManager: handler of {item.Key} failed: {e}");
                }
            }
        }
        if (m_Lost && m_Client != null)
        {
            Close();
            // A dropped connection is taken up again, unless the player left on purpose.
            if (!GameConfig.ignoreAutoReconnect && ReConnect()) return;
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

    #region web
    readonly Queue<Action> m_WebAnswers = new Queue<Action>();
    static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
    Dictionary<string, Dictionary<string, string>> m_WWWForm;

    /// <summary>
    /// Starts the next web request of the given kind: "head" holds its type and zone, the caller
    /// fills "data"; SendWeb sends it.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> GetWWWFrom(string type)
    {
        m_WWWForm = new Dictionary<string, Dictionary<string, string>>
        {
            ["head"] = new Dictionary<string, string> { ["type"] = type, ["zone"] = m_ZoneId.ToString() },
            ["data"] = new Dictionary<string, string>(),
        };
        return m_WWWForm;
    }

    /// <summary>
    /// Posts the form as JSON to the web service (GameSetting.ServerUrl) and hands (ok, answer
    /// text) to callback, on the frame loop when onMainThread is set.
    /// </summary>
    public void SendWeb(Action<bool, string> callback = null, bool onMainThread = false)
    {
        var body = JsonConvert.SerializeObject(m_WWWForm);
        m_WWWForm = null;
        var url = GameSetting.Instance.ServerUrl;
        if (!url.Contains("://")) url = "http://" + url;
        if (onMainThread) StartPump();
        s_Http.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json")).ContinueWith(t =>
        {
            bool ok = t.Status == TaskStatus.RanToCompletion && t.Result.IsSuccessStatusCode;
            string text = ok ? t.Result.Content.ReadAsStringAsync().Result : "";
            if (callback == null) return;
            if (!onMainThread) callback(ok, text);
            else lock (m_WebAnswers) m_WebAnswers.Enqueue(() => callback(ok, text));
        });
    }

    /// <summary>Asks the web service to text a check code of the given kind to tel.</summary>
    public void SendCode(MessageCode type, string tel, string uid, Action<bool, string> callback)
    {
        var form = GetWWWFrom("验证码");
        form["data"]["code"] = ((int)type).ToString();
        form["data"]["tel"] = tel;
        form["data"]["uid"] = uid;
        SendWeb(callback, true);
    }
    /// <summary>
    /// Asks the web service for the gates of the current server group with their connection
    /// counts, and keeps the least busy one's port as the group's gate port.
    /// </summary>
    public void RefreshGatePort()
    {
        var groups = DataCenterHotfix.serverList?.ListServer;
        int index = Manager<LoginManager>.Instance.GroupIndex;
        if (groups == null || index >= groups.Count) return;
        var group = groups[index];
        GetWWWFrom("网关")["data"]["group"] = group.GroupId.ToString();
        SendWeb((ok, json) =>
        {
            if (!ok) return;
            var gates = JsonConvert.DeserializeObject<List<GameGate>>(json);
            if (gates == null || gates.Count == 0) return;
            GameGate least = gates[0];
            foreach (var gate in gates)
                if (gate.connect_count < least.connect_count) least = gate;
            group.GatePort = least.port;
        }, true);
    }
    #endregion

    /// <summary>Phone number last bound for a kind of check (login, bind, ...).</summary>
    public string GetTel(MessageCode type) => m_Tels.TryGetValue((int)type, out var tel) ? tel : "";

    public void SetTel(MessageCode type, string tel) => m_Tels[(int)type] = tel;

    /// <summary>Unix time before which no new code may be asked for this number and kind.</summary>
    public long GetTelCodeTime(string tel, MessageCode type) => m_TelCodeTimes.TryGetValue((int)type + ":" + tel, out var t) ? t : 0;

    public void SetTelCodeTime(string tel, MessageCode type, long time) => m_TelCodeTimes[(int)type + ":" + tel] = time;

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
