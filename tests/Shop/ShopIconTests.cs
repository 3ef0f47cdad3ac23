/*
 * Runs store flows through the client's screens against the test server. The flows are an NPC
 * store paid in crystals, a score store pushed by the server, and looking at and buying from
 * another role's stall, along with its owner's trade log. They also cover running the role's own
 * stall and its search, and a recharge sent to billing. Each test seeds the server's tables, opens
 * the screen and clicks its controls. It then checks the request the server received and the money
 * and items on both sides.
 */
using System;
using System.Linq;
using Bian;
using Proto;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Shop
{
    /// <summary>
    /// Store jobs that wait on shared parts: rows that draw item icons need the static picture
    /// table that ExternalAbManager.Init loads from the downloaded animation data; the pay screen
    /// opens only while it was never closed (RechargeManager tests eUIState != DESTROY, which is
    /// Dispose), so it passes alone but not after a test that closed it.
    /// </summary>
    public partial class ShopTests
    {
        [Fact]
        public void AnNpcOpensItsStoreAndBuyingIsAskedOnlyWhenTheMoneySuffices()
        {
            // WelcomeMsg carries a backslash followed by n, which the panel shows as a real line
            // break.
            var store = new Proto_Shop { Type = PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY, Currency = (int)PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, WelcomeMsg = "欢迎\\n光临" };
            store.Buys.Add(new Proto_Shop.Types.Buys { Itemid = AnItem, Name = "药水", Price = 50, Grano = 3, Pile = 1, Durable = "0/0", Equips = new Proto_EquipData() });
            server.NpcStores[7] = store;
            // 30 crystals against a price of 50, so the buy must be refused on the client.
            PlayerDataHolder.GetPlayerFromUid(uid).crystal = 30;
            int had = Manager<ItemManager>.Instance.GetItemNumByUid(uid, AnItem);

            Manager<NpcManager>.Instance.SendLookNpc(0, 7);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<NPCStorePanel>()));
            var panel = UIManager.GetUIPanel<NPCStorePanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("欢迎\n光临", panel.m_Txt_Msg.text);

            Select(panel.m_GRoll_itemList, 0);
            panel.m_Btn_Buy.onClick.Invoke();
            // Only one frame is stepped, so the refusal has to come without waiting on the server.
            EngineHost.Step();
            Assert.False(UIManager.IsPanleOpen<BuyItemPanel>());
            Assert.Equal(0, Sent(LSSPROTO.LSSPROTO_WINDOWS_FUNC));

            // Raised to 120 both on the client's role and in the server's record, so both sides
            // see the money.
            PlayerDataHolder.GetPlayerFromUid(uid).crystal = 120;
            Money(uid, crystal: 120);
            Select(panel.m_GRoll_itemList, 0);
            panel.m_Btn_Buy.onClick.Invoke();
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<BuyItemPanel>()));
            var confirm = UIManager.GetUIPanel<BuyItemPanel>();
            Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
            confirm.m_Btn_confirm.onClick.Invoke();
            Assert.True(RunUntil(() => Sent(LSSPROTO.LSSPROTO_WINDOWS_FUNC) == 1));
            // Reads the last WINDOWS request the server got and checks its data, the NPC index 7
            // and the role's uid.
            var answer = Proto_CS_Windows.Parser.ParseFrom(server.Received.Last(r => r.Key == LSSPROTO.LSSPROTO_WINDOWS_FUNC).Value);
            Assert.Equal(("0|1", 7, uid), (answer.Data, answer.Objindex, answer.KUid));
            Assert.True(RunUntil(() => Manager<ItemManager>.Instance.GetItemNumByUid(uid, AnItem) == had + 1));
            // 120 crystals less the price of 50 leaves 70.
            Assert.Equal(70, PlayerDataHolder.GetPlayerFromUid(uid).crystal);
        }

        [Fact]
        public void AScoreStoreFromTheServerOpensAndBuysTheChosenGoodsOnItsTab()
        {
            var scores = new Proto_SC_ScoreShop { KUid = uid };
            // Tab 11 charges coins; goods 5 costs 10 and gives one AnItem.
            scores.Tabs.Add(new Proto_ShopTabScore { Id = 11, Name = "积分", Tcost = (int)PROTO_CURRENCY.PROTO_CURRENCY_COINS });
            var goods = new Proto_ShopCfgScore { Id = 5, Price = 10 };
            goods.Shop.Add(new Proto_AwardData { Tp = 1, Id = AnItem, Count = 1 });
            scores.Cfgs.Add(goods);
            // The server keeps the same tab and goods, so its later answers match what was pushed.
            server.ScoreTabs.Add(scores.Tabs[0]);
            server.ScoreGoods[11] = scores.Cfgs.ToList();

            Assert.NotNull(Manager<ShopManager>.Instance);
            server.Push(LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC, scores);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<ScoreStorePanel>()));
            var panel = UIManager.GetUIPanel<ScoreStorePanel>();
            // Also waits until the list holds its single row before selecting it.
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady && panel.m_GRoll_itemList.Count == 1));
            Select(panel.m_GRoll_itemList, 0);
            int had = Held;
            Money(uid, coins: 25);
            panel.m_Btn_Buy.onClick.Invoke();
            Assert.True(RunUntil(() => Held == had + 1));
            var buy = Proto_CS_ScoreShop.Parser.ParseFrom(server.Received.Last(r => r.Key == LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC).Value);
            // The buy request names tab 11, goods 5 and a count of 1.
            Assert.Equal((11, 5, 1), (buy.TabId, buy.Id, buy.Num));
            // 25 coins less the price of 10 leaves 15.
            Assert.Equal(15, PlayerDataHolder.GetPlayerFromUid(uid).unBindGold);
            // Goods given by item id come as the item table's item, appraised.
            var bought = PlayerDataHolder.GetItemDatasFromUid(uid).First(s => s.useFlag != PlayerDataHolder.UseFlag.None && s.data.Id == AnItem).data;
            var row = Manager<ItemManager>.Instance.ItemDic[AnItem];
            Assert.Equal((row.Name, row.Type, PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL), (bought.Name, bought.Type, bought.Flg));
        }

        [Fact]
        public void ALookedAtStallListsItsGoodsAndItsOwnersLogPagesThroughTheRecord()
        {
            // owner1's stall lists one good, g1, a pile of 2 potions at 30.
            var stall = new Proto_SC_Street { Name = "杂货摊", Owner = "老板", Info = new Proto_commodityInfoArr { Id = "owner1" } };
            stall.Info.List.Add(new Proto_CommodityInfo { Type = 1, Id = "g1", Pric = 30, Item = new Proto_ItemData { Id = AnItem, Name = "药水", Pile = 2, Type = 30 } });
            server.Stalls["owner1"] = stall;

            // Stalls are looked at from the stall town (floor 1000).
            PlayerDataHolder.GetPlayerFromUid(uid).floor = 1000;
            Manager<StallManager>.Instance.lookStall("owner1", uid);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<StallCheckPanel>()));
            var check = UIManager.GetUIPanel<StallCheckPanel>();
            Assert.True(RunUntil(() => check.eUIState == EUIState.IsReady && check.m_GRoll_itemList.Count == 1));
            Assert.Equal("杂货摊", check.m_Txt_Name.text);

            // One of the two bought (the lock given): the stall is shown again with one.
            server.Push(LSSPROTO.LSSPROTO_LOCK_FUNC, new Proto_SC_Lock { Type = "同步二级密码", Newflag = (int)SecurityCodeFlag.None });
            PlayerDataHolder.GetPlayerFromUid(uid).unBindGold = 100;
            Money(uid, coins: 100);
            // Keeps the owner's server record, whose coins are checked after the sale.
            var owner = Money("owner1");
            int had = Held;
            var row = Select(check.m_GRoll_itemList, 0);
            check.m_Btn_Buy.onClick.Invoke();
            var confirm = UIManager.GetUIPanel<BuyItemPanel>();
            Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
            confirm.m_Btn_confirm.onClick.Invoke();
            // The row's count dropping from 2 to 1 shows the stall was sent again with one potion.
            Assert.True(RunUntil(() => row.m_Com_PetAndItem.m_Com_Item.m_Txt_Num.text == "1"));
            // The buyer gains one item and keeps 100 - 30 = 70 coins, and the owner receives the
            // 30.
            Assert.Equal((had + 1, 70, 30), (Held, PlayerDataHolder.GetPlayerFromUid(uid).unBindGold, owner.UnbindMagicCoin));

            var logs = server.StallLogs[uid] = new System.Collections.Generic.List<Proto_LogInfo>();
            // Seven entries with ids 1 to 7; Flg alternates, 1 for odd ids and 0 for even ones.
            for (int i = 1; i <= 7; i++)
                logs.Add(new Proto_LogInfo { Id = i, ItemType = 1, Item = new Proto_ItemData { Id = AnItem, Name = "药水" + i }, Pric = i, PricType = 6, Flg = i % 2 });
            Manager<StallManager>.Instance.SendStallMessage(uid, "摊位日志", "", 1);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<TradeRecordPanel>()));
            var record = UIManager.GetUIPanel<TradeRecordPanel>();
            // Seven entries make two pages. The second page begins with the seventh entry, so a
            // page holds six.
            Assert.True(RunUntil(() => record.eUIState == EUIState.IsReady && record.m_Txt_ViewNum.text == "1/2"));
            Assert.Equal("药水1", record.m_Com_TradeItem0.m_Txt_Name.text);
            // Entry 1 has Flg 1 and no reward button; entry 2 has Flg 0 and shows one.
            Assert.False(record.m_Com_TradeItem0.m_Btn_GetReward.gameObject.activeSelf);
            Assert.True(record.m_Com_TradeItem1.m_Btn_GetReward.gameObject.activeSelf);

            record.m_Btn_Next.onClick.Invoke();
            Assert.True(RunUntil(() => record.m_Txt_ViewNum.text == "2/2"));
            Assert.Equal("药水7", record.m_Com_TradeItem0.m_Txt_Name.text);
            // The last page has only one entry, so its second row is hidden.
            Assert.False(record.m_Com_TradeItem1.collector.gameObject.activeSelf);
        }

        [Fact]
        public void TheStallScreenManagesTheOwnGoodsAndFindsTheStallsSellingAName()
        {
            var mine = new Proto_SC_Street { Name = "我的摊", Info = new Proto_commodityInfoArr { Id = uid } };
            // The role's own stall already lists one good; with the bag's potion it will list two.
            mine.Info.List.Add(new Proto_CommodityInfo { Type = 1, Id = "g1", Status = 1, Pric = 30, Item = new Proto_ItemData { Id = AnItem, Name = "药水", Pile = 2, Type = 30 } });
            server.Stalls[uid] = mine;
            var other = new Proto_SC_Street { Name = "杂货摊", Info = new Proto_commodityInfoArr { Id = "owner1" } };
            other.Info.List.Add(new Proto_CommodityInfo { Type = 1, Id = "g2", Pric = 12, Item = new Proto_ItemData { Id = AnItem, Name = "魔力药水", Pile = 1, Type = 30 } });
            server.Stalls["owner1"] = other;
            var player = PlayerDataHolder.GetPlayerFromUid(uid);
            (player.mapId, player.floor) = (0, 1000);
            PlayerDataHolder.SelectPlayerUid = uid;

            Manager<StallManager>.Instance.OpenStall(uid);
            var panel = UIManager.GetUIPanel<StallPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            // The server's bag holds 3 potions in slot 8, which are pushed to the client next so
            // both bags agree.
            server.Bags[uid] = new System.Collections.Generic.List<Proto_ItemData> { new Proto_ItemData { Index = 8, Id = AnItem, Name = "药水", Pile = 3, Type = 30, UseFlag = true } };
            server.Push(LSSPROTO.LSSPROTO_ITEM_FUNC, new Proto_SC_Item { Items = { server.Bags[uid] }, KUid = uid });
            server.Push(LSSPROTO.LSSPROTO_LOCK_FUNC, new Proto_SC_Lock { Type = "同步二级密码", Newflag = (int)SecurityCodeFlag.None });
            panel.m_Tog_1.isOn = true;
            // The screen is ready once the own-stall tab shows the stall's name and the client
            // marks slot 8 used.
            Assert.True(RunUntil(() => panel.m_ITxt_nameInput.text == "我的摊" && PlayerDataHolder.GetItemDatasFromUid(uid)[8].useFlag == 1));

            // The bag's potion put up (the lock given) goes on the stall as it opens for business.
            panel.m_Com_Back.m_Com_Items[0].m_Button.onClick.Invoke();
            panel.m_Com_Back.m_Com_Items[0].m_Button.onClick.Invoke();
            // The whole pile of 3 goes up for 25, as checked below.
            panel.m_UITxt_totalPrice.text = "25";
            panel.m_Btn_submit.onClick.Invoke();
            panel.m_Btn_StartSell.onClick.Invoke();
            // Listing frees slot 8 on the client while the stall's list grows to two.
            Assert.True(RunUntil(() => mine.Info.List.Count == 2 && PlayerDataHolder.GetItemDatasFromUid(uid)[8].useFlag == 0));
            Assert.Equal((3, 25), (mine.Info.List[1].Item.Pile, mine.Info.List[1].Pric));
            // The potion left the bag for the stall.
            Assert.Empty(server.Bags[uid]);
            // Taken off (its listed slot pressed, then cancel), the potion leaves the stall's list for its bag slot.
            var listed = panel.m_URollv_scrollview_ShelfItem.content.GetChild(1).GetComponent<CustomButton>();
            listed.onClick.Invoke();
            panel.m_Btn_cancel.onClick.Invoke();
            Assert.True(RunUntil(() => mine.Info.List.Count == 1 && PlayerDataHolder.GetItemDatasFromUid(uid)[8].useFlag == 1));
            listed.onClick.Invoke();
            // Pressed again after the potion is off the shelf, the row opens no shelf tip.
            Assert.False(panel.m_Obj_shelfTip.activeSelf);

            panel.m_Btn_Close.onClick.Invoke();
            panel.m_Tog_9.isOn = true;
            panel.m_ITxt_StallSearchInput.text = "魔力";
            panel.m_Btn_Search.onClick.Invoke();
            // Only the other stall's good contains the searched name, so one result comes back.
            Assert.True(RunUntil(() => panel.m_GRoll_SerchResult.Count == 1));
            Assert.Equal("杂货摊", Manager<StallManager>.Instance.m_SearchStallResult.SearchList[0].Name);
            // Its delayed work (the list scrolls to its row a frame later) runs before it closes.
            Timer.Update(0.1f, 0.1f);
            panel.Close();
        }

        [Fact]
        public void ARechargeGoesFromItsPayScreenToBillingAndIsRefusedAsUnpaid()
        {
            using var accounts = new AccountServiceStandIn(server.Port);
            GameSetting.Instance.ServerUrl = accounts.Url;
            // Emptied so that the Contains check below sees only this test's tips.
            Manager<NotifyManager>.Instance.Tips.Clear();

            // A common recharge with id 3, a MoneyNum of 6 and a CommodityNum of 60, sent for the
            // role.
            Manager<RechargeManager>.Instance.SendS2CGetPlats(uid, new RechargeTip { ID = 3, Uid = uid, Type = RechargeTipType.common, MoneyNum = 6, CommodityNum = 60 });
            var panel = UIManager.GetUIPanel<RechargeTipPanel>();
            // Waits for the pay-way dropdown to exist, as well as for the panel to be ready.
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady && panel.m_Drd_PayWay != null));
            Assert.Equal(new[] { "支付宝", "微信" }, panel.m_Drd_PayWay.options.Select(o => o.text));

            panel.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => Manager<NotifyManager>.Instance.Tips.Contains("订单未支付")));
            // Single fails unless exactly one createPayOrder call reached the account service.
            var order = accounts.Received.Single(r => r.Key == "createPayOrder").Value;
            // The order number is the role's uid with -1 appended.
            Assert.Equal(uid + "-1", order["orderNo"]);
            // After the refusal the pay code stays hidden.
            Assert.False(panel.m_Obj_PayCode.activeSelf);
        }
    }
}
