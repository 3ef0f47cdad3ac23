/*
 * Drives item, skill, bank, exchange, repair and attribute behaviour against a GameServerStandIn
 * reached over a loopback connection. Each test starts with the UI initialised, one uid set as
 * both main and selected player, and NetManager connected. Tests either fill bag slots directly
 * through PlayerDataHolder or push server messages with server.Push. They then poll with RunUntil
 * until the UI, or the request log in server.Received, shows the result. Requests decodes that log
 * per protocol id, so a test checks what the client sent and not how it sent it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Item
{
    [Collection("Engine")]
    public class ItemRoleTests : IDisposable
    {
        /// <summary>
        /// The one uid used as main and selected player and as KUid in every pushed or expected
        /// message.
        /// </summary>
        const string Uid = "role1";
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;

        public ItemRoleTests()
        {
            GameWorld.InitUI();
            PlayerDataHolder.MainPlayerUid = Uid;
            PlayerDataHolder.SelectPlayerUid = Uid;
            Assert.True(net.Connect("127.0.0.1", server.Port));
            // Waits until the server counts this client, so the later Push calls have a connection
            // to go out on.
            Assert.True(RunUntil(() => server.ClientCount == 1));
        }

        public void Dispose()
        {
            // The client is closed before the server is disposed.
            net.Close();
            server.Dispose();
        }

        /// <summary>
        /// Writes the item straight into bag slot index of the test uid and marks the slot used
        /// (useFlag 1), with no server round trip. It returns the item so a test can compare it
        /// with what a panel hands on.
        /// </summary>
        static Proto_ItemData PutInBag(int index, int id, int pile)
        {
            var item = new Proto_ItemData { Index = index, Id = id, Pile = pile, UseFlag = true, Name = "item" + id };
            var slot = PlayerDataHolder.GetItemDatasFromUid(Uid)[index];
            slot.data = item;
            slot.useFlag = 1;
            return item;
        }

        List<T> Requests<T>(LSSPROTO id, Google.Protobuf.MessageParser<T> parser) where T : Google.Protobuf.IMessage<T>
        {
            // Copies the matching payloads while holding the lock on server.Received, so the
            // caller iterates a snapshot. Each payload is parsed with the given parser.
            lock (server.Received) return server.Received.Where(r => r.Key == id).Select(r => parser.ParseFrom(r.Value)).ToList();
        }

        [Fact]
        public void ItemCountStaysBetweenOneAndThePileAndGoesToTheAction()
        {
            var item = PutInBag(9, 1001, 5);
            var taken = new List<(int, Proto_ItemData)>();
            var panel = UIManager.GetUIPanel<ItemOperatePanel>();
            panel.Open(item, (num, data) => taken.Add((num, data)), "丢弃");
            EngineHost.Step();
            // The third Open argument becomes the confirm button's title.
            Assert.Equal("丢弃", panel.m_Btn_Confirm.Title.text);

            // Trace with a pile of 5: Cut at the start stays at 1, the lower bound. SetNum(9)
            // clamps to 5 and one Cut gives 4. Confirm then hands (4, item) to the action and
            // closes the panel.
            panel.m_Btn_Cut.onClick.Invoke();
            Assert.Equal("1", panel.m_Inp_Num.text);
            panel.SetNum(9);
            Assert.Equal(5, panel.Num);
            panel.m_Btn_Cut.onClick.Invoke();
            panel.m_Btn_Confirm.onClick.Invoke();
            Assert.Equal(new[] { (4, item) }, taken);
            Assert.False(UIManager.IsPanleOpen<ItemOperatePanel>());
        }

        [Fact]
        public void ItemPickerOffersOnlyWhatTheFilterAcceptsAndRefusesAnEmptyChoice()
        {
            // Two one-item slots, 8 and 10; the filter accepts only id 2002, so only slot 10
            // qualifies and the empty-list text stays hidden.
            PutInBag(8, 2001, 1);
            PutInBag(10, 2002, 1);
            var chosen = new List<int>();
            var panel = UIManager.GetUIPanel<ItemSelectPanel>();
            panel.Open(Uid, "提 交", chosen.Add, index => PlayerDataHolder.GetItemDatasFromUid(Uid)[index].data.Id == 2002);
            EngineHost.Step();
            Assert.Equal("提 交", panel.m_Btn_Submit.Title.text);
            Assert.False(panel.m_Txt_Empty.gameObject.activeSelf);

            // Submit fails with nothing chosen and with the filtered-out slot 8. It succeeds only
            // for slot 10, which reaches the callback and closes the panel.
            Assert.False(panel.Submit());
            panel.Choose(8);
            Assert.False(panel.Submit());
            panel.Choose(10);
            Assert.True(panel.Submit());
            Assert.Equal(new[] { 10 }, chosen);
            Assert.False(UIManager.IsPanleOpen<ItemSelectPanel>());
        }

        [Fact]
        public void UsingAnItemOnATargetAsksTheTargetAndSendsTheChoice()
        {
            var items = Manager<ItemManager>.Instance;
            // The pushed backpack message opens SelectPanel with its Type as title. Choosing row 0
            // sends a Proto_CS_Backpack carrying item index 12, Objindex 0 and the uid, and closes
            // the panel.
            server.Push(LSSPROTO.LSSPROTO_BACKPACK_FUNC, new Proto_SC_Backpack { Type = "选择对象数据", Haveitemindex = 12, KUid = Uid });
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<SelectPanel>()));
            var panel = UIManager.GetUIPanel<SelectPanel>();
            Assert.Equal("选择对象数据", panel.m_Txt_Title.text);

            panel.OnSelect(0);
            Assert.True(RunUntil(() => Requests(LSSPROTO.LSSPROTO_BACKPACK_FUNC, Proto_CS_Backpack.Parser).Count == 1));
            var sent = Requests(LSSPROTO.LSSPROTO_BACKPACK_FUNC, Proto_CS_Backpack.Parser)[0];
            Assert.Equal((12, 0, Uid), (sent.Haveitemindex, sent.Objindex, sent.KUid));
            Assert.False(UIManager.IsPanleOpen<SelectPanel>());
        }

        [Fact]
        public void DroppingPartOfAPileLeavesTheRestInTheSlot()
        {
            var items = Manager<ItemManager>.Instance;
            PutInBag(11, 3001, 5);
            // The server's bag is seeded with the same item so it can answer the drop. Dropping 2
            // of 5 leaves a pile of 3, and dropping the remaining 3 empties the slot (useFlag 0).
            lock (server.Bags) server.Bags[Uid] = new List<Proto_ItemData> { new Proto_ItemData { Index = 11, Id = 3001, Pile = 5, UseFlag = true } };
            items.SendBackPackMessage("丢弃道具", 11, 2, Uid);
            Assert.True(RunUntil(() => PlayerDataHolder.GetItemDatasFromUid(Uid)[11].data.Pile == 3));

            items.SendBackPackMessage("丢弃道具", 11, 3, Uid);
            Assert.True(RunUntil(() => PlayerDataHolder.GetItemDatasFromUid(Uid)[11].useFlag == 0));
        }

        [Fact]
        public void LearningASkillSendsTheChosenRowAndTheListFollowsTheServer()
        {
            var skills = Manager<SkillManager>.Instance;
            // The same two skills go into the server's sale list and into the pushed message that
            // opens the panel, so the list shows two rows.
            var offer = new[] { new Proto_SkillItem { Name = "火", Slot = 1, Level = 1 }, new Proto_SkillItem { Name = "水", Slot = 1, Level = 1 } };
            lock (server.SkillsForSale) server.SkillsForSale.AddRange(offer);
            var opened = new Proto_SC_Skill { Type = "人物学习技能", KUid = Uid };
            opened.Skills.AddRange(offer);
            server.Push(LSSPROTO.LSSPROTO_SKILL_FUNC, opened);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<PlayerLearnSkillPanel>()));
            var panel = UIManager.GetUIPanel<PlayerLearnSkillPanel>();
            Assert.Equal(2, panel.m_Obj_List.transform.childCount);

            // Confirm fails with no row selected. Selecting row 1 sends Skillindex 1, and once the
            // server answers, that row is hidden.
            Assert.False(panel.OnClickConfirm());
            var row = panel.m_Obj_List.transform.GetChild(1).GetComponent<CustomToggle>();
            row.isOn = true;
            Assert.True(panel.OnClickConfirm());
            Assert.True(RunUntil(() => Requests(LSSPROTO.LSSPROTO_SKILL_FUNC, Proto_CS_Skill.Parser).Count == 1));
            Assert.Equal(1, Requests(LSSPROTO.LSSPROTO_SKILL_FUNC, Proto_CS_Skill.Parser)[0].Skillindex);
            Assert.True(RunUntil(() => !panel.m_Obj_List.transform.GetChild(1).gameObject.activeSelf));
        }

        [Fact]
        public void AnEquipmentScreensRequestGoesThroughMakeManagerAndItsAnswerRaisesTheScreensEvent()
        {
            var heard = new List<MAKE_TYPE_EVENT>();
            // The handle is kept so the listener can be removed at the end and does not stay on
            // the shared singleton.
            var handle = Manager<MakeManager>.Instance.OnEvent.Add((type, obj) => heard.Add(type));
            // The request must carry type, id 2001, grid 7 and the uid. A pushed answer with the
            // same fields must raise TierUpSuccessful.
            Manager<MakeManager>.Instance.SendTierUp(Uid, "装备升阶", 2001, 7);
            Assert.True(RunUntil(() => Requests(LSSPROTO.LSSPROTO_EQUIP_TIERUP_FUNC, Proto_CS_EquipTierUp.Parser).Count == 1));
            var asked = Requests(LSSPROTO.LSSPROTO_EQUIP_TIERUP_FUNC, Proto_CS_EquipTierUp.Parser)[0];
            Assert.Equal(("装备升阶", 2001, 7, Uid), (asked.Type, asked.Id, asked.Grid, asked.KUid));

            server.Push(LSSPROTO.LSSPROTO_EQUIP_TIERUP_FUNC, new Proto_SC_EquipTierUp { Type = "装备升阶", Id = 2001, Grid = 7, KUid = Uid });
            Assert.True(RunUntil(() => heard.Contains(MAKE_TYPE_EVENT.TierUpSuccessful)));
            Manager<MakeManager>.Instance.OnEvent.Remove(handle);
        }

        [Fact]
        public void BankOpensOnTheServersWordAndMovesMoneyByTheTypedAmount()
        {
            var role = Manager<RoleManager>.Instance;
            role.OpenBankFromPet = false;
            server.Push(LSSPROTO.LSSPROTO_BANK_FUNC, new Proto_SC_Bank { Type = "更新魔币", OpenWindow = "Bank", Gold = 0, KUid = Uid });
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<BankPanel>()));
            var panel = UIManager.GetUIPanel<BankPanel>();
            Assert.Equal("0", panel.m_Txt_Gold.text);

            panel.m_Inp_Gold.text = "0";
            // An amount of 0 is refused by SendGold.
            Assert.False(panel.SendGold("存魔币"));
            // The money moves between the role's coins (80) and the bank.
            lock (server.Players) server.Players[Uid] = new Proto_PlayerInfo { Uid = Uid, UnbindMagicCoin = 80 };
            var player = PlayerDataHolder.GetPlayerFromUid(Uid);
            // Trace from 80 coins and an empty bank: depositing 50 gives bank 50 and coins 30.
            // Withdrawing 20 then gives bank 30 and coins 50. Each step waits for both the bank
            // text and player.unBindGold.
            foreach (var (type, num, bank, coins) in new[] { ("存魔币", 50, "50", 30), ("取魔币", 20, "30", 50) })
            {
                panel.m_Inp_Gold.text = num.ToString();
                Assert.True(panel.SendGold(type));
                Assert.True(RunUntil(() => panel.m_Txt_Gold.text == bank && player.unBindGold == coins));
            }
        }

        [Fact]
        public void AnExchangeOfMoreThanIsHeldIsRefusedAndNotSent()
        {
            // Touching the singleton creates RoleManager before the push arrives.
            Manager<RoleManager>.Instance.ToString();
            PlayerDataHolder.GetPlayerFromUid(Uid).gold = 10;
            server.Push(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC, new Proto_SC_CurrencyExchange { KUid = Uid });
            var panel = UIManager.GetUIPanel<CurrencyExchangePanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            // With 10 gold held, 11 is refused. The second RunUntil argument keeps the wait short,
            // and that wait must end with no exchange request sent.
            panel.m_Inp_Num.text = "11";
            Assert.False(panel.Exchange(Proto.PROTO_CURRENCY.PROTO_CURRENCY_GOLD));
            Assert.False(RunUntil(() => Requests(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC, Proto_CS_CurrencyExchange.Parser).Count > 0, 1));
            panel.Close();
        }

        [Fact]
        public void RepairPriceIsAskedOnceAndTheNoticeCanBeSkippedAfterwards()
        {
            var make = Manager<MakeManager>.Instance;
            // With the notice flag set, the price the server answers (120) appears in the notice.
            // Ticking the no-notice toggle and confirming clears the flag and sends the actual
            // repair request for grid 9.
            make.IsNoticeThisTime = true;
            server.RepairPrice = 120;
            make.SendRepair("单个修理价格", Uid, 9);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<RepairNoticePanel>()));
            var notice = UIManager.GetUIPanel<RepairNoticePanel>();
            Assert.Contains("120", notice.m_Txt_Msg.text);

            notice.m_Tog_NoNotice.isOn = true;
            notice.m_Btn_Confirm.onClick.Invoke();
            Assert.False(make.IsNoticeThisTime);
            Assert.True(RunUntil(() => Requests(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC, Proto_CS_DurRepaire.Parser).Any(r => r.Type == "单个修理")));
            Assert.Equal(9, Requests(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC, Proto_CS_DurRepaire.Parser).Last().Gird);
        }

        [Fact]
        public void AttributeNamesTellRatesFromPlainValues()
        {
            var player = Manager<PlayerManager>.Instance;
            // "str" is a plain value and "rdmginc" a rate; an unknown key gets the unknown name.
            Assert.Equal("力量", player.GetAttrName("str", out bool strRate));
            Assert.False(strRate);
            Assert.Equal("伤害增加", player.GetAttrName("rdmginc", out bool rate));
            Assert.True(rate);
            Assert.Equal("未知", player.GetAttrName("nothing", out _));
            // The shipped bond and halo rows name only attributes it knows.
            var tables = Manager<cfg.ConfigManager>.Instance;
            // Gathers every attribute key used by the bond and halo config rows; none may map to
            // the unknown name.
            var names = tables.GetTbPetBondListConfig().DataList.SelectMany(r => r.Attr.Keys).Concat(tables.GetTbRoleHaloLevelConfig().DataList.SelectMany(r => r.Attr.Keys));
            Assert.DoesNotContain("未知", names.Select(player.GetAttrName));
        }
    }
}
