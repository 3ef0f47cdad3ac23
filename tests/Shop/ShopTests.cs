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
    /// The stores as the server stand-in keeps them: the NPC store, the store of the HUD's button,
    /// the score store and the stalls; buying is refused before anything is sent when the money is
    /// short; a buy puts the goods in the bag and takes the price from the role's money.
    /// </summary>
    [Collection("Engine")]
    public partial class ShopTests : IDisposable
    {
        readonly GameServerStandIn server = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;
        /// <summary>
        /// "p" plus 32 hex digits: each test's role is looked up under a uid no earlier test used,
        /// so role data held by uid starts empty.
        /// </summary>
        readonly string uid = "p" + Guid.NewGuid().ToString("N");

        public ShopTests()
        {
            EngineHost.Reset();
            GameWorld.InitUI();
            // The world start loads the pictures that the rows' item icons read.
            ExternalAbManager.Init();
            PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = uid;
            Assert.True(net.Connect("127.0.0.1", server.Port));
            Assert.True(RunUntil(() => server.ClientCount == 1));
        }

        public void Dispose()
        {
            // Every screen any test may open is listed; Close skips those that never reached
            // IsReady.
            Close<BuyItemPanel>();
            Close<NPCStorePanel>();
            Close<StoreMainPanel>();
            Close<ScoreStorePanel>();
            Close<StallCheckPanel>();
            Close<TradeRecordPanel>();
            Close<RechargeTipPanel>();
            // Destroying the singletons means the next test's managers are made anew, without this
            // test's state.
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
            // GetUIPanel hands back the panel object even when the screen is not open, so the
            // state check decides whether there is anything to close.
            if (panel.eUIState == EUIState.IsReady) panel.Close();
        }

        /// <summary>
        /// Whichever id ItemDic enumerates first; the tests only need an id the item table knows,
        /// and the same one throughout a test.
        /// </summary>
        static int AnItem => Manager<ItemManager>.Instance.ItemDic.Keys.First();

        /// <summary>Runs the row of a store grid that shows index: selects it.</summary>
        static Com_StoreItem Select(LoopGridScroll grid, int index)
        {
            // Only active children count, so hidden cells of the scroll grid are skipped;
            // ElementAt throws if fewer rows are showing than index + 1.
            var cell = grid.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ElementAt(index).gameObject;
            // A fresh view object bound onto the existing cell's objects, so its fields read what
            // the grid drew there.
            var row = new Com_StoreItem();
            row.InitGeneralObjects(cell);
            // Unity's Toggle raises onValueChanged only on a real change: going off then on raises
            // the select event whether the row was on or off before.
            row.toggle.isOn = false;
            row.toggle.isOn = true;
            return row;
        }

        int Sent(LSSPROTO id) => server.Received.Count(r => r.Key == id);

        /// <summary>
        /// The role's count of AnItem in the bag, read before and after a buy.
        /// </summary>
        int Held => Manager<ItemManager>.Instance.GetItemNumByUid(uid, AnItem);

        /// <summary>The role's money as the server keeps it (and the role shows it on entering).</summary>
        Proto_PlayerInfo Money(string role, int crystal = 0, int coins = 0) => server.Players[role] = new Proto_PlayerInfo { Uid = role, Crystal = crystal, UnbindMagicCoin = coins };

        [Fact]
        public void AWindowThatClosesTakesTheNpcStoreDown()
        {
            server.NpcStores[8] = new Proto_Shop { Type = PROTO_SHOP_TYPE.PROTO_SHOP_TYPE_EXCHANGE };
            Manager<NpcManager>.Instance.SendLookNpc(0, 8);
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<NPCStorePanel>()));

            // A windows message with Close set must take the store screen down without any client
            // action.
            server.Push(LSSPROTO.LSSPROTO_WINDOWS_FUNC, new Proto_SC_Windows { Close = true });
            Assert.True(RunUntil(() => !UIManager.IsPanleOpen<NPCStorePanel>()));
        }

        [Fact]
        public void AnNpcStoresEquipmentShowsTheEquipDataOfItsItemAndATeacherOffersTheSkillsForSale()
        {
            // Item 2001 carries attack 12: selecting the store's row should show the label "攻击"
            // and "+12" in its info.
            server.ItemEquips[2001] = new Proto_EquipData { AttackPower = 12 };
            server.NpcStores[8] = new Proto_Shop { Buys = { new Proto_Shop.Types.Buys { Itemid = 2001, Name = "铁剑", Price = 30, Pile = 1, Durable = "100/100" } } };
            Manager<NpcManager>.Instance.SendLookNpc(0, 8);
            var store = UIManager.GetUIPanel<NPCStorePanel>();
            Assert.True(RunUntil(() => store.eUIState == EUIState.IsReady));
            Select(store.m_GRoll_itemList, 0);
            var texts = store.m_Com_BuyItemInfo.collector.GetComponentsInChildren<TMPro.TextMeshProUGUI>().Select(t => t.text).ToList();
            Assert.Contains("攻击", texts);
            Assert.Contains("+12", texts);
            store.Close();

            // A teacher's talk brings the learn screen with the skills for sale (SkillManager hears it, as the world start makes it).
            _ = Manager<SkillManager>.Instance;
            server.Teachers.Add(9);
            server.SkillsForSale.Add(new Proto_SkillItem { Name = "火焰术", Gold = 100, Level = 1 });
            Manager<NpcManager>.Instance.SendLookNpc(0, 9);
            var learn = UIManager.GetUIPanel<PlayerLearnSkillPanel>();
            Assert.True(RunUntil(() => learn.eUIState == EUIState.IsReady));
            // The teacher's talk opens the learn screen, not the store.
            Assert.False(UIManager.IsPanleOpen<NPCStorePanel>());
            learn.Close();
        }

        [Fact]
        public void AGoldNpcStoreWithTheBindCoinToggleOffSellsForCoins()
        {
            server.NpcStores[8] = new Proto_Shop { Buys = { new Proto_Shop.Types.Buys { Itemid = AnItem, Name = "药水", Price = 30, Pile = 1, Durable = "1/1" } } };
            PlayerDataHolder.GetPlayerFromUid(uid).unBindGold = 100;
            Money(uid, coins: 100);
            int had = Held;
            Manager<NpcManager>.Instance.SendLookNpc(0, 8);
            var store = UIManager.GetUIPanel<NPCStorePanel>();
            Assert.True(RunUntil(() => store.eUIState == EUIState.IsReady));
            Select(store.m_GRoll_itemList, 0);
            store.m_Btn_Buy.onClick.Invoke();
            var confirm = UIManager.GetUIPanel<BuyItemPanel>();
            Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
            confirm.m_Btn_confirm.onClick.Invoke();
            Assert.True(RunUntil(() => Held == had + 1));
            Assert.Equal(70, PlayerDataHolder.GetPlayerFromUid(uid).unBindGold);
        }

        [Fact]
        public void TheStoreOpensOnItsTabAndABuyComesBackAsTheGoodsNewCount()
        {
            // Tab 2 is paid in crystal; goods price 20 with 4 of 5 already bought.
            server.ShopTabs.Add(new Proto_ShopTabData { Index = 2, Name = "道具", Curr = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL });
            var goods = new Proto_ShopItemData { Index = 4, Price = 20, LimitMax = 5, LimitNum = 4, Type = 1 };
            goods.Item.Add(new Proto_AwardData { Tp = 1, Item = new Proto_ItemData { Id = AnItem, Name = "药水", Pile = 1, Type = 30 } });
            server.ShopGoods[2] = new System.Collections.Generic.List<Proto_ShopItemData> { goods };
            PlayerDataHolder.GetPlayerFromUid(uid).crystal = 100;
            Money(uid, crystal: 100);
            int had = Held;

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
            Assert.True(RunUntil(() => goods.LimitNum == 5));
            Assert.True(RunUntil(() => panel.m_Com_ItemInfoInStore.m_Txt_limitBuyText.text.Contains("5/5")));
            Assert.Equal((had + 1, 80), (Held, PlayerDataHolder.GetPlayerFromUid(uid).crystal));
        }

        [Fact]
        public void ACurrencyOfferShownAfterABoundItemKeepsNoneOfTheItemsLabel()
        {
            server.ShopTabs.Add(new Proto_ShopTabData { Index = 2, Name = "道具", Curr = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL });
            var bound = new Proto_ShopItemData { Index = 4, Price = 20 };
            // The item carries the dice-pass flag; its label in the info reads "绑定道具 " with a
            // trailing space.
            bound.Item.Add(new Proto_AwardData { Tp = 1, Item = new Proto_ItemData { Id = AnItem, Name = "药水", Pile = 1, Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS } });
            var currency = new Proto_ShopItemData { Index = 5, Price = 20 };
            // Tp 3 with the first currency id of the config table, 100 of it, so this row is a
            // currency rather than an item.
            currency.Item.Add(new Proto_AwardData { Tp = 3, Id = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().DataList[0].ID, Count = 100 });
            server.ShopGoods[2] = new System.Collections.Generic.List<Proto_ShopItemData> { bound, currency };

            Manager<ShopManager>.Instance.Open(uid, 2);
            var panel = UIManager.GetUIPanel<StoreMainPanel>();
            Assert.True(RunUntil(() => UIManager.IsPanleOpen<StoreMainPanel>() && panel.eUIState == EUIState.IsReady));
            Select(panel.m_GRoll_itemList, 0);
            Assert.Equal("绑定道具 ", panel.m_Com_ItemInfoInStore.m_Txt_dropDescrib.text);
            Select(panel.m_GRoll_itemList, 1);
            // Selecting the currency row after the bound item must hide the label, not keep the
            // item's text.
            Assert.False(panel.m_Com_ItemInfoInStore.m_Txt_dropDescrib.gameObject.activeSelf);
        }

        [Fact]
        public void TheTradeBankShowsItsGoodsAndABoughtOneLeavesThePileForTheRecord()
        {
            // One offer with id "7" at 80 coins and a pile of 2: a buy leaves 1 in the pile.
            server.TradeGoods.Add(new Proto_CommodityInfo { Type = 1, Id = "7", Pric = 80, Item = new Proto_ItemData { Id = AnItem, Pile = 2 } });
            PlayerDataHolder.GetPlayerFromUid(uid).unBindGold = 100;
            Money(uid, coins: 100);
            // The assignment's value is "seller1", so the seller's record is made with 5 coins and
            // kept in seller.
            var seller = Money(server.TradeSellers["7"] = "seller1", coins: 5);
            int had = Held;

            // An item's source 交易行 (item resource 7): the first page of goods opens the trade bank.
            Manager<ItemManager>.Instance.GoToSource(7, AnItem);
            var panel = UIManager.GetUIPanel<ExchangePanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            // One offer fits on one page: "1/1".
            Assert.Equal("1/1", panel.m_Txt_Page.text);
            Select(panel.m_GRoll_itemList, 0);
            panel.m_Btn_Buy.onClick.Invoke();
            // Select binds a new view each poll, so the count is read from the cell as the grid
            // redraws it after the buy.
            Assert.True(RunUntil(() => Select(panel.m_GRoll_itemList, 0).m_Com_PetAndItem.m_Com_Item.m_Txt_Num.text == "1"));
            // Buyer 100 - 80 = 20; the seller gets the full price, 5 + 80 = 85.
            Assert.Equal((had + 1, 20, 85), (Held, PlayerDataHolder.GetPlayerFromUid(uid).unBindGold, seller.UnbindMagicCoin));

            panel.m_Btn_Record.onClick.Invoke();
            var record = UIManager.GetUIPanel<ExchangeRecordPanel>();
            Assert.True(RunUntil(() => record.eUIState == EUIState.IsReady));
            // The record holds the buy just made, so its empty placeholder stays hidden.
            Assert.False(record.m_Obj_Empty.activeSelf);
            record.Close();
            panel.Close();
        }

        [Fact]
        public void AStallLogWithoutAPageCountOpensTheRecordOnNoPages()
        {
            // The stall manager must exist to hear the street message pushed next.
            _ = Manager<StallManager>.Instance;
            server.Push(LSSPROTO.LSSPROTO_STREET_FUNC, new Proto_SC_Street { Type = "摊位日志", KUid = uid, Page = 1, Pages = -1 });
            var record = UIManager.GetUIPanel<TradeRecordPanel>();
            Assert.True(RunUntil(() => record.eUIState == EUIState.IsReady));
            // Page 1 with Pages -1 shows as "1/0".
            Assert.Equal("1/0", record.m_Txt_ViewNum.text);
        }

        [Fact]
        public void AStoreRowShowsItsPriceAndSkipsAPetPriceOfAnotherKind()
        {
            // The row's prefab is instantiated outside any screen, so the row is tested alone.
            var view = (GameObject)EngineHost.LoadAsset(Com_StoreItem.RESPATH, typeof(GameObject));
            var row = new Com_StoreItem();
            row.InitGeneralObjects(UnityEngine.Object.Instantiate(view));

            var pet = new Proto_ShopItemData();
            pet.Item.Add(new Proto_AwardData { Tp = 2, Pet = new Proto_PetInfo { Name = "小狗" } });
            // The price entry is 40 coins and the special entry crystal at 0; the row ends up
            // showing crystal with 40.
            pet.PetPrice.Add(new Proto_ShopItemData.Types.PetPrice { Tp = 3, Id = (int)PROTO_CURRENCY.PROTO_CURRENCY_COINS, Count = 40 });
            pet.PetSpecial.Add(new Proto_ShopItemData.Types.PetSpecial { Tp = 3, Id = (int)PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, Count = 0 });
            row.SetShopPetData(pet);
            Assert.Equal("小狗", row.m_Txt_Name.text);
            Assert.Equal((PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, 40), (row.m_Com_Money.m_Type, row.m_Com_Money.m_Num));

            // The same data shown as a ride card hides the money part of the row.
            row.SetShoRideCardData(pet);
            Assert.False(row.m_Com_Money.collector.gameObject.activeSelf);
        }
    }
}
