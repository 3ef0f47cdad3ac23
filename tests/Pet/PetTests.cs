/*
 * Runs the pet features against GameServerStandIn, with a new uid in every test. Server pushes
 * fill PetManager's five slots and open pickers, exchanges, collections and the book. Clicks on
 * the pet screens send requests whose answers the tests wait for with RunUntil. The constructor
 * resets the engine, closes any earlier HUD, selects the uid and connects. SendPet and
 * OpenPetScreen are the usual setup: the second puts 乌力 in slot 0 and 猛犸 in slot 1 and opens
 * PetMainPanel as the main player. Tests that change shared state (MainPlayerUid, MultiInfo, the
 * security flag, Input) set it themselves, and Dispose closes PetMainPanel, restores tables and
 * closes the connection and server.
 */
using System;
using System.Linq;
using Hotfix.Core;
using UnityEngine;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Pet
{
    /// <summary>
    /// The pet jobs as the program joins them: PetManager registered with NetManager, the game server
    /// stand-in on this machine pushing pets and answering pet requests, the pet screens on their views.
    /// </summary>
    [Collection("Engine")]
    public class PetTests : IDisposable
    {
        readonly GameServerStandIn game = new GameServerStandIn();
        readonly NetManager net = Manager<NetManager>.Instance;
        /// <summary>
        /// A new uid per test keeps the data that static holders key by uid apart between tests.
        /// </summary>
        readonly string uid = "pet" + Guid.NewGuid().ToString("N");

        public PetTests()
        {
            EngineHost.Reset();
            GameWorld.InitUI();
            // An earlier test's HUD, its views gone with that test's engine, would hear the pets' data first.
            GameWorld.CloseHud();
            PlayerDataHolder.SelectPlayerUid = uid;
            // Reading Instance creates PetManager and its handlers before any pet message is
            // pushed.
            Assert.NotNull(Manager<PetManager>.Instance);
            Assert.True(net.Connect("127.0.0.1", game.Port));
            // Waits until the server sees the client, since pushes before that would reach no one.
            Assert.True(RunUntil(() => game.ClientCount == 1));
        }

        public void Dispose()
        {
            // Closed only when open, so tests that never opened the pet screen do not fail here.
            if (UIManager.IsPanleOpen<PetMainPanel>())
                UIManager.GetUIPanel<PetMainPanel>().Close();
            Tests.Battle.MapPathTests.restoreTables();
            net.Close();
            game.Dispose();
        }

        /// <summary>
        /// Reads the client's slot list for this uid; valid slots are 0 to 4.
        /// </summary>
        PetData Pet(int slot) => PlayerDataHolder.GetPetDatasFromUid(uid)[slot];

        void SendPet(int slot, int id, string name, int points = 0)
        {
            // Level is 10 plus the slot, so a pet sent to slot 2 arrives at level 12.
            game.Pets.SendPet(uid, new Proto_PetInfo { Index = slot, Id = id, Name = name, Level = 10 + slot, Pointvalue = points, BondInfo = new Proto_PetInfo.Types.BondInfo { Level = 1 } });
            // Waits for both the used flag and the name, so a slot that still holds an older pet
            // does not pass.
            Assert.True(RunUntil(() => Pet(slot).useFlag == 1 && Pet(slot).data.Name == name));
        }

        [Fact]
        public void APetTheServerSendsFillsItsSlotAndAnUpdateOutsideTheFiveSlotsIsDropped()
        {
            SendPet(2, 1, "乌力");
            Assert.Equal(1, Pet(2).data.Id);
            Assert.Equal(12, Pet(2).data.Level);
            Assert.Equal(0, Pet(0).useFlag);

            var stray = new Proto_PetInfo { Name = "越界" };
            // Index 5 lies past the five slots, so the update is dropped and the list keeps five
            // entries with no pet of that name.
            game.Push(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, new Proto_SC_UpdatePet { KUid = uid, Index = 5, Useflg = true, Pets = { new Proto_PetData { Type = PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, Pet = stray } } });
            // Useflg false empties slot 2 again.
            game.Push(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, new Proto_SC_UpdatePet { KUid = uid, Index = 2, Useflg = false });
            Assert.True(RunUntil(() => Pet(2).useFlag == 0));
            Assert.Equal(5, PlayerDataHolder.GetPetDatasFromUid(uid).Count);
            Assert.DoesNotContain(PlayerDataHolder.GetPetDatasFromUid(uid), p => p.data.Name == "越界");
        }

        [Fact]
        public void TheServersPetPickerOffersItsPetsAndSendsBackTheOneChosen()
        {
            SendPet(0, 1, "乌力");
            SendPet(1, 2, "猛犸");
            // The server offers only slot 1, so the picker's first toggle shows 猛犸 and its second
            // stays hidden.
            game.Push(LSSPROTO.LSSPROTO_SELECT_PET_WINDOWS_FUNC, new Proto_SC_PetSelectWindows { KUid = uid, Type = "献祭", List = { 1 } });
            var picker = UIManager.GetUIPanel<PetSelectPanel>();
            Assert.True(RunUntil(() => picker.eUIState == EUIState.IsReady));
            Assert.Equal("猛犸", picker.m_PetTogs[0].m_Txt_Name.text);
            Assert.False(picker.m_PetTogs[1].collector.gameObject.activeSelf);

            // Nothing chosen: nothing is sent and the picker stays.
            picker.m_Btn_Confirm.onClick.Invoke();
            Assert.True(UIManager.IsPanleOpen<PetSelectPanel>());

            // Choosing the offered pet sends back its slot (1), the type string the server gave,
            // and the role uid, then closes the picker.
            picker.m_PetTogs[0].Toggle.isOn = true;
            picker.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => game.Received.Any(r => r.Key == LSSPROTO.LSSPROTO_SELECT_PET_WINDOWS_FUNC)));
            var sent = Proto_CS_PetSelectWindows.Parser.ParseFrom(game.Received.Last(r => r.Key == LSSPROTO.LSSPROTO_SELECT_PET_WINDOWS_FUNC).Value);
            Assert.Equal("献祭", sent.Type);
            Assert.Equal(1, sent.PetIndex);
            Assert.Equal(uid, sent.KUid);
            Assert.False(UIManager.IsPanleOpen<PetSelectPanel>());
        }

        [Fact]
        public void APetThatDoesNotMeetThePickersRuleCannotBeChosen()
        {
            SendPet(0, 1, "乌力");
            int chosen = -1;
            var picker = UIManager.GetUIPanel<PetSelectPanel>();
            // needpetid 3 while the pet's id is 1, so its toggle cannot be used, and even a forced
            // choice never reaches the callback.
            picker.Open(new PetSelectStruct { uid = uid, callback = i => chosen = i, type = EPetSelectType.NORMAL, needpetid = 3 });
            Assert.True(RunUntil(() => picker.eUIState == EUIState.IsReady));
            Assert.False(picker.m_PetTogs[0].Toggle.interactable);
            picker.m_PetTogs[0].Toggle.isOn = true;
            picker.m_Btn_Confirm.onClick.Invoke();
            Assert.Equal(-1, chosen);
            Assert.True(UIManager.IsPanleOpen<PetSelectPanel>());
            // Closed by hand because a refused confirm leaves it open.
            picker.Close();
        }

        [Fact]
        public void BpPointsGivenOnTheBpScreenAreSpentByTheServerAndShownBack()
        {
            SendPet(0, 1, "乌力", points: 3);
            var bp = UIManager.GetUIPanel<PetBpPanel>();
            bp.Open(new PetBpData { uid = uid, index = 0 });
            Assert.True(RunUntil(() => bp.eUIState == EUIState.IsReady));
            // The point text starts at the 3 points sent with the pet.
            Assert.Equal("3", bp.m_Txt_Point.text);

            // Four clicks with 3 points: the fourth finds no point left, so the text ends at 0
            // rather than going negative.
            for (int i = 0; i < 4; i++)
                bp.m_Btn_Adds[1].onClick.Invoke();
            Assert.Equal("0", bp.m_Txt_Point.text);
            bp.m_Btn_Confirm.onClick.Invoke();
            // Button index 1 adds to BpAtk: the server spends all 3 points there, and value text 1
            // shows them.
            Assert.True(RunUntil(() => Pet(0).data.BpAtk == 3));
            Assert.Equal(0, Pet(0).data.Pointvalue);
            Assert.True(RunUntil(() => bp.m_Txt_Values[1].text == "3"));

            // Reset gives the 3 points back and clears BpAtk.
            bp.m_Btn_Reset.onClick.Invoke();
            Assert.True(RunUntil(() => Pet(0).data.Pointvalue == 3));
            Assert.Equal(0, Pet(0).data.BpAtk);
            bp.Close();
        }

        [Fact]
        public void BondGroupsComeFromTheBondTableAndTheBondScreenLightsThePetsLevels()
        {
            // Built from the bond table: bond 1 has levels 1 and 2, level 1 needs 5 points, and
            // bond 2's level 1 lists pet id 3.
            var bonds = Manager<PetManager>.Instance.AllBondDic;
            Assert.Equal(new[] { 1, 2 }, bonds[1].SubData.Keys.OrderBy(k => k));
            Assert.Equal(5, bonds[1].SubData[1].NeedPoint);
            Assert.Equal(new[] { 3 }, bonds[2].SubData[1].PetList);

            SendPet(0, 2, "猛犸");
            // Pet id 4 has no bond, so its head on the bond screen is hidden.
            SendPet(1, 4, "无羁绊");
            var panel = UIManager.GetUIPanel<PetBondPanel>();
            panel.Open(uid);
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            Assert.True(panel.m_Heads[0].collector.gameObject.activeSelf);
            Assert.Equal("猛犸", panel.m_Heads[0].m_Txt_Name.text);
            Assert.False(panel.m_Heads[1].collector.gameObject.activeSelf);
            // Of the levels shown, the first is active and the second is not; the third is hidden.
            Assert.Equal("已激活", panel.m_Levels[0].m_Txt_State.text);
            Assert.Equal("未激活", panel.m_Levels[1].m_Txt_State.text);
            Assert.False(panel.m_Levels[2].collector.gameObject.activeSelf);
            panel.Close();
        }

        [Fact]
        public void TheBookKeepsTheFullUnlockListAndMergesLaterOnesButNotBeforeIt()
        {
            var book = Manager<PetManager>.Instance;
            // Trace: an increment of {1}, then a full list of {2} that replaces it, then an
            // increment of {3} merged in, leaves {2, 3}.
            game.Push(LSSPROTO.LSSPROTO_PETBOOK_FUNC, new Proto_SC_PetBook { KUid = uid, Type = "发送宠物图鉴增量", Data2 = { { 1, 1 } } });
            game.Push(LSSPROTO.LSSPROTO_PETBOOK_FUNC, new Proto_SC_PetBook { KUid = uid, Type = "发送宠物图鉴全量", Data2 = { { 2, 1 } } });
            game.Push(LSSPROTO.LSSPROTO_PETBOOK_FUNC, new Proto_SC_PetBook { KUid = uid, Type = "发送宠物图鉴增量", Data2 = { { 3, 1 } } });
            Assert.True(RunUntil(() => book.GetPetBoodUnlockData(uid).ContainsKey(3)));
            Assert.Equal(new[] { 2, 3 }, book.GetPetBoodUnlockData(uid).Keys.OrderBy(k => k));
        }

        [Fact]
        public void TheRoleScreensPrayButtonOpensThePrayScreenOnTheServersAnswer()
        {
            // The role screen opens on the role's tab, which reads the exp row of the role's level.
            PlayerDataHolder.GetPlayerFromUid(uid).level = 1;
            // The role screen's pray button must then open PrayPanel.
            UIManager.GetUIPanel<RoleInfoPanel>().Open(false);
            var role = UIManager.GetChildPanel<RoleChildPanel>();
            Assert.True(RunUntil(() => role.eUIState == EUIState.IsReady));
            role.m_Btn_QiYuan.onClick.Invoke();
            var pray = UIManager.GetUIPanel<PrayPanel>();
            Assert.True(RunUntil(() => pray.eUIState == EUIState.IsReady));
            pray.m_Btn_Close.onClick.Invoke();
            Assert.False(UIManager.IsPanleOpen<PrayPanel>());
            UIManager.GetUIPanel<RoleInfoPanel>().Close();
        }

        [Fact]
        public void APetsTemplateShowsTheTablesValuesAndAnUnknownPetOpensNothing()
        {
            int closed = 0;
            // Id 99 has no template row, so nothing opens; the callback counts closes of the real
            // one.
            Manager<PetManager>.Instance.ShowPetTemplate(99);
            Assert.False(UIManager.IsPanleOpen<PetInfoTemplatePanel>());
            Manager<PetManager>.Instance.ShowPetTemplate(3, () => closed++);
            var panel = UIManager.GetUIPanel<PetInfoTemplatePanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            // Name and strength come from the template row for pet id 3.
            Assert.Equal("火龙", panel.m_Txt_Name.text);
            Assert.Equal("24", panel.m_Txt_Str.text);
            panel.m_Btn_Close.onClick.Invoke();
            Assert.Equal(1, closed);
        }
    
        [Fact]
        public void TheCollectStoreListsTheGoodsOfItsFirstClass()
        {
            // The goods are listed under key 8, the same key the collection message names below.
            game.ShopGoods[8] = new System.Collections.Generic.List<Proto_ShopItemData> { new Proto_ShopItemData { Index = 1, Item = { new Proto_AwardData { Tp = 1, Count = 1, Item = new Proto_ItemData { Id = 1003, Name = "宠物经验果" } } } } };
            Assert.NotNull(Manager<ShopManager>.Instance);
            // The store is asked for as the main player, so MainPlayerUid is set to this test's
            // uid.
            PlayerDataHolder.MainPlayerUid = uid;
            game.Push(LSSPROTO.LSSPROTO_PET_RECYCLE_EXCHANGE, new Proto_SC_PetRecycleExchange { Type = "打开收藏界面", KUid = uid, PetShopHashs = { { 8, "道具" } } });
            var panel = UIManager.GetUIPanel<PetCollectPanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));
            // Tab 2 switches the collection to its store child panel.
            panel.m_Tog_Tab_2.isOn = true;
            var store = UIManager.GetChildPanel<PetCollectStoreChildPanel>();
            Assert.True(RunUntil(() => store.eUIState == EUIState.IsReady && store.m_GRoll_itemList.Count == 1));
            // Single fails if the scroll list shows more or fewer than one cell.
            var cell = store.m_GRoll_itemList.transform.Cast<Transform>().Single(t => t.gameObject.activeSelf);
            Assert.Contains(cell.GetComponentsInChildren<TMPro.TextMeshProUGUI>(), t => t.text == "宠物经验果");
            panel.Close();
        }

        [Fact]
        public void ASlotsEquipmentListShowsThePetEquipmentOfItsTypeInTheBag()
        {
            Assert.NotNull(Manager<ItemManager>.Instance);
            // Type 67 is the pet equipment type that GetItemByType filters on.
            game.Push(LSSPROTO.LSSPROTO_ITEM_FUNC, new Proto_SC_Item { KUid = uid, Items = { new Proto_ItemData { Index = 10, UseFlag = true, Id = 3001, Type = 67, Pile = 1, PetEquipAttr = new Proto.Proto_PetEquipAttr { Level = 1 } } } });
            Assert.True(RunUntil(() => Manager<ItemManager>.Instance.GetItemByType(uid, 67).Count == 1));
            var main = OpenPetScreen();
            // Slot 0's equip button opens the list of pieces in the bag.
            main.m_PetEquipChildPanel.m_EquipItems[0].m_Btn_Equip.onClick.Invoke();
            var list = UIManager.GetChildPanel<PetEquipSelectPanel>();
            Assert.True(RunUntil(() => list.eUIState == EUIState.IsReady));
            Assert.Equal(1, list.m_GRoll_ItemList.Count);
            var cell = list.m_GRoll_ItemList.transform.Cast<Transform>().Single(t => t.gameObject.activeSelf);
            Assert.Contains(cell.GetComponentsInChildren<TMPro.TextMeshProUGUI>(), t => t.text == "兽铃");
        }

        [Fact]
        public void APetEquipmentPieceIsWornAndUpgradedForItsRowsCostAndAnotherIsDecomposedIntoItsAward()
        {
            // Players and Bags are also read by the server, so they are written under a lock on
            // each.
            lock (game.Players) game.Players[uid] = new Proto_PlayerInfo { Uid = uid, UnbindMagicCoin = 1000 };
            lock (game.Bags) game.Bags[uid] = new System.Collections.Generic.List<Proto_ItemData> { Piece(10) };
            // The server's bag holds the piece so it can act on it, and the push tells the client
            // it holds it.
            game.Push(LSSPROTO.LSSPROTO_ITEM_FUNC, new Proto_SC_Item { KUid = uid, Items = { Piece(10) } });
            Assert.True(RunUntil(() => Manager<ItemManager>.Instance.GetItemByType(uid, 67).Count == 1));
            var main = OpenPetScreen();
            main.m_PetEquipChildPanel.m_EquipItems[0].m_Btn_Equip.onClick.Invoke();
            var list = UIManager.GetChildPanel<PetEquipSelectPanel>();
            Assert.True(RunUntil(() => list.eUIState == EUIState.IsReady));
            // Clicking the background of the only cell opens the compare panel for that piece.
            list.m_GRoll_ItemList.transform.Cast<Transform>().Single(t => t.gameObject.activeSelf).Find("Btn_Bg").GetComponent<CustomButton>().onClick.Invoke();
            var compare = UIManager.GetUIPanel<PetEquipComparePanel>();
            Assert.True(RunUntil(() => compare.eUIState == EUIState.IsReady));
            compare.m_Btn_Equip.onClick.Invoke();
            // Wearing moves the piece out of the bag into the pet's equipment.
            Assert.True(RunUntil(() => Pet(0).PetEquipDic.Count == 1 && Manager<ItemManager>.Instance.GetItemByType(uid, 67).Count == 0));

            main.m_PetEquipChildPanel.m_Btn_Upgrade.onClick.Invoke();
            var level = UIManager.GetUIPanel<PetEquipLevelChildPanel>();
            Assert.True(RunUntil(() => level.eUIState == EUIState.IsReady));
            // 攻击: 10 and level 1's 2, 2 more at level 2.
            Assert.Contains(level.m_Rollv_Attr.content.GetComponentsInChildren<TMPro.TextMeshProUGUI>(), t => t.text == "12");
            level.m_Btn_Upgrade.onClick.Invoke();
            Assert.True(RunUntil(() => level.m_PetEquipSelectItem1.m_Txt_Lv.text == "2级"));
            // 1000 coins less this upgrade's cost leave 800.
            Assert.Equal(800, game.Players[uid].UnbindMagicCoin);
            level.Close();

            // Another, decomposed from the bag's item info: its row's 100 coins and 洗练石 (1006).
            lock (game.Bags) game.Bags[uid].Add(Piece(12));
            game.Push(LSSPROTO.LSSPROTO_ITEM_FUNC, new Proto_SC_Item { KUid = uid, Items = { Piece(12) } });
            Assert.True(RunUntil(() => Manager<ItemManager>.Instance.GetItemByType(uid, 67).Count == 1));
            // Gives the bag its grid, and the click below relies on the piece at bag index 12
            // being in cell 4.
            PlayerDataHolder.GetPlayerFromUid(uid).itemGridNum = 28;
            var bag = UIManager.GetUIPanel<BackPackPanel>();
            bag.Open();
            Assert.True(RunUntil(() => bag.eUIState == EUIState.IsReady));
            bag.m_ChildBackPackPanel.m_Com_Back.m_Com_Items[4].m_Button.onClick.Invoke();
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            Assert.True(RunUntil(() => info.eUIState == EUIState.IsReady));
            info.m_Btn_PetEquipResolve.onClick.Invoke();
            var resolve = UIManager.GetUIPanel<PetEquipResolvePanel>();
            Assert.True(RunUntil(() => resolve.eUIState == EUIState.IsReady));
            // The preview shows above the bag and its item info.
            Assert.True(DrawnAbove(resolve, info) && DrawnAbove(resolve, bag));
            resolve.m_Btn_Confirm.onClick.Invoke();
            // The decomposed piece leaves the bag and one 1006 arrives.
            Assert.True(RunUntil(() => Manager<ItemManager>.Instance.GetItemByType(uid, 67).Count == 0 && Manager<ItemManager>.Instance.GetItemNumByUid(uid, 1006) == 1));
            // 800 plus the row's 100 coins gives 900.
            Assert.Equal(900, game.Players[uid].UnbindMagicCoin);
            bag.Close();
        }

        // An identified 兽铃 with 攻击 (type 3) as its base.
        static Proto_ItemData Piece(int index) => new Proto_ItemData { Index = index, UseFlag = true, Id = 3001, Type = 67, Pile = 1, Flg = Proto.PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL,
            PetEquipAttr = new Proto.Proto_PetEquipAttr { Level = 1, BaseAttrType = 3, BaseAttrValue = 10 } };

        [Fact]
        public void AfterAWearTheSlotsButtonOpensItsListAgainOnTheOtherPiece()
        {
            lock (game.Bags) game.Bags[uid] = new System.Collections.Generic.List<Proto_ItemData> { Piece(10), Piece(12) };
            game.Push(LSSPROTO.LSSPROTO_ITEM_FUNC, new Proto_SC_Item { KUid = uid, Items = { Piece(10), Piece(12) } });
            Assert.True(RunUntil(() => Manager<ItemManager>.Instance.GetItemByType(uid, 67).Count == 2));
            var main = OpenPetScreen();
            var list = UIManager.GetChildPanel<PetEquipSelectPanel>();
            var compare = UIManager.GetUIPanel<PetEquipComparePanel>();
            void PickFirst()
            {
                main.m_PetEquipChildPanel.m_EquipItems[0].m_Btn_Equip.onClick.Invoke();
                Assert.True(RunUntil(() => list.eUIState == EUIState.IsReady));
                // First rather than Single, since two pieces can be listed.
                list.m_GRoll_ItemList.transform.Cast<Transform>().First(t => t.gameObject.activeSelf).Find("Btn_Bg").GetComponent<CustomButton>().onClick.Invoke();
                Assert.True(RunUntil(() => compare.eUIState == EUIState.IsReady));
            }
            PickFirst();
            compare.m_Btn_Equip.onClick.Invoke();
            // One piece worn and one still in the bag.
            Assert.True(RunUntil(() => Pet(0).PetEquipDic.Count == 1 && Manager<ItemManager>.Instance.GetItemByType(uid, 67).Count == 1));
            // The list went with the wear: the slot opens it anew on the piece left.
            PickFirst();
            compare.Close();
        }

        [Fact]
        public void ThePetScreensGradeAndSkillTabsShowThePetsBaseValuesAndSkills()
        {
            // Grade 20 of 22 shows on tab 2; one skill used out of 4 slots gives the 1/4 count on
            // tab 3.
            var main = OpenPetScreen(new Proto_PetInfo { Nowvitalbase = 20, Maxvitalbase = 22, Slot = 4, PetSkills = { new Proto_TechData { SkillId = 101, TechId = 101, Name = "撕咬", Use = true } } });
            main.m_Tog_Tab_2.isOn = true;
            Assert.Equal("20/22", main.m_Com_PetAttributeBar.m_Com_AttributePhysical.m_Txt_Value.text);
            main.m_Tog_Tab_3.isOn = true;
            Assert.Equal("技能栏：<color=#F6DC64>1/4</color>", main.m_Com_PetSkill.m_Txt_Num.text);
            Assert.True(main.m_Com_PetSkill.m_Com_PetSkillItem1.collector.gameObject.activeSelf);
            // 猛犸 has no skills: the tab keeps none of 乌力's.
            main.m_Com_PetHeadBtn_PetMain2.Toggle.isOn = true;
            Assert.False(main.m_Com_PetSkill.m_Com_PetSkillItem1.collector.gameObject.activeSelf);
        }

        // The pet screen on two pets (乌力 fighting in slot 0, with what first adds, and 猛犸 resting in slot 1), as the
        // HUD's pet head opens it.
        PetMainPanel OpenPetScreen(Proto_PetInfo first = null)
        {
            // The world start loads the figures' pictures that the pet screen's figure reads.
            ExternalAbManager.Init();
            // Merged, so Name, Id and battle status 2 replace what first holds, while first's
            // other fields, such as grades, skills or coins settings, stay.
            var pet = first ?? new Proto_PetInfo();
            pet.MergeFrom(new Proto_PetInfo { Index = 0, Id = 1, Name = "乌力", DepartureBattleStatus = 2 });
            // Sent without a wait of its own; the wait in SendPet covers slot 1 only.
            game.Pets.SendPet(uid, pet);
            SendPet(1, 2, "猛犸");
            // The pet screen opens on the main player's pets.
            PlayerDataHolder.MainPlayerUid = uid;
            // One role: an earlier test's online roles would make the screen's role switcher pick theirs.
            Manager<TeamManager>.Instance.MultiInfo = null;
            Manager<PetManager>.Instance.OpenPetMain();
            var main = UIManager.GetUIPanel<PetMainPanel>();
            Assert.True(RunUntil(() => main.eUIState == EUIState.IsReady));
            return main;
        }

        [Fact]
        public void PickingAPetHeadOrATabSwitchesTheOtherOff()
        {
            var main = OpenPetScreen();
            // The head toggles form a group, so picking one switches the other off.
            main.m_Com_PetHeadBtn_PetMain2.Toggle.isOn = true;
            Assert.False(main.m_Com_PetHeadBtn_PetMain1.Toggle.isOn);
            main.m_Com_PetHeadBtn_PetMain1.Toggle.isOn = true;
            Assert.Equal("乌力", main.m_Txt_PetName.text);
            main.m_Tog_Tab_2.isOn = true;
            Assert.False(main.m_Tog_Tab_1.isOn);
        }

        [Fact]
        public void SendingAPetToFightPutsTheFighterOnStandbyAndTheRoleFollowsTheNewOne()
        {
            var main = OpenPetScreen();
            Assert.Equal(0, PlayerDataHolder.GetPlayerFromUid(uid).battlePetID);
            main.m_Com_PetHeadBtn_PetMain2.Toggle.isOn = true;
            main.m_Btn_Battle.onClick.Invoke();
            // The new fighter takes status 2, the old one drops to 1, and the role's battlePetID
            // becomes slot 1.
            Assert.True(RunUntil(() => Pet(1).data.DepartureBattleStatus == 2 && Pet(0).data.DepartureBattleStatus == 1));
            Assert.Equal(1, PlayerDataHolder.GetPlayerFromUid(uid).battlePetID);
            Assert.Equal("战 斗", main.m_Btn_More.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>().text);
        }

        [Fact]
        public void ARenameIsRefusedEmptyAndOtherwiseComesBackAsThePetsOwnName()
        {
            var main = OpenPetScreen();
            main.m_Btn_ChangeName.onClick.Invoke();
            var box = UIManager.GetUIPanel<ChangeNamePanel>();
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            // An empty name is refused: the box stays open and nothing is sent.
            box.m_Inp_Name.text = "";
            box.m_Btn_Confirm.onClick.Invoke();
            Assert.True(UIManager.IsPanleOpen<ChangeNamePanel>());
            box.m_Inp_Name.text = "小乌";
            box.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => main.m_Txt_PetName.text == "小乌"));
            // The base name stays and FreeName holds the new one; exactly one rename message
            // reached the server.
            Assert.Equal(("乌力", "小乌"), (Pet(0).data.Name, Pet(0).data.FreeName));
            Assert.Single(game.Received, r => r.Key == LSSPROTO.LSSPROTO_CHANGE_PET_NAME_FUNC);
        }

        [Fact]
        public void ADroppedPetLeavesItsSlot()
        {
            // No security lock to give first (an earlier test's lock would ask for its code instead).
            Manager<RoleManager>.Instance.CurrSecurityCodeFlag = SecurityCodeFlag.No;
            var main = OpenPetScreen();
            main.m_Com_PetHeadBtn_PetMain2.Toggle.isOn = true;
            // Dropping first asks for confirmation in a message box.
            main.m_Btn_Discard.onClick.Invoke();
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            box.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => Pet(1).useFlag == 0));
            // The server no longer holds slot 1, and the screen falls back to 乌力.
            Assert.False(game.Pets.Pets[uid].ContainsKey(1));
            Assert.Equal("乌力", main.m_Txt_PetName.text);
        }

        [Fact]
        public void TheSecurityLockADropAsksForShowsAboveThePetScreen()
        {
            // Submit makes the drop ask for the lock code before its confirmation.
            Manager<RoleManager>.Instance.CurrSecurityCodeFlag = SecurityCodeFlag.Submit;
            var main = OpenPetScreen();
            main.m_Btn_Discard.onClick.Invoke();
            var lockScreen = UIManager.GetUIPanel<SecurityCodePanel>();
            Assert.True(RunUntil(() => lockScreen.eUIState == EUIState.IsReady));
            Assert.True(DrawnAbove(lockScreen, main));
            lockScreen.Close();
            // Set back so later tests drop without a lock.
            Manager<RoleManager>.Instance.CurrSecurityCodeFlag = SecurityCodeFlag.No;
        }

        /// <summary>
        /// Counts the active cells, which are the cells in use.
        /// </summary>
        static int Cells(LoopGridScroll grid) => grid.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf);

        [Fact]
        public void ThePetExchangeAndTheCollectionsRewardsListTheirRows()
        {
            SendPet(0, 1, "乌力");
            PlayerDataHolder.MainPlayerUid = uid;
            Manager<TeamManager>.Instance.MultiInfo = null;
            game.Push(LSSPROTO.LSSPROTO_PET_EXCHANGE_OR_MERGE, new Proto_SC_PetExchangeOrMerge { Type = "兑换宠物" });
            var exchange = UIManager.GetUIPanel<PetExchangePanel>();
            Assert.True(RunUntil(() => exchange.eUIState == EUIState.IsReady));
            // The left list has one cell per row of the exchange table.
            Assert.Equal(Manager<cfg.ConfigManager>.Instance.GetTbPetExchangeConfig().DataList.Count, Cells(exchange.m_GRoll_LeftScrollView));
            Assert.NotEqual(0, Cells(exchange.m_GRoll_RightScrollView));
            exchange.Close();

            var awards = new Proto_AwardList { List = { new Proto_AwardData { Tp = 1, Count = 2, Item = new Proto_ItemData { Id = 1001 } } } };
            // One reward entry, so the collection's list shows one cell.
            game.Push(LSSPROTO.LSSPROTO_PET_RECYCLE_EXCHANGE, new Proto_SC_PetRecycleExchange { Type = "打开收藏界面", KUid = uid, PetRewardMap = { { 0, awards } } });
            var collect = UIManager.GetUIPanel<PetCollectPanel>();
            Assert.True(RunUntil(() => collect.eUIState == EUIState.IsReady && Cells(collect.m_GRoll_ScrollView) == 1));
            collect.Close();
        }

        [Fact]
        public void AnExchangeTakesTheRowsPetsAndGivesItsPetInTheFirstFreeSlot()
        {
            SendPet(0, 1, "乌力");
            SendPet(1, 2, "猛犸");
            PlayerDataHolder.MainPlayerUid = uid;
            Manager<TeamManager>.Instance.MultiInfo = null;
            game.Push(LSSPROTO.LSSPROTO_PET_EXCHANGE_OR_MERGE, new Proto_SC_PetExchangeOrMerge { Type = "兑换宠物" });
            var exchange = UIManager.GetUIPanel<PetExchangePanel>();
            Assert.True(RunUntil(() => exchange.eUIState == EUIState.IsReady));
            // AutoInput fills the row with the pets it takes, then the exchange is sent.
            exchange.m_Btn_AutoInput.onClick.Invoke();
            exchange.m_Btn_Exchange.onClick.Invoke();
            // The row gives 火龙 (24 strength), one or two grades short of full, for 乌力 and 猛犸.
            Assert.True(RunUntil(() => Pet(0).data.Name == "火龙" && Pet(1).useFlag == 0));
            Assert.Equal(24, Pet(0).data.Maxstrbase);
            // The new pet's total base value less its current one is 1 or 2.
            Assert.InRange(Manager<PetManager>.Instance.GetPetTotalBaseValue(Pet(0).data) - Manager<PetManager>.Instance.GetPetNowBaseValue(Pet(0).data), 1, 2);
            exchange.Close();
        }

        // The pet screen's refinement tab on 乌力 (each grade 16 of 20, refinable), the role having coins (as the server
        // keeps them and as the client was told).
        PetSetChildPanel OpenRefinement(int coins, int grade = 16)
        {
            // Coins are set on both sides: the client checks the price before sending, and the
            // server takes the cost.
            lock (game.Players) game.Players[uid] = new Proto_PlayerInfo { Uid = uid, UnbindMagicCoin = coins };
            PlayerDataHolder.GetPlayerFromUid(uid).unBindGold = coins;
            var main = OpenPetScreen(new Proto_PetInfo { Nowvitalbase = grade, Maxvitalbase = 20, Nowstrbase = grade, Maxstrbase = 20, Nowtghbase = grade, Maxtghbase = 20,
                Nowquickbase = grade, Maxquickbase = 20, Nowmagicbase = grade, Maxmagicbase = 20, ResetInfo = new Proto_PetInfo.Types.ResetInfo { IsReset = true } });
            main.m_Tog_Tab_4.isOn = true;
            var set = UIManager.GetChildPanel<PetSetChildPanel>();
            Assert.True(RunUntil(() => set.eUIState == EUIState.IsReady));
            return set;
        }

        [Fact]
        public void ARefinementRollsGradesForItsPriceAndTheReplaceMakesThemThePets()
        {
            var page = OpenRefinement(600).m_Com_PetRefinement;
            page.m_Btn_Refinement.onClick.Invoke();
            var confirm = UIManager.GetUIPanel<PetResetConfirmPanel>();
            Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
            confirm.m_Btn_Confirm.onClick.Invoke();
            // The price row's 500 coins are taken; each grade is rolled within four of its maximum.
            // (the result's animation ends on the Timer, which the frame's beat advances)
            Assert.True(RunUntil(() => { Timer.Update(0.1f, 0.1f); return Pet(0).data.ResetInfo.UseFlag && page.m_Btn_Replace.interactable; }));
            // 600 coins less the 500 price leave 100.
            Assert.Equal(100, PlayerDataHolder.GetPlayerFromUid(uid).unBindGold);
            var rolled = Pet(0).data.ResetInfo;
            // Every grade rolls between 16 and its maximum of 20.
            Assert.All(new[] { rolled.Vitalbase, rolled.Strbase, rolled.Tghbase, rolled.Quickbase, rolled.Magicbase }, grade => Assert.InRange(grade, 16, 20));
            page.m_Btn_Replace.onClick.Invoke();
            Assert.True(RunUntil(() => !Pet(0).data.ResetInfo.UseFlag));
            // After the replace the rolled grades become the pet's current ones.
            Assert.Equal((rolled.Vitalbase, rolled.Magicbase), (Pet(0).data.Nowvitalbase, Pet(0).data.Nowmagicbase));
        }

        [Fact]
        public void AReformRollsTenPointsForItsPriceAndTheReplaceMovesThePetsGrades()
        {
            var set = OpenRefinement(999);
            set.m_Tog_Class2.IsOn = true;
            // The page's tabs are a group: the refinement tab goes off.
            Assert.False(set.m_Tog_Class1.isOn);
            var page = set.m_Com_PetReform;
            // The price row's first cost, 1000 coins: 999 are too few, and nothing is sent.
            Manager<NotifyManager>.Instance.Tips.Clear();
            page.m_Btn_Reform.onClick.Invoke();
            Assert.True(RunUntil(() => Manager<NotifyManager>.Instance.Tips.LastOrDefault() == "货币不足", 1));
            // The chained assignment sets both the server's and the client's coins to 1000.
            lock (game.Players) game.Players[uid].UnbindMagicCoin = PlayerDataHolder.GetPlayerFromUid(uid).unBindGold = 1000;
            set.m_Tog_Class1.IsOn = true;
            set.m_Tog_Class2.IsOn = true;
            page.m_Btn_Reform.onClick.Invoke();
            // The first reform cost, 1000 coins, is taken.
            Assert.True(RunUntil(() => { Timer.Update(0.1f, 0.1f); return Pet(0).data.ReformBack > 0 && page.m_Btn_Replace.interactable; }));
            // 1000 less the 1000 cost leaves 0.
            Assert.Equal(0, PlayerDataHolder.GetPlayerFromUid(uid).unBindGold);
            var back = new[] { Pet(0).ReformBackVit, Pet(0).ReformBackStr, Pet(0).ReformBackTou, Pet(0).ReformBackQui, Pet(0).ReformBackMag };
            // The ten points are spread over the five grades.
            Assert.Equal(10, back.Sum());
            page.m_Btn_Replace.onClick.Invoke();
            Assert.True(RunUntil(() => Pet(0).data.ReformBack == 0));
            // Example: were back[0] 3, Nowvitalbase would go from 16 to 19; the magic point is
            // added to Maxmagicbase, not to the current grade.
            Assert.Equal((16 + back[0], 20 + back[4]), (Pet(0).data.Nowvitalbase, Pet(0).data.Maxmagicbase));
            Assert.Equal(back[1], Pet(0).ReformStr);
        }

        [Fact]
        public void AMergeTakesTwoFullGradePetsForTheRowsCostAndRaisesTheTargetsMaxima()
        {
            // 乌力 and two copies at full grade (each grade 20); the merge row's cost is 1000 coins.
            var page = OpenRefinement(1000, 20).m_Com_PetRefinement;
            foreach (var slot in new[] { 1, 2 })
                game.Pets.SendPet(uid, new Proto_PetInfo(Pet(0).data) { Index = slot, DepartureBattleStatus = 0 });
            Assert.True(RunUntil(() => Pet(2).useFlag == 1));
            // The confirm tip stays hidden until the merge is asked for.
            Assert.False(page.m_Btn_ConfirmTip.gameObject.activeInHierarchy);
            page.m_Btn_ShowMrege.onClick.Invoke();
            // Each add button is followed by a click on the pet to put there, slot 1 then slot 2.
            page.m_Btn_AddMrege1.onClick.Invoke();
            page.m_Com_RefinementBeforeBg2.collector.GetComponent<CustomButton>().onClick.Invoke();
            page.m_Btn_AddMrege2.onClick.Invoke();
            page.m_Com_RefinementBeforeBg3.collector.GetComponent<CustomButton>().onClick.Invoke();
            page.m_Btn_Mrege.onClick.Invoke();
            page.m_Btn_ConfirmTip.onClick.Invoke();
            // The first merge of the row's List raises the maxima by one.
            Assert.True(RunUntil(() => Pet(1).useFlag == 0 && Pet(2).useFlag == 0 && Pet(0).data.CntMergeCrest == 1));
            // The row's 1000 coins are taken.
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid(uid).unBindGold == 0));
            // Five grades of 20 give 100; the raised maxima total 101.
            Assert.True(RunUntil(() => page.m_Com_RefinementBeforeBg.m_Txt_TotalGears.text == "100/101"));
        }

        [Fact]
        public void TabFivesReRollShowsARollForTheTablesCostAndTheReplaceMakesItThePets()
        {
            lock (game.Players) game.Players[uid] = new Proto_PlayerInfo { Uid = uid, UnbindMagicCoin = 999 };
            PlayerDataHolder.GetPlayerFromUid(uid).unBindGold = 999;
            var main = OpenPetScreen();
            main.m_Tog_Tab_5.isOn = true;
            var page = main.m_Com_PetRefRandom;
            var confirm = UIManager.GetUIPanel<PetResetConfirmPanel>();
            void reRoll()
            {
                page.m_Btn_Refinement.onClick.Invoke();
                Assert.True(RunUntil(() => confirm.eUIState == EUIState.IsReady));
                confirm.m_Btn_Confirm.onClick.Invoke();
            }
            // The table's ResetBasePointCost, 1000 coins: 999 are too few, and nothing is sent.
            Manager<NotifyManager>.Instance.Tips.Clear();
            reRoll();
            // The tip ends with the cost, and no re-roll message reaches the server.
            Assert.True(RunUntil(() => Manager<NotifyManager>.Instance.Tips.LastOrDefault()?.EndsWith("不足1000") == true, 1));
            Assert.DoesNotContain(game.Received, r => r.Key == LSSPROTO.LSSPROTO_PET_RESETBASE_FUNC);
            lock (game.Players) game.Players[uid].UnbindMagicCoin = PlayerDataHolder.GetPlayerFromUid(uid).unBindGold = 1000;
            // Tab 1 and then tab 5 again before the second try.
            main.m_Tog_Tab_1.isOn = true;
            main.m_Tog_Tab_5.isOn = true;
            reRoll();
            Assert.True(RunUntil(() => page.m_Com_RefRandomNew.m_Obj_Show.activeSelf && page.m_Btn_Refinement.interactable));
            Assert.Equal(0, PlayerDataHolder.GetPlayerFromUid(uid).unBindGold);
            var roll = Pet(0).data.ResetBaseInfo;
            // The stand-in's roll: ten points over the five grades.
            Assert.Equal(10, roll.Vitaltemp + roll.Strtemp + roll.Tghtemp + roll.Quicktemp + roll.Magictemp);
            page.m_Btn_Replace.onClick.Invoke();
            Assert.True(RunUntil(() => !page.m_Com_RefRandomNew.m_Obj_Show.activeSelf));
            // Replacing moves the rolled strength into Strbase and counts one re-roll.
            Assert.Equal((roll.Strtemp, 1), (Pet(0).data.ResetBaseInfo.Strbase, Pet(0).data.RefRandomCount));
            // The continuous setting's targets, sent by a click outside its box, are kept.
            page.m_Btn_Setting.onClick.Invoke();
            page.m_Com_PetReRandomTips.m_Com_SettingPetBar_Vital.m_USld_SettingBar.value = 3;
            // A press far outside the settings box counts as a click outside it, which sends the
            // targets.
            Input.mousePosition = new Vector3(-5000, -5000);
            Input.SetMouseButton(0, true);
            // (the panel's Update, on the UI's frame beat)
            Assert.True(RunUntil(() => { UIBaseConfiger.UpdateBeat.Dispatch(0.1f); return Pet(0).data.ResetBaseInfo.VitalAuto == 3; }));
            // Released so later tests do not start with the button held.
            Input.SetMouseButton(0, false);
        }

        [Fact]
        public void APressOnThePetScreenBeforeTheReRollTargetsOpenThrowsNothingAndTheirButtonOpensThem()
        {
            var main = OpenPetScreen();
            var tips = main.m_Com_PetRefRandom.m_Com_PetReRandomTips.collector.gameObject;
            // A press away from the screen's centre, on the panel's Update (the UI's frame beat).
            Input.mousePosition = new Vector3(200, 600);
            Input.SetMouseButton(0, true);
            UIBaseConfiger.UpdateBeat.Dispatch(0.1f);
            Input.SetMouseButton(0, false);
            main.m_Tog_Tab_5.isOn = true;
            main.m_Com_PetRefRandom.m_Btn_Setting.onClick.Invoke();
            // The settings box opens normally after the earlier press.
            Assert.True(tips.activeSelf);
        }

        // The first item of a chooser's list, picked and used.
        static void UseFirst(ChoseItemPanel chose)
        {
            // Waits until the list has rows, then picks the first with its Button and confirms.
            Assert.True(RunUntil(() => chose.eUIState == EUIState.IsReady && chose.m_URollv_ItemScroll.content.childCount > 0));
            chose.m_URollv_ItemScroll.content.GetChild(0).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            chose.m_Btn_Sure.onClick.Invoke();
        }

        void PutInBag(int index, int id, int type, int pile)
        {
            var item = new Proto_ItemData { Index = index, Id = id, Type = type, Pile = pile, UseFlag = true };
            // Replaces the server's bag with this one item, then tells the client about it.
            lock (game.Bags) game.Bags[uid] = new System.Collections.Generic.List<Proto_ItemData> { item };
            game.Push(LSSPROTO.LSSPROTO_ITEM_FUNC, new Proto_SC_Item { KUid = uid, Items = { item } });
            // Waits until the client counts exactly the pile sent.
            Assert.True(RunUntil(() => PlayerDataHolder.GetItemCount(uid, id) == pile));
        }

        [Fact]
        public void TwoExpPillsChosenOnThePetScreenLeaveTheBagAndRaiseThePetsExpAndLevel()
        {
            PutInBag(14, 1003, 44, 5);
            PlayerDataHolder.GetPlayerFromUid(uid).level = 5;
            var main = OpenPetScreen(new Proto_PetInfo { Level = 3, Exp = 300 });
            main.m_Com_PetAttribute.m_Btn_UseExpItem.onClick.Invoke();
            UseFirst(UIManager.GetUIPanel<ChoseItemPanel>());
            var count = UIManager.GetUIPanel<ItemOperatePanel>();
            Assert.True(RunUntil(() => count.eUIState == EUIState.IsReady));
            // The count 2 is entered through onEndEdit, as leaving the field would.
            count.m_Inp_Num.onEndEdit.Invoke("2");
            count.m_Btn_Confirm.onClick.Invoke();
            // 1000 exp a pill (the effect row); 2300 is level 7 in the exp table (2100-2800).
            Assert.True(RunUntil(() => Pet(0).data.Exp == 2300 && PlayerDataHolder.GetItemCount(uid, 1003) == 3));
            Assert.Equal("LV.7", main.m_Com_PetAttribute.m_Txt_Level.text);
        }

        [Fact]
        public void TheExpPillsListAndItsCountBoxShowAboveThePetScreen()
        {
            PutInBag(14, 1003, 44, 5);
            PlayerDataHolder.GetPlayerFromUid(uid).level = 5;
            var main = OpenPetScreen();
            main.m_Com_PetAttribute.m_Btn_UseExpItem.onClick.Invoke();
            var chose = UIManager.GetUIPanel<ChoseItemPanel>();
            Assert.True(RunUntil(() => chose.eUIState == EUIState.IsReady));
            Assert.True(DrawnAbove(chose, main));
            UseFirst(chose);
            var count = UIManager.GetUIPanel<ItemOperatePanel>();
            Assert.True(RunUntil(() => count.eUIState == EUIState.IsReady));
            Assert.True(DrawnAbove(count, main));
            count.Close();
        }

        [Fact]
        public void ALoyaltyItemTheServerNamesIsOfferedAndUsedOnThePetRaisingItsLoyalty()
        {
            // The server treats item 1002 as worth 5 loyalty.
            lock (game.Pets.Pets) game.Pets.LoyaltyItems[1002] = 5;
            PutInBag(15, 1002, 43, 2);
            var main = OpenPetScreen();
            main.m_Btn_Add.onClick.Invoke();
            var chose = UIManager.GetUIPanel<ChoseItemPanel>();
            UseFirst(chose);
            Assert.Equal("提升忠诚", chose.m_Txt_Title.text);
            // Loyalty shows 5 and one of the two items is left.
            Assert.True(RunUntil(() => main.m_Txt_Loyalty.text == "5" && PlayerDataHolder.GetItemCount(uid, 1002) == 1));
            chose.Close();
        }

        [Fact]
        public void TheGradeTipShowsAboveThePetScreen()
        {
            var main = OpenPetScreen(new Proto_PetInfo { Nowvitalbase = 20, Maxvitalbase = 22 });
            // Clicking the grade status opens PetRarePanel.
            main.m_Com_PetAttribute.m_Com_PetAttrStatus.collector.GetComponent<CustomButton>().onClick.Invoke();
            var tip = UIManager.GetUIPanel<PetRarePanel>();
            Assert.True(RunUntil(() => tip.eUIState == EUIState.IsReady));
            Assert.True(DrawnAbove(tip, main));
            tip.Close();
        }

        [Fact]
        public void TheBookListsARacesPetsUnderItsSubTypeAndCloses()
        {
            var book = UIManager.GetUIPanel<PetBookPanel>();
            book.Open();
            Assert.True(RunUntil(() => book.eUIState == EUIState.IsReady));
            // Finds the first active row of the type list with the given name.
            Transform row(string name) => book.m_Com_PetBook.m_URollv_PetTypeList.transform.Cast<Transform>().First(t => t.name == name && t.gameObject.activeSelf);
            row("Com_PetRaceButton").GetComponent<CustomButton>().onClick.Invoke();
            row("Com_PetRaceSecBtn").GetComponent<CustomToggle>().isOn = true;
            Assert.Equal("乌力", book.m_Com_PetBook.m_Txt_PetName.text);
            Assert.NotEqual(0, book.m_Com_PetBook.m_URollv_HeadList.content.childCount);
            book.m_Btn_Close.onClick.Invoke();
            Assert.False(UIManager.IsPanleOpen<PetBookPanel>());
        }

        [Fact]
        public void TheRideButtonRidesThePetAndTheRoleScreensRideTabShowsItUnlockedAndRidden()
        {
            // Two ride rows restored by restoreTables in Dispose.
            Tests.Battle.MapPathTests.writeTable("pet_tbpetrideconfig", new[] { 1, 1 }, new[] { 2, 2 });
            // The server's ride map for this uid, holding one entry.
            lock (game.Pets.Pets) game.Pets.Rides[uid] = new Proto_SC_Pet_Ride { PetRideMap = { { 1, 1 } } };
            var main = OpenPetScreen(new Proto_PetInfo { CanRide = true });
            main.m_Btn_Ride.onClick.Invoke();
            main.Close();
            // The role screen opens on the role's tab, which reads the exp row of the role's level.
            PlayerDataHolder.GetPlayerFromUid(uid).level = 1;
            var role = UIManager.GetUIPanel<RoleInfoPanel>();
            role.Open(false);
            Assert.True(RunUntil(() => role.eUIState == EUIState.IsReady));
            role.m_Tog_Ride.isOn = true;
            var ride = UIManager.GetChildPanel<PetRideChildPanel>();
            // Finds a named child of the item-th active entry in the ride list.
            GameObject mark(int item, string name) => ride.m_URollv_Right.content.Cast<Transform>().Where(t => t.gameObject.activeSelf).ElementAt(item).Find(name).gameObject;
            // The ride state comes with the list's answer: 乌力 unlocked and ridden, 猛犸 neither.
            Assert.True(RunUntil(() => ride.eUIState == EUIState.IsReady && !mark(0, "Obj_Lock").activeSelf));
            Assert.True(mark(0, "Obj_Ride").activeSelf);
            Assert.Equal((true, false), (mark(1, "Obj_Lock").activeSelf, mark(1, "Obj_Ride").activeSelf));
            role.Close();
        }
    }
}
