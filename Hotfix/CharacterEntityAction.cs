/// <summary>
/// The actions the server reports for a map character, under the numbers of visible_action that
/// CharacterEntity.ChangeAction plays (a move is a walk, a move to a map a run, a transformation
/// the ride/body change). The pet's injury has no action of its own.
/// </summary>
public enum CharacterEntityAction
{
    CharacterEntityAction_StandBy = visible_action.ACTION_STAND,
    CharacterEntityAction_Move = visible_action.ACTION_WALK,
    CharacterEntityAction_OnSetMoveToMap = visible_action.ACTION_RUN,
    CharacterEntityAction_Attack = visible_action.ACTION_PHYSICAL,
    CharacterEntityAction_BeAttacked = visible_action.ACTION_INJURED,
    CharacterEntityAction_OnPetBattle = visible_action.ACTION_BATTLE,
    CharacterEntityAction_OnTeamLeader = visible_action.ACTION_LEADER,
    CharacterEntityAction_OnCharacterInJury = visible_action.ACTION_Injury,
    CharacterEntityAction_OnHuanHua = visible_action.ACTION_RIDE,
    CharacterEntityAction_OnFamilyBattle = visible_action.ACTION_FAMILYBATTLE,
    CharacterEntityAction_OnPetInJury = visible_action.ACTION_RIDE_RUNSPEED + 1,
}
