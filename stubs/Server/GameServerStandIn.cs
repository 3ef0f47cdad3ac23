// Stand-in for the game server, which is not rebuilt here: a plain loopback server that speaks the
// framing NetManager uses (4-byte big-endian length, 4-byte big-endian LSSPROTO id, protobuf body),
// answers what the start and login need, and lets the host and tests push any server message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Google.Protobuf;

public partial class GameServerStandIn : IDisposable
{
    readonly TcpListener m_Listener;
    readonly List<NetworkStream> m_Clients = new List<NetworkStream>();
    readonly Dictionary<LSSPROTO, List<KeyValuePair<LSSPROTO, Func<byte[], IMessage>>>> m_Answers = new Dictionary<LSSPROTO, List<KeyValuePair<LSSPROTO, Func<byte[], IMessage>>>>();

    /// <summary>Every request received, in order: its id and body.</summary>
    public readonly List<KeyValuePair<LSSPROTO, byte[]>> Received = new List<KeyValuePair<LSSPROTO, byte[]>>();
    /// <summary>Told of each request that got no reply.</summary>
    public Action<LSSPROTO> Unanswered;

    /// <summary>Each role's character info by its uid (the character query answers from it); a role gets its own on entering.</summary>
    public readonly Dictionary<string, Proto_PlayerInfo> Players = new Dictionary<string, Proto_PlayerInfo>();

    /// <summary>The roles' pets and the pet requests on them.</summary>
    public readonly PetStandIn Pets;
    /// <summary>Each role's buffs, and its HP/MP pool with its recovery records, by its uid.</summary>
    public readonly Dictionary<string, Proto_SC_PlayerBuff> Buffs = new Dictionary<string, Proto_SC_PlayerBuff>();
    public readonly Dictionary<string, Proto_SC_HpFp> HpFp = new Dictionary<string, Proto_SC_HpFp>();

    // The role that entered first on the connection whose request is being answered (each connection is read on its own thread).
    [ThreadStatic] static string s_Role;
    // What the request's answer before the one being asked gave (null: nothing, e.g. a change refused).
    [ThreadStatic] internal static IMessage s_Before;
    public int Port => ((IPEndPoint)m_Listener.LocalEndpoint).Port;

