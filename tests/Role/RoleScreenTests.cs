using System.Linq;
using Bian;
using Xunit;
using static Tests.GameWorld;

namespace Tests.Role
{
    /// <summary>
    /// The role screen and the making screen of an entered role, as the game server stand-in answers them.
    /// </summary>
    [Collection("Engine")]
    public class RoleScreenTests : Tests.Battle.BattleWorld
    {
        public override void Dispose()
        {
            UIManager.GetUIPanel<RoleInfoPanel>().Close();
            UIManager.GetUIPanel<makePanel>().Close();
            UIManager.GetUIPanel<EffectCultivatePanel>().Close();
            // The role's month card (kept on the client's role) is the healing test's alone.
            var role = PlayerDataHolder.GetPlayerFromUid(AccountServiceStandIn.RoleOf("13800000000"));
            // The null check covers tests in which no such role was loaded.
            if (role != null) role.MonthCardTime = 0;
            base.Dispose();
        }

        // Enters with the role's info as given and opens its role screen from the HUD's head.
        RoleChildPanel openRoleScreen(Proto_PlayerInfo player)
        {
            // Uses the uid this account's login enters with, so the info seeded next is the one
            // enter() loads.
            player.Uid = AccountServiceStandIn.RoleOf("13800000000");
            // Seeded before enter() because entering reads the role from the server's table.
            lock (game.Players) game.Players[player.Uid] = player;
            enter();
            UIManager.GetUIPanel<PlayerSidebarPanel>().OnPlayerClick();
            var role = UIManager.GetChildPanel<RoleChildPanel>();
            Assert.True(RunUntil(() => role.eUIState == EUIState.IsReady));
            return role;
        }

        [Fact]
        public void TheRowButtonsMoveTheRoleToTheOtherRowAndBack()
        {
            var role = openRoleScreen(new Proto_PlayerInfo { Level = 5 });
            // The role starts with only the back-row button showing. Each press is answered
            // through the server and swaps which of the two buttons is visible.
            Assert.True(role.m_Btn_SetPosBack.gameObject.activeSelf);
            role.m_Btn_SetPosBack.onClick.Invoke();
            Assert.True(RunUntil(() => role.m_Btn_SetPosBefore.gameObject.activeSelf && !role.m_Btn_SetPosBack.gameObject.activeSelf));
            role.m_Btn_SetPosBefore.onClick.Invoke();
            Assert.True(RunUntil(() => role.m_Btn_SetPosBack.gameObject.activeSelf && !role.m_Btn_SetPosBefore.gameObject.activeSelf));
        }

        [Fact]
        public void MonthCardHealingTakesTheInjuryAway()
        {
            // A PrivilegeTime of int.MaxValue gives a month card that has not run out, and Injury
            // 30 shows as the injured state text asserted below.
            var role = openRoleScreen(new Proto_PlayerInfo { Level = 5, Injury = 30, PrivilegeTime = int.MaxValue });
            Assert.Equal("大伤", role.m_Txt_HealthyState.text);
            role.m_Btn_HealthyState.onClick.Invoke();
            Assert.True(RunUntil(() => role.m_Txt_HealthyState.text == "健康"));
        }

        [Fact]
        public void WithoutAMonthCardHealingIsRefusedWithItsTip()
        {
            // PrivilegeTime left at 0 means no month card.
            var role = openRoleScreen(new Proto_PlayerInfo { Level = 5, Injury = 30 });
            role.m_Btn_HealthyState.onClick.Invoke();
            // The refusal is checked straight after the click, with no frame stepped, and no
            // SELECTOBJ request may have reached the server.
            Assert.Equal("需要先开通月卡才能治疗哦！", Manager<NotifyManager>.Instance.Tips.LastOrDefault());
            lock (game.Received) Assert.DoesNotContain(game.Received, r => r.Key == LSSPROTO.LSSPROTO_SELECTOBJ_FUNC);
        }

