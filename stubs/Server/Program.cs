// Runs the server stand-ins (not the game's servers) for a person playing through the host:
//   dotnet run --project stubs/Server [-- accountPort]   account service on that port (default 9000, the port that
//                                                         host/gamesetting.json's ServerUrl names), game server beside it.
// It tells of each request it does not answer. Each line typed in pushes a server message to every client:
// <LSSPROTO id name> <message type> <message as JSON>, e.g. LSSPROTO_TALK_FUNC Proto_SC_TalkEx {"msg":"hello","name":"GM"}
// A line BATTLE <player slot> <uid> <Proto_SC_BattleChar as JSON> starts a battle that BattleStandIn plays, e.g.
// BATTLE 2 role_13800000000 {"chars":[{"index":2,"name":"me","level":5,"hp":50,"maxHp":50,"bcflag":4,"animationId":100001},{"index":12,"name":"x","level":1,"hp":10,"maxHp":10,"animationId":100001}]}
// (100001: the placeholder figure that assets/clientres/animdata holds).
// A line PUT <store> [<key> ...] <value> puts data into one of the stand-in's stores (a field of GameServerStandIn, of its
// pet part or of its battle part, by name): each key picks the entry of a keyed store (made when missing), and the value
// (a message or a list element as JSON, or a plain number or word) is added to a list or set as the entry or the field, e.g.
// PUT BankGold role_13800000000 500    PUT Pets role_13800000000 0 {"index":0,"id":1,"name":"乌力"}
// The stores of a role (Pets, Bags, Players, ...) are keyed by its uid, role_<account>; a role gets them on entering.
using System;
using System.Collections;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Newtonsoft.Json;

int accountPort = args.Length > 0 ? int.Parse(args[0]) : 9000;
using var game = new GameServerStandIn();
using var accounts = new AccountServiceStandIn(game.Port, accountPort);
var battles = new BattleStandIn(game);
game.Unanswered = id => Console.WriteLine($"no answer to {id}");
battles.Played = round => Console.WriteLine("battle round: " + round);
Console.WriteLine($"account service {accounts.Url}, game server 127.0.0.1:{game.Port}");
string line;
while ((line = Console.ReadLine()) != null)
{
    var parts = line.Trim().Split(' ', 3);
    if (parts.Length < 3) continue;
    try
    {
        if (parts[0] == "PUT")
        {
            Console.WriteLine(Put(parts[1], parts[2]));
            continue;
        }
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

// Puts the value at the end of rest into the store, down the keys before it.
string Put(string store, string rest)
{
    foreach (var owner in new object[] { game, game.Pets, battles })
    {
        var field = owner.GetType().GetField(store);
        if (field == null || !IsData(field.FieldType)) continue;
        object value = field.GetValue(owner);
        var type = field.FieldType;
        lock (value is ICollection ? value : owner)
        {
            while (value is IDictionary dict)
            {
                var args = type.GetGenericArguments();
                var keyed = rest.Split(' ', 2);
                if (keyed.Length < 2) return $"{store}: a key, then the value";
                var key = Convert.ChangeType(keyed[0], args[0]);
                rest = keyed[1];
                if (!IsContainer(args[1]))
                {
                    dict[key] = Parse(rest, args[1]);
                    return $"put in {store}";
                }
                if (!dict.Contains(key)) dict[key] = Activator.CreateInstance(args[1]);
                value = dict[key];
                type = args[1];
            }
            if (value is IList list) list.Add(Parse(rest, type.GetGenericArguments()[0]));
            else field.SetValue(owner, Parse(rest, type));
        }
        return $"put in {store}";
    }
    return $"no store {store}";
}

static bool IsContainer(Type type) => !typeof(IMessage).IsAssignableFrom(type) && (typeof(IDictionary).IsAssignableFrom(type) || typeof(IList).IsAssignableFrom(type));

static bool IsData(Type type) => type.IsPrimitive || type == typeof(string) || typeof(IMessage).IsAssignableFrom(type) || IsContainer(type);

static object Parse(string text, Type type) =>
    typeof(IMessage).IsAssignableFrom(type) ? JsonParser.Default.Parse(text, (MessageDescriptor)type.GetProperty("Descriptor").GetValue(null))
    : type == typeof(string) ? text : JsonConvert.DeserializeObject(text, type);