    public GameServerStandIn(int port = 0)
    {
        m_Listener = new TcpListener(IPAddress.Loopback, port);
        m_Listener.Start();
        // Login: the character query is answered with the player's info. Echo comes back as it
        // came; a delay test is answered by the gate first, then by the game server.
        Answer(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, body =>
        {
            var ask = Proto_CS_QuerCharacter.Parser.ParseFrom(body);
            lock (Players)
                return Players.TryGetValue(ask.Cdkey, out var player) ? player
                    : Players.Values.FirstOrDefault(p => p.Name != "" && p.Name == ask.Name) ?? new Proto_PlayerInfo();
        });
        Answer(LSSPROTO.LSSPROTO_ECHO_FUNC, body => Proto_SC_Echo.Parser.ParseFrom(body));
        Answer(LSSPROTO.LSSPROTO_DELAY_TEST_FUNC, body => Proto_SC_BattleExit.Parser.ParseFrom(body), LSSPROTO.LSSPROTO_DELAY_TEST_GATE_FUNC);
        Answer(LSSPROTO.LSSPROTO_DELAY_TEST_FUNC, body => Proto_SC_BattleExit.Parser.ParseFrom(body));
        // Entering with a role: the role the account service handed out is let in as it is named.
        Pets = new PetStandIn(this);
        // HUD: the player's buffs, chat channel settings kept as sent, and the HP/MP pool: its thresholds
        // are set by "血池阈值"/"魔池阈值", and every ask is answered with the pool as it stands.
        Answer(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, body =>
        {
            lock (Buffs) return new Proto_SC_PlayerBuff(Buffs.TryGetValue(s_Role ?? "", out var buffs) ? buffs : new Proto_SC_PlayerBuff()) { Type = Proto_CS_PlayerBuff.Parser.ParseFrom(body).Type, KUid = s_Role ?? "" };
        });
        Answer(LSSPROTO.LSSPROTO_PLAYER_CONFIG_FUNC, body => Proto_PlayerFlg.Parser.ParseFrom(body));
        Answer(LSSPROTO.LSSPROTO_HPFP_FUNC, body =>
        {
            var ask = Proto_CS_HpFp.Parser.ParseFrom(body);
            lock (HpFp)
            {
                if (!HpFp.TryGetValue(ask.KUid, out var pool)) HpFp[ask.KUid] = pool = new Proto_SC_HpFp();
                if (ask.Type == "血池阈值") pool.LowRateHp = ask.Rate;
                else if (ask.Type == "魔池阈值") pool.LowRateFp = ask.Rate;
                return new Proto_SC_HpFp(pool) { Type = ask.Type, KUid = ask.KUid };
            }
        });
        AnswerShop();
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body => new Proto_SC_SelectPlayerNo { Uid = Enter(Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey) });
        Pets.AnswerEntering();
        AnswerLoginSocial();
        AnswerItemRole();
        AnswerActivity();
        AnswerMap();
        new Thread(AcceptLoop) { IsBackground = true, Name = "GameServerStandIn" }.Start();
    }

    /// <summary>
    /// Adds a reply sent back to each request of that id, under the same id unless replyId is
    /// given; the replies to one id go out in the order they were added.
    /// </summary>
    public void Answer(LSSPROTO id, Func<byte[], IMessage> reply, LSSPROTO? replyId = null)
    {
        lock (m_Answers)
        {
            if (!m_Answers.TryGetValue(id, out var list)) m_Answers[id] = list = new List<KeyValuePair<LSSPROTO, Func<byte[], IMessage>>>();
            list.Add(new KeyValuePair<LSSPROTO, Func<byte[], IMessage>>(replyId ?? id, reply));
        }
    }

    // A request answered at once with a message for each of ids, made by the first (null: that one not sent; none: refused).
    [ThreadStatic] static IMessage[] s_Replies;
    public void AnswerEach(LSSPROTO id, Func<byte[], IMessage[]> answer, params LSSPROTO[] ids)
    {
        for (int i = 0; i < ids.Length; i++)
        {
            int n = i;
            Answer(id, body => (n == 0 ? s_Replies = answer(body) : s_Replies)?[n], ids[n]);
        }
    }

    public void Push(LSSPROTO id, IMessage msg) => PushRaw(Frame(id, msg.ToByteArray()));

    /// <summary>Sends bytes as they are to every client, frames or not.</summary>
    public void PushRaw(byte[] bytes)
    {
        lock (m_Clients)
            foreach (var c in m_Clients.ToArray())
                try { c.Write(bytes, 0, bytes.Length); } catch (IOException) { m_Clients.Remove(c); }
    }

    /// <summary>Waits until at least count requests have come in.</summary>
    public bool WaitReceived(int count, int timeoutMs = 5000)
    {
        var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        while (DateTime.UtcNow < end)
        {
            lock (Received) if (Received.Count >= count) return true;
            Thread.Sleep(5);
        }
        return false;
    }

    public int ClientCount { get { lock (m_Clients) return m_Clients.Count; } }

    public static byte[] Frame(LSSPROTO id, byte[] body)
    {
        var frame = new byte[8 + body.Length];
        WriteInt(frame, 0, body.Length + 4);
        WriteInt(frame, 4, (int)id);
        Buffer.BlockCopy(body, 0, frame, 8, body.Length);
        return frame;
    }

    void AcceptLoop()
    {
        try
        {
            while (true)
            {
                var client = m_Listener.AcceptTcpClient();
                var stream = client.GetStream();
                lock (m_Clients) m_Clients.Add(stream);
                new Thread(() => ReadLoop(stream)) { IsBackground = true }.Start();
            }
        }
        catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { }
    }

    void ReadLoop(NetworkStream stream)
    {
        var head = new byte[8];
        try
        {
            while (ReadFully(stream, head))
            {
                int length = ReadInt(head, 0);
                if (length < 4 || length > NetManager.MaxFrame) break;
                var body = new byte[length - 4];
                if (!ReadFully(stream, body)) break;
                var id = (LSSPROTO)ReadInt(head, 4);
                lock (Received) Received.Add(new KeyValuePair<LSSPROTO, byte[]>(id, body));
                List<KeyValuePair<LSSPROTO, Func<byte[], IMessage>>> replies;
                lock (m_Answers) replies = m_Answers.TryGetValue(id, out var list) ? new List<KeyValuePair<LSSPROTO, Func<byte[], IMessage>>>(list) : null;
                // A request's replies go out together, before any message pushed meanwhile.
                var frames = new MemoryStream();
                s_Before = null;
                foreach (var reply in replies ?? new List<KeyValuePair<LSSPROTO, Func<byte[], IMessage>>>())
                {
                    // A reply that has nothing to say this time gives null and is not sent.
                    var message = s_Before = reply.Value(body);
                    if (message == null) continue;
                    var frame = Frame(reply.Key, message.ToByteArray());
                    frames.Write(frame, 0, frame.Length);
                }
                if (frames.Length == 0) { Unanswered?.Invoke(id); continue; }
                lock (m_Clients) stream.Write(frames.GetBuffer(), 0, (int)frames.Length);
            }
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidProtocolBufferException) { }
        lock (m_Clients) m_Clients.Remove(stream);
        stream.Close();
    }

    static bool ReadFully(Stream stream, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n <= 0) return false;
            read += n;
        }
        return true;
    }

    static void WriteInt(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }

    static int ReadInt(byte[] b, int o) => (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3];

    public void Dispose()
    {
        m_Listener.Stop();
        lock (m_Clients) { foreach (var c in m_Clients) c.Close(); m_Clients.Clear(); }
    }
}
