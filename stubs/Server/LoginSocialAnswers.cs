// Stand-in for the game server (continued): what the login and social jobs ask of it, and what a role gets on
// entering: its map index and the server time, its character info, its bag, its party's slots, the lines and the online roles.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServerStandIn
{
    /// <summary>The roles let in so far, in order.</summary>
    public readonly List<string> Roles = new List<string>();

    /// <summary>The system settings' flags of each role, as it last sent them.</summary>
    public readonly Dictionary<string, int> Configs = new Dictionary<string, int>();

    /// <summary>The map object index each role gets on entering (its place in Roles, from 1).</summary>
    public int ObjIndexOf(string uid) => Roles.IndexOf(uid) + 1;

    /// <summary>The server's lines; a role enters on the first, or on the one it last moved to.</summary>
    public readonly List<LineInfo> Lines = new List<LineInfo> { new LineInfo { LineId = 1 } };
    public readonly Dictionary<string, int> RoleLines = new Dictionary<string, int>();

    /// <summary>Each zone's family battle, with the families signed up for it.</summary>
    public readonly Dictionary<int, Proto_SC_FamilyBattle> FamilyBattles = new Dictionary<int, Proto_SC_FamilyBattle>();

    void AnswerLoginSocial()
    {
        // Entering with a role: it gets its map object index and the server time.
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body => new Proto_SC_ServerInfo { KUid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey, Objindex = ObjIndexOf(Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey), Servertime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() }, LSSPROTO.LSSPROTO_SERVER_INFO_FUNC);
        // Then its character info, its bag, its party's five slots (no party is kept: all empty), the lines (it is on the first)
        // and the online roles.
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body => { lock (Players) return PlayerUpdate(Players[Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey]); }, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
        {
            var uid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
            lock (Bags) return new Proto_SC_Item { Items = { Bag(uid).Select(i => new Proto_ItemData(i) { UseFlag = true }) }, KUid = uid };
        }, LSSPROTO.LSSPROTO_ITEM_FUNC);
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, _ => Team(new Proto_CS_Team()), LSSPROTO.LSSPROTO_TEAM_FUNC);
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body => LineInfo(Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey), LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC);
        // A role switching lines is moved to the line asked for, if there is one, and told the line it is on.
        Answer(LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC, body =>
        {
            var ask = Proto_CS_OnLineInfo.Parser.ParseFrom(body);
            lock (Lines) if (Lines.Any(l => l.LineId == ask.LineId)) RoleLines[ask.KUid] = ask.LineId;
            return LineInfo(ask.KUid);
        });
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, _ => Multi(), LSSPROTO.LSSPROTO_MULTI_FUNC);
        // Several roles on one client: the roles let in are the account's online roles.
        Answer(LSSPROTO.LSSPROTO_MULTI_FUNC, _ => Multi());
        // The family screen asks for its info; no family data is kept, and the answer says only what was asked.
        Answer(LSSPROTO.LSSPROTO_FAMILY_FUNC, body =>
        {
            var ask = Proto_CS_Family.Parser.ParseFrom(body);
            return ask.Type == "家族信息" ? new Proto_SC_Family { Type = ask.Type } : null;
        });
        // A family battle sign-up ("比赛报名") puts the asking role's family (its Players entry's) on the zone's list, once,
        // and the zone's battle comes back; a role without a family gets no answer.
        Answer(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, body =>
        {
            var ask = Proto_CS_FamilyBattle.Parser.ParseFrom(body);
            string family;
            lock (Players) family = Players.GetValueOrDefault(s_Role ?? "")?.FamilyName;
            if (ask.Type != "比赛报名" || string.IsNullOrEmpty(family)) return null;
            lock (FamilyBattles)
            {
                if (!FamilyBattles.TryGetValue(ask.Zone, out var battle)) FamilyBattles[ask.Zone] = battle = new Proto_SC_FamilyBattle { Zone = ask.Zone };
                if (!battle.SignedFamilyList.Any(f => f.FamilyName == family)) battle.SignedFamilyList.Add(new Proto_FamilyBattleFamily { FamilyName = family });
                return battle;
            }
        });
        // A party: the role that asks (its connection's; the request names none) creates it and leads it alone, or joins the
        // inviter's (the id asked for leads, the asker is next); leaving empties every slot.
        Answer(LSSPROTO.LSSPROTO_TEAM_FUNC, body => Team(Proto_CS_Team.Parser.ParseFrom(body)));
        // A trade: a role that accepts another's request ("开始交易" with the asker's id) is told that the trade starts with it.
        Answer(LSSPROTO.LSSPROTO_TRADE_FUNC, body =>
        {
            var ask = Proto_CS_Trade.Parser.ParseFrom(body);
            return ask.Type == "开始交易" ? new Proto_SC_Trade { Type = ask.Type, Cdkey = ask.Id, KUid = s_Role ?? "" } : null;
        });
        // System settings: each role's flags are kept as last sent and answered back.
        Answer(LSSPROTO.LSSPROTO_CONFIG_FUNC, body =>
        {
            var config = Proto_CS_Config.Parser.ParseFrom(body);
            lock (Configs) Configs[config.KUid] = config.Flg;
            return new Proto_SC_Config { Flg = config.Flg, KUid = config.KUid };
        });
        // Security lock: a role sets its code, then must give it again; a wrong one is refused; a forgotten
        // one is set anew with the account service's check code.
        Answer(LSSPROTO.LSSPROTO_LOCK_FUNC, body => Lock(Proto_CS_Lock.Parser.ParseFrom(body)));
        // The lock's state goes to a role as it enters and after each lock request: to set, to give, or given (0: the
        // role's bag drops, pet and stall moves go through).
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body => LockState(Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey), LSSPROTO.LSSPROTO_LOCK_FUNC);
        Answer(LSSPROTO.LSSPROTO_LOCK_FUNC, body => LockState(Proto_CS_Lock.Parser.ParseFrom(body).KUid));
    }

    /// <summary>Lets a role in: it is listed, its character info is made under its uid (a new role is at level 1), and its connection is its.</summary>
    string Enter(string cdkey)
    {
        lock (Roles) if (!Roles.Contains(cdkey)) Roles.Add(cdkey);
        lock (Players) if (!Players.ContainsKey(cdkey)) Players[cdkey] = new Proto_PlayerInfo { Uid = cdkey, Level = 1 };
        s_Role ??= cdkey;
        return cdkey;
    }

    readonly Dictionary<string, int> m_Locks = new Dictionary<string, int>();
    readonly HashSet<string> m_Given = new HashSet<string>();

    Proto_SC_Lock Lock(Proto_CS_Lock request)
    {
        lock (m_Locks)
        {
            m_Locks.TryGetValue(request.KUid, out int code);
            bool set = m_Locks.ContainsKey(request.KUid);
            switch (request.Type)
            {
                case "设置密码" when !set:
                case "更改密码" when set && request.Code == code.ToString():
                    m_Locks[request.KUid] = request.PassWd;
                    return new Proto_SC_Lock { Type = "设置密码成功", Newflag = 2 };
                // A forgotten code is set anew with the check code the account service sent the role.
                case "忘记密码" when AccountServiceStandIn.CodeSent(request.KUid, request.Code):
                    m_Locks[request.KUid] = request.PassWd;
                    return new Proto_SC_Lock { Type = "设置密码成功", Newflag = 2 };
                case "验证密码" when set && request.PassWd == code:
                    m_Given.Add(request.KUid);
                    return new Proto_SC_Lock { Type = "验证密码成功", Newflag = 2 };
                default:
                    return new Proto_SC_Lock { Type = "密码错误", Newflag = set ? 2 : 1 };
            }
        }
    }

    Proto_SC_Lock LockState(string uid)
    {
        lock (m_Locks) return new Proto_SC_Lock { Type = "同步二级密码", Newflag = !m_Locks.ContainsKey(uid) ? 1 : m_Given.Contains(uid) ? 0 : 2 };
    }

    // The player update's types by the field they carry, named alike (PROTO_PLAYER_TYPE_UNBIND_MAGIC_COIN carries
    // unbindMagicCoin), and the few named otherwise.
    static readonly Dictionary<string, Bian.PROTO_PLAYER_TYPE> s_PlayerTypes = Enum.GetValues(typeof(Bian.PROTO_PLAYER_TYPE)).Cast<Bian.PROTO_PLAYER_TYPE>()
        .GroupBy(t => t.ToString().Replace("PROTO_PLAYER_TYPE_", "").Replace("PROTO_PLAYER_", "").Replace("_", ""))
        .ToDictionary(g => g.Key, g => g.First())
        .Concat(new Dictionary<string, Bian.PROTO_PLAYER_TYPE>
        {
            ["MAXEXP"] = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAPEXP, ["AREAMIN"] = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_AREA_WORK_MIN,
            ["KEYMCZX"] = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_KEY_MCZS, ["SPEEDFLG"] = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BTSPEEDFLG,
            ["HEROTRIALS"] = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HERO_TRIALS_TIMES,
        }).ToDictionary(p => p.Key, p => p.Value);

    /// <summary>
    /// A role's character info as the player update the client reads: an entry for each field that holds a value, under
    /// the type of the same name.
    /// </summary>
    static Proto_SC_UpdatePlayer PlayerUpdate(Proto_PlayerInfo info)
    {
        var update = new Proto_SC_UpdatePlayer { KUid = info.Uid };
        var none = new Proto_PlayerInfo();
        foreach (var field in Proto_PlayerInfo.Descriptor.Fields.InFieldNumberOrder())
        {
            var value = field.Accessor.GetValue(info);
            if (Equals(value, field.Accessor.GetValue(none)) || !s_PlayerTypes.TryGetValue(field.Name.ToUpperInvariant(), out var type))
                continue;
            var entry = new Proto_PlayerInfo { Type = type };
            field.Accessor.SetValue(entry, value);
            update.Players.Add(entry);
        }
        return update;
    }

    Proto_SC_OnLineInfo LineInfo(string uid)
    {
        lock (Lines) return new Proto_SC_OnLineInfo { LineInfos = { Lines }, LineId = RoleLines.TryGetValue(uid, out var line) ? line : Lines.Count > 0 ? Lines[0].LineId : 0 };
    }

    /// <summary>The online roles, each with its character info (name, level, figure...; a role put in without it, its uid).</summary>
    Proto_SC_Multi Multi()
    {
        var multi = new Proto_SC_Multi();
        List<string> roles;
        lock (Roles) roles = Roles.ToList();
        lock (Players)
            foreach (var uid in roles)
                multi.Players.Add(new Proto_PlayerInfo(Players.TryGetValue(uid, out var known) ? known : new Proto_PlayerInfo { Uid = uid }) { Online = 1 });
        return multi;
    }

    Proto_SC_Team Team(Proto_CS_Team ask)
    {
        var team = new Proto_SC_Team { Type = "队伍全部信息" };
        var seated = ask.Type == "创建队伍" ? new[] { s_Role ?? "" } : ask.Type == "加入队伍" ? new[] { ask.Id, s_Role ?? "" } : new string[0];
        for (int i = 0; i < 5; i++)
        {
            var info = new Proto_TeamInfo { Index = i };
            if (i < seated.Length)
            {
                info.UseFlag = 1;
                info.ObjIndex = ObjIndexOf(seated[i]);
                lock (Players) info.Player = Players.TryGetValue(seated[i], out var known) ? known.Clone() : new Proto_PlayerInfo { Uid = seated[i] };
            }
            team.AllInfo.Add(info);
        }
        return team;
    }
}
