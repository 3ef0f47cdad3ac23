using System;
using System.Linq;
using Bian;
using Proto;
using UnityEngine;
using Xunit;

namespace Tests.Shop
{
    /// <summary>
    /// The stores as the server stand-in keeps them: the NPC store, the store of the HUD's button,
    /// the score store and the stalls; buying is refused before anything is sent when the money is
    /// short.
    /// </summary>
    [Collection("Engine")]
    public class ShopTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;
        readonly string uid = "p" + Guid.NewGuid().ToString("N");

        public ShopTests()
        {
            EngineHost.Reset();
            HotfixEntry.InitUI();
            PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = uid;
            Assert.True(net.Connect("127.0.0.1", server.Port));
            Assert.True(RunUntil(() => server.ClientCount == 1));
        }

        public void Dispose()
        {
            Close<BuyItemPanel>();
            Close<NPCStorePanel>();
            Close<StoreMainPanel>();
            Close<ScoreStorePanel>();
            Close<StallCheckPanel>();
            Close<TradeRecordPanel>();
            Close<RechargeTipPanel>();
            Manager<NpcManager>.Instance.DestroySingleton();
            Manager<ShopManager>.Instance.DestroySingleton();
            Manager<StallManager>.Instance.DestroySingleton();
            Manager<RechargeManager>.Instance.DestroySingleton();
            net.Close();
            server.Dispose();
        }

        /// <summary>Closes a screen that finished opening (one still loading has nothing to tear down).</summary>
        static void Close<T>() where T : UIPanel, new()
        {
            var panel = UIManager.GetUIPanel<T>();
            if (panel.eUIState == EUIState.IsReady) panel.Close();
        }

