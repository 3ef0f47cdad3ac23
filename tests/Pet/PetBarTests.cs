/*
 * Checks the HUD pet bar of the role that BattleWorld enters. A fighting pet's hp shows as hp/max.
 * Once the pets are sent again with DepartureBattleStatus 0, the hp text hides.
 */
using Xunit;
using static Tests.GameWorld;

namespace Tests.Pet
{
    /// <summary>The HUD's pet bar of an entered role, as the pet stand-in sends its pets.</summary>
    [Collection("Engine")]
    public class PetBarTests : Tests.Battle.BattleWorld
    {
        [Fact]
        public void ThePetBarShowsTheFightingPetsHpAndNoneOnceNoPetFights()
        {
            string uid = AccountServiceStandIn.RoleOf("13800000000");
            var pet = new Proto_PetInfo { Index = 0, Id = 1, Name = "乌力", Hp = 40, MaxHp = 40, DepartureBattleStatus = (int)CHAR_PET_BATTLE.FIGHT };
            // Stored before enter, so the pet reaches the client with the login rather than as a
            // later update.
            game.Pets.Pets[uid] = new() { [0] = pet };
            enter();
            var bar = UIManager.GetUIPanel<PlayerSidebarPanel>();
            Assert.True(RunUntil(() => bar.eUIState == EUIState.IsReady && bar.m_Txt_PetHp.text == "40/40" && bar.m_Txt_PetHp.gameObject.activeInHierarchy));

            // A copy of the same pet with only its battle status cleared, so nothing else about
            // the slot changes.
            game.Pets.SendPet(uid, new Proto_PetInfo(pet) { DepartureBattleStatus = 0 });
            Assert.True(RunUntil(() => !bar.m_Txt_PetHp.gameObject.activeInHierarchy));
        }
    }
}
