// Stand-in for the game server's battles (the server is not rebuilt here): one battle at a time,
// between the units it is started with. Slots below 10 are one side, 10 and up the other; the
// player's side is the side of the player's slot. A round takes two commands: the player's, then the
// pet's when the player has one (slot 5 away), else the player's second (the player packet says which).
// Then the round is played out: each hit ("H|target") and each skill ("S|skill|tech|target": a tech of the player's skill, which
// spends its MP) lands, then every standing enemy hits the player; an escape ("E") of the player takes him out of the battle,
// which then ends. The round goes back as the action string the client's BattleCommandRunner reads ("A|attacker|tech|level|hits|
// target|flag|hp change", hexadecimal, tech 0 a plain attack), then the next round's player packet and snapshot; the last
// snapshot of a battle carries the END field flag. A role entering the game gets its skills' techs (Techs) as kept here. A role entering the game gets its auto battle settings (the first and second
// action of the role and of each of its five pet slots, nothing chosen yet); a change it sends comes back. The auto
// skills of each role (LSSPROTO_JOBSWITCH_FUNC) are kept as the role last sent them and answered when asked for. A
// role enters with RepairsADay battle repairs; a repair it asks for in its battle takes it out of the battle, which
// the client then leaves and uploads. AskUpload asks the clients for their record of the battle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class BattleStandIn
{
    public const int FLAG_NORMAL = 1;
    public const int FLAG_DEATH = 32;
    public const int BC_FLAG_DEATH = 2;
    public const int FIELD_END = 32;

    readonly GameServerStandIn m_Server;
    readonly object m_Lock = new object();
    public List<Proto_BattleChar> Chars { get; private set; } = new List<Proto_BattleChar>();
    public int PlayerIndex { get; private set; } = -1;
    public string Uid { get; private set; }
    public int Round { get; private set; }
    public bool Ended { get; private set; }
    /// <summary>The action string of the last round played.</summary>
    public string LastAction { get; private set; }
    /// <summary>Hears each round's action string, and "END" when the battle ends.</summary>
    public Action<string> Played;

    readonly List<string> m_Commands = new List<string>();
    string m_Action;

    /// <summary>The auto skills of each role, as it last sent them.</summary>
    public readonly Dictionary<string, Proto_SC_JobSwitch> AutoSkills = new Dictionary<string, Proto_SC_JobSwitch>();
    public int RepairsADay = 3;
    readonly Dictionary<string, int> m_RepairsUsed = new Dictionary<string, int>();
    /// <summary>The techs of each role's skills (the skills are the server's Magics), by its uid, sent as the role enters.</summary>
    public readonly Dictionary<string, List<Proto_SC_UpdateTech>> Techs = new Dictionary<string, List<Proto_SC_UpdateTech>>();

    public BattleStandIn(GameServerStandIn server)
    {
        m_Server = server;
        server.Answer(LSSPROTO.LSSPROTO_BATTLE_COMMAND_FUNC, body => OnCommand(Proto_CS_BattleCommand.Parser.ParseFrom(body)), LSSPROTO.LSSPROTO_BATTLE_COMMAND_ACTION_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_BATTLE_COMMAND_FUNC, _ => m_Action == null || Ended ? null : PlayerPacket(), LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_BATTLE_COMMAND_FUNC, _ => m_Action == null ? null : Snapshot(), LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body => AutoSettings(PROTO_MESSAGE_TYPE.PROTO_MESSAGE_TYPE_ALL, Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey,
            Enumerable.Range(-1, 6).Select(pet => new Proto_AutoBattle { Type = pet < 0 ? 0 : 1, Index = Math.Max(pet, 0), Config = { new Proto_BattleConfig(), new Proto_BattleConfig() } }).ToArray()),
            LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC, body =>
        {
            var change = Proto_CS_AutoBattleConfig.Parser.ParseFrom(body);
            return change.Auto == null ? null : AutoSettings(PROTO_MESSAGE_TYPE.PROTO_MESSAGE_TYPE_ADD, change.KUid, change.Auto);
        });
        server.Answer(LSSPROTO.LSSPROTO_JOBSWITCH_FUNC, body => AutoSkill(Proto_CS_JobSwitch.Parser.ParseFrom(body)));
        // The client's word that it left the battle, once the battle is over for the player: the walk it cut off goes on.
        server.Answer(LSSPROTO.LSSPROTO_ENVIR_ONMENT_FUNC, _ => Uid == null || !Ended && PlayerIndex >= 0 ? null : new Proto_SC_EnvirOnment { KUid = Uid });
        server.Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body => Repair(Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey, false), LSSPROTO.LSSPROTO_REPAIRBATTLE_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_REPAIRBATTLE_FUNC, body => Repair(Proto_CS_RepairBattle.Parser.ParseFrom(body).KUid, true));
        // The techs of each of the role's skill slots (the client has fifteen).
        for (int slot = 0; slot < 15; slot++)
        {
            int index = slot;
            server.Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
            {
                var uid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
                lock (Techs) return Techs.TryGetValue(uid, out var techs) && index < techs.Count ? new Proto_SC_UpdateTech(techs[index]) { KUid = uid } : null;
            }, LSSPROTO.LSSPROTO_UPDATE_TECH_FUNC);
        }
    }

    /// <summary>The tech of the role's skill slot, or null.</summary>
    Proto_TechData TechOf(string uid, int skill, int tech)
    {
        lock (Techs)
            return Techs.TryGetValue(uid, out var techs) ? techs.FirstOrDefault(t => t.Skillindex == skill)?.Techs.FirstOrDefault(t => t.Index == tech) : null;
    }

    /// <summary>
    /// "自动技能设置" keeps the role's auto skills as sent and echoes them; "请求自动技能设置" answers them as kept.
    /// </summary>
    Proto_SC_JobSwitch AutoSkill(Proto_CS_JobSwitch ask)
    {
        lock (AutoSkills)
        {
            if (ask.Type == "自动技能设置")
                AutoSkills[ask.KUid] = new Proto_SC_JobSwitch { PlayerAutoSkills = { ask.PlayerAutoSkills }, PetsAutoSkills = { ask.PetsAutoSkills },
                    PlayerAutoSkillFlg = ask.PlayerAutoSkillFlg, PetAutoSkillFlg = ask.PetAutoSkillFlg };
            else if (ask.Type != "请求自动技能设置")
                return null;
            var kept = AutoSkills.TryGetValue(ask.KUid, out var skills) ? skills.Clone() : new Proto_SC_JobSwitch();
            kept.Type = "自动技能设置";
            kept.KUid = ask.KUid;
            return kept;
        }
    }

    /// <summary>
    /// The role's repairs left; a repair asked for in the role's battle, with one left, is spent and ends the battle
    /// for the role ("战斗修复").
    /// </summary>
    Proto_SC_RepairBattle Repair(string uid, bool asked)
    {
        lock (m_Lock)
        {
            m_RepairsUsed.TryGetValue(uid, out int used);
            if (!asked || used >= RepairsADay || uid != Uid || PlayerIndex < 0 || Ended)
                return new Proto_SC_RepairBattle { Times = RepairsADay - used, KUid = uid };
            m_RepairsUsed[uid] = ++used;
            PlayerIndex = -1;
            m_Commands.Clear();
            m_Action = null;
            return new Proto_SC_RepairBattle { Type = "战斗修复", Times = RepairsADay - used, KUid = uid };
        }
    }

    public void AskUpload() => m_Server.PushRaw(GameServerStandIn.Frame(LSSPROTO.LSSPROTO_BATTLE_UPLOAD, new byte[0]));

    static Proto_SC_AutoBattleConfig AutoSettings(PROTO_MESSAGE_TYPE type, string uid, params Proto_AutoBattle[] autos) =>
        new Proto_SC_AutoBattleConfig { Type = type, Stype = "自动战斗", KUid = uid, Autos = { autos } };

    /// <summary>
    /// Starts a battle of these units for the player at playerIndex: the creation, the first
    /// round's player packet and the snapshot go to every client.
    /// </summary>
    public void Start(int playerIndex, string uid, IEnumerable<Proto_BattleChar> chars)
    {
        lock (m_Lock)
        {
            PlayerIndex = playerIndex;
            Uid = uid;
            Chars = chars.Select(c => c.Clone()).ToList();
            Round = 0;
            Ended = false;
            m_Commands.Clear();
            m_Action = null;
        }
        m_Server.Push(LSSPROTO.LSSPROTO_CREATE_BATTLE_FUNC, new Proto_SC_CreateBattle { Result = 1, Index = playerIndex, Battleindex = 1 });
        m_Server.Push(LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC, PlayerPacket());
        m_Server.Push(LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC, Snapshot());
    }

    static bool SameSide(int a, int b) => (a < 10) == (b < 10);

    static bool Dead(Proto_BattleChar c) => c.Hp <= 0;

    Proto_BattleChar Unit(int index) => Chars.FirstOrDefault(c => c.Index == index);

    int PetIndex => PlayerIndex < 10 ? (PlayerIndex + 5) % 10 : (PlayerIndex - 10 + 5) % 10 + 10;

    bool HasPet => Unit(PetIndex) != null;

    Proto_SC_BattlePlayer PlayerPacket()
    {
        var packet = new Proto_SC_BattlePlayer();
        packet.Player.Add(new Proto_BattlePlayer { Index = PlayerIndex, Uid = Uid, Round = Round, BpFlg = (int)(HasPet ? BP_FLAG.PET : BP_FLAG.PET_MENU_NON) });
        return packet;
    }

    Proto_SC_BattleChar Snapshot()
    {
        var snapshot = new Proto_SC_BattleChar { BCFIELDFLAG = Ended ? FIELD_END : 0 };
        snapshot.Chars.AddRange(Chars.Select(c => c.Clone()));
        return snapshot;
    }

    /// <summary>
    /// Keeps the command; the round's action string once the round has all its commands, else
    /// nothing.
    /// </summary>
    Proto_SC_BattleAction OnCommand(Proto_CS_BattleCommand command)
    {
        lock (m_Lock)
        {
            m_Action = null;
            if (PlayerIndex < 0 || Ended) return null;
            m_Commands.Add(command.Str ?? "");
            if (m_Commands.Count < 2) return null;
            m_Action = PlayRound();
            LastAction = m_Action;
            m_Commands.Clear();
            Round++;
            Played?.Invoke(m_Action);
            if (Ended)
                Played?.Invoke("END");
            return new Proto_SC_BattleAction { Str = m_Action };
        }
    }

    string PlayRound()
    {
        var action = new StringBuilder();
        var player = Unit(PlayerIndex);
        var second = HasPet ? Unit(PetIndex) : player;
        bool escaped = false;
        for (int i = 0; i < m_Commands.Count; i++)
        {
            var attacker = i == 0 ? player : second;
            string[] fields = m_Commands[i].Split('|');
            if (fields[0] == "E" && attacker == player)
            {
                escaped = true;
                break;
            }
            // A skill (the player's) is a tech of one of his skills, which his MP must cover.
            var tech = fields[0] == "S" && fields.Length > 3 ? TechOf(Uid, Convert.ToInt32(fields[1], 16), Convert.ToInt32(fields[2], 16)) : null;
            if (attacker != null && !Dead(attacker) && (fields[0] == "H" && fields.Length > 1 || tech != null && attacker.Mp >= tech.Fp))
            {
                var target = Unit(Convert.ToInt32(fields[fields[0] == "H" ? 1 : 3], 16));
                if (target != null && !Dead(target) && !SameSide(target.Index, PlayerIndex))
                {
                    if (tech != null)
                        attacker.Mp -= tech.Fp;
                    Hit(action, attacker, target, tech);
                }
            }
        }
        foreach (var enemy in Chars.Where(c => !SameSide(c.Index, PlayerIndex) && !Dead(c)).ToList())
        {
            if (escaped || player == null || Dead(player)) break;
            Hit(action, enemy, player);
        }
        Ended = escaped || player == null || Dead(player) || Chars.All(c => SameSide(c.Index, PlayerIndex) || Dead(c));
        return action.ToString();
    }

    /// <summary>
    /// The attacker takes its level plus ten HP from the defender, with the tech of its skill or as a plain attack.
    /// </summary>
    static void Hit(StringBuilder action, Proto_BattleChar attacker, Proto_BattleChar defender, Proto_TechData tech = null)
    {
        int damage = Math.Min(defender.Hp, attacker.Level + 10);
        defender.Hp -= damage;
        int flag = FLAG_NORMAL;
        if (Dead(defender))
        {
            flag |= FLAG_DEATH;
            defender.Bcflag |= BC_FLAG_DEATH;
        }
        action.Append($"A|{attacker.Index:X}|{tech?.TechId ?? 0:X}|{tech?.Level ?? 0:X}|1|{defender.Index:X}|{flag:X}|-{damage:X}|");
    }
}