        [Fact]
        public void CancellingTheItemTransformationHidesItsButton()
        {
            string uid = AccountServiceStandIn.RoleOf("13800000000");
            // An expiry of int.MaxValue keeps the item transformation active, and that is what
            // shows the sidebar's change-skin button.
            lock (game.Players) game.Players[uid] = new Proto_PlayerInfo { Uid = uid, Level = 5, ItemChangeImageExpireTime = int.MaxValue };
            enter();
            var bar = UIManager.GetUIPanel<PlayerSidebarPanel>();
            Assert.True(RunUntil(() => bar.eUIState == EUIState.IsReady && bar.m_Btn_ChangeSkin.gameObject.activeSelf));
            bar.m_Btn_ChangeSkin.onClick.Invoke();
            var box = UIManager.GetUIPanel<ItemChangeSkinMsgPanel>();
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            // Confirming the box cancels the transformation; the button hides only after the
            // server's answer arrives.
            box.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => !bar.m_Btn_ChangeSkin.gameObject.activeSelf));
        }

        [Fact]
        public void TheTitleTabOpensOnTheShownRoleScreenAndTheBPTabSpendsAPoint()
        {
            enter();
            string uid = PlayerDataHolder.MainPlayerUid;
            // Gives the server one title for the role, so the title tab has data to show.
            lock (game.Titles) game.Titles[uid] = new() { new Proto_SC_TitleEx.Types.Data { Id = 11, TitleId = 1 } };
            // The server's point count and the client's are both set to 3: the server's table
            // directly, and the client through an update push.
            lock (game.Players) game.Players[uid].Pointvalue = 3;
            game.Push(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, new Proto_SC_UpdatePlayer { KUid = uid, Players =
                { new Proto_PlayerInfo { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_POINTVALUE, Pointvalue = 3 } } });
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid(uid).pointvalue == 3));
            var screen = UIManager.GetUIPanel<RoleInfoPanel>();
            screen.Open(false);
            Assert.True(RunUntil(() => screen.eUIState == EUIState.IsReady));

            screen.m_Tog_Title.IsOn = true;
            Assert.True(RunUntil(() => UIManager.GetChildPanel<RoleTitleChildPanel>().eUIState == EUIState.IsReady));

            screen.m_Tog_BP.IsOn = true;
            var bp = UIManager.GetChildPanel<RoleBPChildPanel>();
            Assert.True(RunUntil(() => bp.eUIState == EUIState.IsReady));
            // Adds one point to the first attribute and confirms, so the server's answer should
            // take the count from 3 to 2.
            bp.m_Btn_Adds[0].onClick.Invoke();
            bp.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => PlayerDataHolder.GetPlayerFromUid(uid).pointvalue == 2));
        }

        [Fact]
        public void MakingOpensOnTheRecipesAnswerAndTheMadeItemReachesTheBag()
        {
            enter();
            string uid = PlayerDataHolder.MainPlayerUid;
            // 250 coins less two swords at 100 each leaves the 50 checked below, where the
            // server's UnbindMagicCoin shows up as the client's unBindGold.
            lock (game.Players) game.Players[uid].UnbindMagicCoin = 250;
            lock (game.Recipes) game.Recipes[1] = new Proto_RecipeOne { Id = 1, Maxnum = 5, Gold = 100, Level = 1, Canmake = true,
                Item = new Proto_ItemData { Id = 2001, Type = 0, Name = "铁剑", Level = 1, MinDurable = 100, MaxDurable = 100 } };
            Manager<MakeManager>.Instance.Open(0);
            var make = UIManager.GetUIPanel<makePanel>();
            Assert.True(RunUntil(() => make.eUIState == EUIState.IsReady));
            // The making tab shows its own controls only: no other tab's, no success window before anything is made.
            Assert.Equal((true, false, false, false, false), (make.m_Btn_MakeSubmit.gameObject.activeInHierarchy, make.m_Btn_Upgrade.gameObject.activeInHierarchy,
                make.m_Btn_Inset.gameObject.activeInHierarchy, make.m_Btn_Merge.gameObject.activeInHierarchy, make.m_Btn_SuccessSubmit.gameObject.activeInHierarchy));

            // Two swords, 100 coins each: each its own bag slot, the coins paid (an earlier test's bag may hold swords).
            int swords = PlayerDataHolder.GetItemCount(uid, 2001);
            // Counts used bag slots that hold swords, so any stacking would show as fewer than two
            // new slots.
            int slots() => PlayerDataHolder.GetItemDatasFromUid(uid).Count(s => s.useFlag != PlayerDataHolder.UseFlag.None && s.data.Id == 2001);
            int before = slots();
            // One press of the add button raises the amount from one to two.
            make.m_Btn_AddButton.onClick.Invoke();
            make.m_Btn_MakeSubmit.onClick.Invoke();
            // Waits for both the success window and the server's two swords in the bag.
            Assert.True(RunUntil(() => make.m_Obj_SuccessWin.activeSelf && PlayerDataHolder.GetItemCount(uid, 2001) == swords + 2));
            Assert.Equal(50, PlayerDataHolder.GetPlayerFromUid(uid).unBindGold);
            Assert.Equal(before + 2, slots());
            make.m_Btn_SuccessSubmit.onClick.Invoke();
            // The success window's button is gone right after its press, without a frame being
            // stepped.
            Assert.False(make.m_Btn_SuccessSubmit.gameObject.activeInHierarchy);
        }

        // The making screen, opened with a pile of the role's rubies in the bag and the stand-in's merge of three into made.
        makePanel openMakeWithRubies(string uid, int pile, int mergeId, Proto_ItemData made)
        {
            // The rubies sit in bag slot 8 as an appraised pile. The same object is seeded on the
            // server and pushed to the client, so both bags agree.
            var rubies = new Proto_ItemData { Index = 8, Id = 4001, Type = 39, Pile = pile, Name = "一级红宝石", UseFlag = true, Flg = Proto.PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL };
            lock (game.Bags) game.Bags[uid] = new() { rubies };
            // The merge is keyed by mergeId and turns three rubies into made, whatever id made
            // carries.
            lock (game.Merges) game.Merges[mergeId] = new Proto_RecipeOne { Item = made,
                Needitem = { new Proto_RecipeOne.Types.Needitem { Data = new Proto_ItemData { Id = 4001 }, Num = 3 } } };
            game.Push(LSSPROTO.LSSPROTO_ITEM_FUNC, new Proto_SC_Item { KUid = uid, Items = { rubies } });
            // A plain making recipe is seeded as well. The helper returns only once the screen is
            // ready and the client counts the whole pile.
            lock (game.Recipes) game.Recipes[1] = new Proto_RecipeOne { Id = 1, Level = 1, Item = new Proto_ItemData { Id = 2001, Type = 0, Name = "铁剑" } };
            Manager<MakeManager>.Instance.Open(0);
            var make = UIManager.GetUIPanel<makePanel>();
            Assert.True(RunUntil(() => make.eUIState == EUIState.IsReady && PlayerDataHolder.GetItemCount(uid, 4001) == pile));
            return make;
        }

        [Fact]
        public void TheGemUpgradeTakesThreeRubiesFromTheBagAndTheGemTabShowsTheRest()
        {
            enter();
            string uid = PlayerDataHolder.MainPlayerUid;
            // The level and coins set next go on the client's copy of the role only.
            var player = PlayerDataHolder.GetPlayerFromUid(uid);
            (player.level, player.unBindGold) = (20, 5000);
            // Seven rubies, and a merge keyed 4001 that gives one ruby of id 4002.
            var make = openMakeWithRubies(uid, 7, 4001, new Proto_ItemData { Id = 4002, Type = 39, Name = "二级红宝石" });

            make.m_Tog_Tab_3.IsOn = true;
            make.m_Btn_Upgrade.onClick.Invoke();
            // 7 rubies less the 3 used leave 4, shown against the 3 that one upgrade needs as 4/3.
            Assert.True(RunUntil(() => make.m_Com_GemUpItem1.m_Txt_Num.text.Contains("4/3")));
            Assert.Equal(1, PlayerDataHolder.GetItemCount(uid, 4002));
        }
    
        [Fact]
        public void TheJewelryMergeTakesThreePiecesEachTimeAndGivesItsNecklace()
        {
            enter();
            string uid = PlayerDataHolder.MainPlayerUid;
            PlayerDataHolder.GetPlayerFromUid(uid).gold = 5000;
            // Six rubies allow exactly two merges of three.
            var make = openMakeWithRubies(uid, 6, 2101, new Proto_ItemData { Id = 2101, Type = 17, Name = "银项链", Flg = Proto.PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL });

            make.m_Tog_Tab_5.IsOn = true;
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            // Each pass merges once and confirms the box; the ruby count goes 6, 3, 0.
            foreach (int left in new[] { 3, 0 })
            {
                make.m_Btn_Merge.onClick.Invoke();
                Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
                box.m_Btn_Confirm.onClick.Invoke();
                Assert.True(RunUntil(() => PlayerDataHolder.GetItemCount(uid, 4001) == left));
            }
            Assert.Equal(2, PlayerDataHolder.GetItemCount(uid, 2101));
            // Each comes with its equip data, which the bag scores (appraised equipment).
            Assert.All(PlayerDataHolder.GetItemDatasFromUid(uid).Where(s => s.useFlag != PlayerDataHolder.UseFlag.None && s.data.Id == 2101), s => Assert.NotNull(s.data.Equip));
        }

        [Fact]
        public void TheHaloListOpensTheCultivationScreenAndAnActivationComesBackDone()
        {
            enter();
            string uid = PlayerDataHolder.MainPlayerUid;
            var halo = new Proto_RoleHaloData { Id = 1, Level = 0 };
            lock (game.Halos) game.Halos[uid] = new() { halo };
            // Asks the server for the halo list; its answer opens the cultivation panel.
            Manager<SkinManager>.Instance.SendFrame("角色光环列表", uid);
            var panel = UIManager.GetUIPanel<EffectCultivatePanel>();
            Assert.True(RunUntil(() => panel.eUIState == EUIState.IsReady));

            panel.m_Btn_Activate.onClick.Invoke();
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            Assert.True(RunUntil(() => box.eUIState == EUIState.IsReady));
            box.m_Btn_Confirm.onClick.Invoke();
            Assert.True(RunUntil(() => Manager<NotifyManager>.Instance.Tips.LastOrDefault() == "操作成功"));
            // The server raises Level on the very object seeded into game.Halos, so the test reads
            // the change there.
            Assert.Equal(1, halo.Level);
        }
    }
}
