// Runs the server stand-ins (not the game's servers) for a person playing through the host:
//   dotnet run --project stubs/Server [-- accountPort]   account service on that port (default 9000, the port that
//                                                         host/gamesetting.json's ServerUrl names), game server beside it.
// Each line typed in pushes a server message to every client: <LSSPROTO id name> <message type> <message as JSON>,
// e.g. LSSPROTO_TALK_FUNC Proto_SC_TalkEx {"msg":"hello","name":"GM"}
// A line BATTLE <player slot> <uid> <Proto_SC_BattleChar as JSON> starts a battle that BattleStandIn plays, e.g.
// BATTLE 2 role_13800000000 {"chars":[{"index":2,"name":"me","level":5,"hp":50,"maxHp":50,"bcflag":4,"animationId":100001},{"index":12,"name":"x","level":1,"hp":10,"maxHp":10,"animationId":100001}]}
// (100001: the placeholder figure that assets/clientres/animdata holds).
using System;
using Google.Protobuf;
using Google.Protobuf.Reflection;

int accountPort = args.Length > 0 ? int.Parse(args[0]) : 9000;
using var game = new GameServerStandIn();
using var accounts = new AccountServiceStandIn(game.Port, accountPort);
var battles = new BattleStandIn(game);
battles.Played = round => Console.WriteLine("battle round: " + round);
Console.WriteLine($"account service {accounts.Url}, game server 127.0.0.1:{game.Port}");
string line;
while ((line = Console.ReadLine()) != null)
{
    var parts = line.Trim().Split(' ', 3);
    if (parts.Length < 3) continue;
    try
    {
        if (parts[0] == "BATTLE")
        {
            var rest = parts[2].Split(' ', 2);
            battles.Start(int.Parse(parts[1]), rest[0], JsonParser.Default.Parse<Proto_SC_BattleChar>(rest[1]).Chars);
            Console.WriteLine($"battle started for {game.ClientCount} client(s)");
            continue;
        }
        var type = typeof(LSSPROTO).Assembly.GetType(parts[1], true);
        var descriptor = (MessageDescriptor)type.GetProperty("Descriptor").GetValue(null);
        game.Push(Enum.Parse<LSSPROTO>(parts[0]), JsonParser.Default.Parse(parts[2], descriptor));
        Console.WriteLine($"pushed to {game.ClientCount} client(s)");
    }
    catch (Exception e) { Console.WriteLine(e.Message); }
}
