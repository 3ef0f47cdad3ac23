/*
 * Exercises the shared NetManager singleton against a fresh GameServerStandIn, which xUnit creates
 * anew for each test instance. The constructor resets the engine and connects. Handlers run only
 * when EngineHost.Step advances the frame loop, so every wait goes through RunUntil. Dispose
 * unregisters the handlers the tests add and closes the link so the next test starts clean.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs tests in the same Engine collection one at a time, which the shared engine state and
/// the singleton need.
/// </summary>
[Collection("Engine")]
public class NetManagerTests : IDisposable
{
    readonly GameServerStandIn server = new GameServerStandIn();
    readonly NetManager net = Manager<NetManager>.Instance;

    public NetManagerTests()
    {
        EngineHost.Reset();
        Assert.True(net.Connect("127.0.0.1", server.Port));
    }

    public void Dispose()
    {
        net.Unregister(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC);
        net.Unregister(LSSPROTO.LSSPROTO_SHOP_FUNC);
        net.Close();
        GameConfig.ignoreAutoReconnect = false;
        server.Dispose();
    }

    // Frames until the condition holds, so handlers run on the frame loop as in the game.
    static bool RunUntil(Func<bool> done)
    {
        // Gives up after five seconds and returns the condition's last value, so a timeout shows
        // as a failed assert rather than a hang.
        var end = DateTime.UtcNow.AddSeconds(5);
        while (!done() && DateTime.UtcNow < end)
        {
            EngineHost.Step();
            System.Threading.Thread.Sleep(2);
        }
        return done();
    }

    [Fact]
    public void RequestReachesServerAndReplyReachesRegisteredHandler()
    {
        var got = new List<Proto_PlayerInfo>();
        net.Register(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, data => got.Add(NetManager.ReadMsg<Proto_PlayerInfo>(data)));
        server.Players["player1"] = new Proto_PlayerInfo { Uid = "player1" };
        net.SendMessage(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, new Proto_CS_QuerCharacter { Cdkey = "player1" });

        Assert.True(RunUntil(() => got.Count == 1));
        Assert.Equal(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, server.Received[0].Key);
        Assert.Equal("player1", got[0].Uid);
        Assert.Equal(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, NetManager.MsgType);
    }

    [Fact]
    public void UnregisterStopsDelivery()
    {
        int calls = 0;
        net.Register(LSSPROTO.LSSPROTO_SHOP_FUNC, _ => calls++);
        // Waits until the server counts the connection before pushing to it.
        Assert.True(RunUntil(() => server.ClientCount == 1));
        server.Push(LSSPROTO.LSSPROTO_SHOP_FUNC, new Proto_SC_Shop { Type = "a" });
        Assert.True(RunUntil(() => calls == 1));

        net.Unregister(LSSPROTO.LSSPROTO_SHOP_FUNC);
        server.Push(LSSPROTO.LSSPROTO_SHOP_FUNC, new Proto_SC_Shop { Type = "b" });
        // Frames arrive in order, so once this later frame reaches its handler the second shop
        // frame has already been read; calls still being 1 then shows it went nowhere.
        server.Push(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, new Proto_PlayerInfo());
        int after = 0;
        // Registering after the pushes is enough, because nothing is handled until RunUntil steps
        // the frame loop.
        net.Register(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, _ => after++);
        Assert.True(RunUntil(() => after == 1));
        Assert.Equal(1, calls);
    }

    [Fact]
    public void MalformedFrameReachesNoHandlerAndDisconnects()
    {
        int calls = 0;
        net.Register(LSSPROTO.LSSPROTO_SHOP_FUNC, _ => calls++);
        Assert.True(RunUntil(() => server.ClientCount == 1));
        var frame = GameServerStandIn.Frame(LSSPROTO.LSSPROTO_SHOP_FUNC, new Proto_SC_Shop { Type = "x" }.ToByteArray());
        frame[0] = 0x7f; // length far beyond the largest frame
        // Stops the client from reconnecting, so the dropped link stays visible through
        // IsConnected; Dispose sets it back.
        GameConfig.ignoreAutoReconnect = true;
        server.PushRaw(frame);

        Assert.True(RunUntil(() => !net.IsConnected));
        Assert.Equal(0, calls);
    }

    [Fact]
    public void LostConnectionIsTakenUpAgain()
    {
        int calls = 0;
        net.Register(LSSPROTO.LSSPROTO_SHOP_FUNC, _ => calls++);
        Assert.True(RunUntil(() => server.ClientCount == 1));
        // Drops the link from the client side. With auto reconnect left on, the link comes back,
        // and the handler registered before still gets the next push.
        NetworkManager.Client.Close(CloseReason.RoundMonitor);
        Assert.True(RunUntil(() => net.IsConnected));

        server.Push(LSSPROTO.LSSPROTO_SHOP_FUNC, new Proto_SC_Shop { Type = "again" });
        Assert.True(RunUntil(() => calls == 1));
    }

    [Fact]
    public void RefreshGatePortKeepsTheGroupsGateFromTheWebService()
    {
        // The account service reports the game server's port as the gate, which the group below
        // starts without.
        using var accounts = new AccountServiceStandIn(server.Port);
        GameSetting.Instance.ServerUrl = accounts.Url;
        var group = new GameServerGroupInfo { GroupId = 1, Servers = new List<GameServerInfo>() };
        DataCenterHotfix.serverList = new GameServerList { ListServer = new List<GameServerGroupInfo> { group } };
        Manager<LoginManager>.Instance.GroupIndex = 0;
        try
        {
            net.RefreshGatePort();
            Assert.True(RunUntil(() => group.GatePort == server.Port));
        }
        finally
        {
            // Clears the static list in every case, so no later test sees this group.
            DataCenterHotfix.serverList = null;
        }
    }
}
