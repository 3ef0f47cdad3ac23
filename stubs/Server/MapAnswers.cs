// Stand-in for the game server (continued): the map, as the floors the client ships (assets/clientres/map) lay it out.
// A role enters on EnterFloor at EnterAt (its position, then its map and floor). A map event "warp" on a tile that
// Warps leads from moves the role to the warp's other end: its position there, then its new floor, so the client
// loads that floor with the role already standing on it. It keeps no other map state.
using System.Collections.Generic;
using Proto;

public partial class GameServerStandIn
{
    /// <summary>The floor (of map 0, the town's) and the tile a role enters on.</summary>
    public int EnterFloor = 1000;
    public (int x, int y) EnterAt = (2, 2);

    /// <summary>The warps: a floor and tile, and the floor and tile they lead to.</summary>
    public readonly List<((int floor, int x, int y) from, (int floor, int x, int y) to)> Warps = new List<((int, int, int), (int, int, int))>
    {
        ((1000, 13, 9), (1100, 2, 2)),
        ((1100, 0, 0), (1000, 12, 9)),
    };

    // The role that entered on the connection being answered (each connection is read on its own thread).
    [System.ThreadStatic] static string s_MapRole;

    void AnswerMap()
    {
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
        {
            s_MapRole = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
            return new Proto_SC_PlayerFixPos { KUid = s_MapRole, X = EnterAt.x, Y = EnterAt.y };
        }, LSSPROTO.LSSPROTO_FIX_POS_FUNC);
        Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, _ => Floor(s_MapRole, EnterFloor), LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        Answer(LSSPROTO.LSSPROTO_MAP_EVENT_FUNC, body => WarpOf(body) is var (floor, x, y) ? new Proto_SC_PlayerFixPos { KUid = s_MapRole, X = x, Y = y } : null,
            LSSPROTO.LSSPROTO_FIX_POS_FUNC);
        Answer(LSSPROTO.LSSPROTO_MAP_EVENT_FUNC, body => WarpOf(body) is var (floor, _, _) ? Floor(s_MapRole, floor) : null, LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
    }

    static Proto_SC_UpdatePlayer Floor(string uid, int floor) => new Proto_SC_UpdatePlayer
    {
        KUid = uid,
        Players =
        {
            new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAPID, MapId = 0 },
            new Proto_PlayerInfo { Type = Bian.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLOOR, Floor = floor },
        },
    };

    /// <summary>Where a warp event on a warp's tile leads; null for any other event or tile.</summary>
    (int floor, int x, int y)? WarpOf(byte[] body)
    {
        var ask = Proto_CS_MapEvent.Parser.ParseFrom(body);
        if (ask.Event != (int)MapEventType.Warp)
            return null;
        foreach (var warp in Warps)
            if (warp.from == (ask.Floor, ask.X, ask.Y))
                return warp.to;
        return null;
    }
}
