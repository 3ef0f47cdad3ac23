/*
 * Connects NetManager to a local game server that answers HP/MP requests and can push messages.
 * The constructor waits until the server has accepted the client, and Dispose closes both ends.
 */
using System;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Hud
{
    /// <summary>
    /// The HP/MP pool: its recovery records as the server keeps them, shown in HpMpNoticePanel; the
    /// HUD's refill button (MiddleBtnsPanel) once the server says the pool runs low.
    /// </summary>
    [Collection("Engine")]
    public class HpMpTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;

        public HpMpTests()
        {
            GameWorld.InitUI();
            // ToString only forces Instance, so RoleManager exists before any reply arrives.
            Manager<RoleManager>.Instance.ToString();
            Assert.True(net.Connect("127.0.0.1", server.Port));
            Assert.True(RunUntil(() => server.ClientCount == 1));
        }

        public void Dispose()
        {
            net.Close();
            server.Dispose();
        }

        [Fact]
        public void ThePoolRecordsOpenNewestFirst()
        {
            // Two records stored under the role uid, the second one 600 later than the first.
            server.HpFp["role1"] = new Proto_SC_HpFp { Logs = { new Proto_HpFpLog { Time = 1700000000, Hp = 100, CurHp = 900, Fp = 20, CurFp = 300 },
                new Proto_HpFpLog { Time = 1700000600, Hp = 50, CurHp = 950, Fp = 0, CurFp = 300 } } };
            // The server answers from its HpFp entry for role1, and the reply brings up
            // HpMpNoticePanel.
            Manager<RoleManager>.Instance.SendHpFp("血魔池记录", "role1");
            var panel = UIManager.GetUIPanel<HpMpNoticePanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));

            var rows = panel.m_URollv_Log.content;
            Assert.Equal(2, rows.childCount);
            var first = new Com_HpMpLog();
            first.InitGeneralObjects(rows.GetChild(0).gameObject);
            // The first row shows the later record, with HP as Hp/CurHp (50/950), so rows run
            // newest first.
            Assert.Equal("50/950", first.m_Txt_HP.text);
            Assert.Equal("战后恢复", first.m_Txt_Detail.text);
            panel.m_Btn_Close.onClick.Invoke();
            Assert.False(UIManager.IsPanleOpen<HpMpNoticePanel>());
        }

        [Fact]
        public void TheRefillButtonWaitsForALowPoolAndAsksForItsItems()
        {
            // The uids are saved here and put back at the end, since the test points both of them
            // at role1.
            var (main, select) = (PlayerDataHolder.MainPlayerUid, PlayerDataHolder.SelectPlayerUid);
            PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = "role1";
            var bar = UIManager.GetUIPanel<MiddleBtnsPanel>();
            // The bar may still be open from an earlier test; closing it first makes Open build it
            // afresh.
            if (bar.alived)
                bar.Close();
            bar.Open();
            Assert.True(RunUntil(() => bar.eUIState == EUIState.IsReady));
            Assert.False(bar.m_Btn_HpMp.gameObject.activeSelf);

            // One below the common config's HpPoolValueTips, so the pushed pool counts as low.
            var low = cfg.ConfigManager.Instance.GetTbCommonConfig().HpPoolValueTips - 1;
            server.Push(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, new Proto_SC_PlayerBuff { Type = "玩家BUFF数据", KUid = "role1", HpStatus = true, HpfpHp = low });
            Assert.True(RunUntil(() => bar.m_Btn_HpMp.gameObject.activeSelf));
            bar.m_Btn_HpMp.onClick.Invoke();
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<HpMpAddPanel>()));
            // FindLast picks the newest HPFP request the client sent.
            var sent = Proto_CS_HpFp.Parser.ParseFrom(server.Received.FindLast(r => r.Key == LSSPROTO.LSSPROTO_HPFP_FUNC).Value);
            Assert.Equal("获取血池道具", sent.Type);
            UIManager.GetUIPanel<HpMpAddPanel>().Close();
            bar.Close();
            (PlayerDataHolder.MainPlayerUid, PlayerDataHolder.SelectPlayerUid) = (main, select);
        }
    }
}