        static bool RunUntil(Func<bool> done)
        {
            var end = DateTime.UtcNow.AddSeconds(5);
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.Step();
                System.Threading.Thread.Sleep(2);
            }
            return done();
        }

        static int AnItem => Manager<ItemManager>.Instance.ItemDic.Keys.First();

        /// <summary>Runs the row of a store grid that shows index: selects it.</summary>
        static Com_StoreItem Select(LoopGridScroll grid, int index)
        {
            var cell = grid.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ElementAt(index).gameObject;
            var row = new Com_StoreItem();
            row.InitGeneralObjects(cell);
            row.toggle.isOn = false;
            row.toggle.isOn = true;
            return row;
        }

        int Sent(LSSPROTO id) => server.Received.Count(r => r.Key == id);

        [Fact]
        public void AnNpcOpensItsStoreAndBuyingIsAskedOnlyWhenTheMoneySuffices()
        {
            var store = new Proto_Shop { Type = PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_BUY, Currency = (int)PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, WelcomeMsg = "欢迎\\n光临" };
            store.Buys.Add(new Proto_Shop.Types.Buys { Itemid = AnItem, Name = "药水", Price = 50, Grano = 3, Pile = 1, Durable = "0/0", Equips = new Proto_EquipData() });
            server.NpcStores[7] = store;
            PlayerDataHolder.GetPlayerFromUid(uid).crystal = 30;

            Manager<NpcManager>.Instance.SendLookNpc(0, 7);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<NPCStorePanel>()));
            var panel = UIManager.GetUIPanel<NPCStorePanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal("欢迎\n光临", panel.m_Txt_Msg.text);

            Select(panel.m_GRoll_itemList, 0);
            panel.m_Btn_Buy.onClick.Invoke();
            EngineHost.Step();
            Assert.False(UIManager.IsPanleOpen<BuyItemPanel>());
            Assert.Equal(0, Sent(LSSPROTO.LSSPROTO_WINDOWS_FUNC));

            PlayerDataHolder.GetPlayerFromUid(uid).crystal = 120;
            Select(panel.m_GRoll_itemList, 0);
            panel.m_Btn_Buy.onClick.Invoke();
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<BuyItemPanel>()));
            var confirm = UIManager.GetUIPanel<BuyItemPanel>();
            Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
            confirm.m_Btn_confirm.onClick.Invoke();
            Assert.True(RunUntil(() => Sent(LSSPROTO.LSSPROTO_WINDOWS_FUNC) == 1));
            var answer = Proto_CS_Windows.Parser.ParseFrom(server.Received.Last(r => r.Key == LSSPROTO.LSSPROTO_WINDOWS_FUNC).Value);
            Assert.Equal(("0|1", 7, uid), (answer.Data, answer.Objindex, answer.KUid));
        }

        [Fact]
        public void AWindowThatClosesTakesTheNpcStoreDown()
        {
            server.NpcStores[8] = new Proto_Shop { Type = PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_EXCHANGE };
            Manager<NpcManager>.Instance.SendLookNpc(0, 8);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<NPCStorePanel>()));

            server.Push(LSSPROTO.LSSPROTO_WINDOWS_FUNC, new Proto_SC_Windows { Close = true });
            Assert.True(RunUntil(() => !UIManager.IsPanleOpen<NPCStorePanel>()));
        }

        [Fact]
        public void TheStoreOpensOnItsTabAndABuyComesBackAsTheGoodsNewCount()
        {
            server.ShopTabs.Add(new Proto_ShopTabData { Index = 2, Name = "道具", Curr = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL });
            var goods = new Proto_ShopItemData { Index = 4, Price = 20, LimitMax = 5, Type = 1 };
            goods.Item.Add(new Proto_AwardData { Tp = 1, Item = new Proto_ItemData { Id = AnItem, Name = "药水", Pile = 1, Type = 30 } });
            server.ShopGoods[2] = new System.Collections.Generic.List<Proto_ShopItemData> { goods };
            PlayerDataHolder.GetPlayerFromUid(uid).crystal = 100;

            Manager<ShopManager>.Instance.Open(uid, 2);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<StoreMainPanel>()));
            var panel = UIManager.GetUIPanel<StoreMainPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            var row = Select(panel.m_GRoll_itemList, 0);
            Assert.Equal("药水", row.m_Txt_Name.text);
            Assert.True(panel.m_Obj_Right.activeSelf);

            panel.m_Btn_Buy.onClick.Invoke();
            var confirm = UIManager.GetUIPanel<BuyItemPanel>();
            Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
            confirm.m_Btn_confirm.onClick.Invoke();
            Assert.True(RunUntil(() => goods.LimitNum == 1));
            Assert.True(RunUntil(() => panel.m_Com_ItemInfoInStore.m_Txt_limitBuyText.text.Contains("1/5")));
        }

        [Fact]
        public void AScoreStoreFromTheServerOpensAndBuysTheChosenGoodsOnItsTab()
        {
            var scores = new Proto_SC_ScoreShop { KUid = uid };
            scores.Tabs.Add(new Proto_ShopTabScore { Id = 11, Name = "积分", Tcost = (int)PROTO_CURRENCY.PROTO_CURRENCY_COINS });
            var goods = new Proto_ShopCfgScore { Id = 5, Price = 10 };
            goods.Shop.Add(new Proto_AwardData { Tp = 1, Id = AnItem, Count = 1 });
            scores.Cfgs.Add(goods);
            server.ScoreTabs.Add(scores.Tabs[0]);
            server.ScoreGoods[11] = scores.Cfgs.ToList();

            Assert.NotNull(Manager<ShopManager>.Instance);
            server.Push(LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC, scores);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<ScoreStorePanel>()));
            var panel = UIManager.GetUIPanel<ScoreStorePanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady && panel.m_GRoll_itemList.Count == 1));
            Select(panel.m_GRoll_itemList, 0);
            panel.m_Btn_Buy.onClick.Invoke();

            Assert.True(RunUntil(() => server.Received.Any(r => r.Key == LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC && Proto_CS_ScoreShop.Parser.ParseFrom(r.Value).Type == "购买商品")));
            var buy = Proto_CS_ScoreShop.Parser.ParseFrom(server.Received.Last(r => r.Key == LSSPROTO.LSSPROTO_SCORE_SHOP_FUNC).Value);
            Assert.Equal((11, 5, 1), (buy.TabId, buy.Id, buy.Num));
        }

        [Fact]
        public void ALookedAtStallListsItsGoodsAndItsOwnersLogPagesThroughTheRecord()
        {
            var stall = new Proto_SC_Street { Name = "杂货摊", Owner = "老板", Info = new Proto_commodityInfoArr { Id = "owner1" } };
            stall.Info.List.Add(new Proto_CommodityInfo { Type = 1, Id = "g1", Pric = 30, Item = new Proto_ItemData { Id = AnItem, Name = "药水", Pile = 2, Type = 30 } });
            server.Stalls["owner1"] = stall;

            Manager<StallManager>.Instance.lookStall("owner1", uid);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<StallCheckPanel>()));
            var check = UIManager.GetUIPanel<StallCheckPanel>();
            Assert.True(RunUntil(() => check.eUIState == EUIState.IsReady && check.m_GRoll_itemList.Count == 1));
            Assert.Equal("杂货摊", check.m_Txt_Name.text);

            var logs = server.StallLogs[uid] = new System.Collections.Generic.List<Proto_LogInfo>();
            for (int i = 1; i <= 7; i++)
                logs.Add(new Proto_LogInfo { Id = i, ItemType = 1, Item = new Proto_ItemData { Id = AnItem, Name = "药水" + i }, Pric = i, PricType = 6, Flg = i % 2 });
            Manager<StallManager>.Instance.SendStallMessage(uid, "摊位日志", "", 1);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<TradeRecordPanel>()));
            var record = UIManager.GetUIPanel<TradeRecordPanel>();
            Assert.True(RunUntil(() => record.eUIState == EUIState.IsReady && record.m_Txt_ViewNum.text == "1/2"));
            Assert.Equal("药水1", record.m_Com_TradeItem0.m_Txt_Name.text);
            Assert.False(record.m_Com_TradeItem0.m_Btn_GetReward.gameObject.activeSelf);
            Assert.True(record.m_Com_TradeItem1.m_Btn_GetReward.gameObject.activeSelf);

            record.m_Btn_Next.onClick.Invoke();
            Assert.True(RunUntil(() => record.m_Txt_ViewNum.text == "2/2"));
            Assert.Equal("药水7", record.m_Com_TradeItem0.m_Txt_Name.text);
            Assert.False(record.m_Com_TradeItem1.collector.gameObject.activeSelf);
        }

        [Fact]
        public void ARechargeGoesFromItsPayScreenToBillingAndIsRefusedAsUnpaid()
        {
            using var accounts = new AccountServiceStandIn(server.Port);
            GameSetting.Instance.ServerUrl = accounts.Url;
            Manager<NotifyManager>.Instance.Tips.Clear();

            Manager<RechargeManager>.Instance.SendS2CGetPlats(uid, new RechargeTip { ID = 3, Uid = uid, Type = RechargeTipType.common, MoneyNum = 6, CommodityNum = 60 });
            var panel = UIManager.GetUIPanel<RechargeTipPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.Equal(new[] { "支付宝", "微信" }, panel.m_Drd_PayWay.options.Select(o => o.text));

            panel.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => Manager<NotifyManager>.Instance.Tips.Contains("订单未支付")));
            var order = accounts.Received.Single(r => r.Key == "createPayOrder").Value;
            Assert.Equal(uid + "-1", order["orderNo"]);
            Assert.False(panel.m_Obj_PayCode.activeSelf);
        }

        [Fact]
        public void AStoreRowShowsItsPriceAndSkipsAPetPriceOfAnotherKind()
        {
            var view = (GameObject)EngineHost.LoadAsset(Com_StoreItem.RESPATH, typeof(GameObject));
            var row = new Com_StoreItem();
            row.InitGeneralObjects(UnityEngine.Object.Instantiate(view));

            var pet = new Proto_ShopItemData();
            pet.Item.Add(new Proto_AwardData { Tp = 2, Pet = new Proto_PetInfo { Name = "小狗" } });
            pet.PetPrice.Add(new Proto_ShopItemData.Types.PetPrice { Tp = 3, Id = (int)PROTO_CURRENCY.PROTO_CURRENCY_COINS, Count = 40 });
            pet.PetSpecial.Add(new Proto_ShopItemData.Types.PetSpecial { Tp = 3, Id = (int)PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, Count = 0 });
            row.SetShopPetData(pet);
            Assert.Equal("小狗", row.m_Txt_Name.text);
            Assert.Equal((PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, 40), (row.m_Com_Money.m_Type, row.m_Com_Money.m_Num));

            row.SetShoRideCardData(pet);
            Assert.False(row.m_Com_Money.collector.gameObject.activeSelf);
        }
    }
}
