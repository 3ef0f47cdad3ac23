/// <summary>
/// GameManagerHotfix's game world: the processers of the map's entities and of the battles, the
/// party's follow chain, and the managers that hear the game server from its first message on.
/// </summary>
public partial class GameManagerHotfix
{
    public EntityProcesser entityProcesser;
    public BattleProcesser battleProcesser;

    partial void addWorldProcessers()
    {
        entityProcesser = add(new EntityProcesser(this));
        battleProcesser = add(new BattleProcesser(this));
    }

    partial void startWorld()
    {
        GroupManager.Init();
        // The map's objects, the role, its items and pets, the party and the family hear the server from its first
        // message on; resources still missing download in the game.
        _ = Manager<EntityManager>.Instance;
        _ = Manager<RoleManager>.Instance;
        _ = Manager<ItemManager>.Instance;
        _ = Manager<PetManager>.Instance;
        _ = Manager<HotfixUpdateManager>.Instance;
        _ = Manager<TeamManager>.Instance;
        _ = Manager<FamilyManager>.Instance;
    }

    partial void stopWorld()
    {
        GroupManager.Destroy();
    }
}
