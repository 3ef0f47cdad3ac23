using PathologicalGames;
using UnityEngine;

/// <summary>
/// GameManagerHotfix's game world: the processers of the map's entities and of the battles, the
/// party's follow chain, and the managers that hear the game server from its first message on.
/// </summary>
public partial class GameManagerHotfix
{
    public BattleProcesser battleProcesser;
    private Hotfix.Core.MEventHandle screenEffectHandle;

    partial void addWorldProcessers()
    {
        add(new EntityProcesser(this));
        battleProcesser = add(new BattleProcesser(this));
    }

    partial void startWorld()
    {
        GroupManager.Init();
        // The figures' animation and picture data, then the pool that the map's and the battles' figures spawn from.
        ExternalAbManager.Init();
        createEntityPool();
        // The map's objects, the role, its items, pets, skills, making and cosmetics, the party, the family, the
        // stores (the score store that the server opens), the trade (another player's request) and the activities (the
        // daily tasks and the adventurer pass sent on entering) hear the server from its first message on; resources still missing download in the game.
        _ = Manager<EntityManager>.Instance;
        _ = Manager<RoleManager>.Instance;
        _ = Manager<ItemManager>.Instance;
        _ = Manager<PetManager>.Instance;
        _ = Manager<HotfixUpdateManager>.Instance;
        _ = Manager<TeamManager>.Instance;
        _ = Manager<FamilyManager>.Instance;
        _ = Manager<SkillManager>.Instance;
        _ = Manager<MakeManager>.Instance;
        _ = Manager<SkinManager>.Instance;
        _ = Manager<ShopManager>.Instance;
        _ = Manager<TradeManager>.Instance;
        _ = Manager<ActivityManager>.Instance;
        screenEffectHandle = SingletonExt<EventCenter>.Instance.ScreenEffect.Add(followScreenEffect);
    }

    /// <summary>
    /// The screen transition of entering or leaving a battle: its panel opens with the first one and stays open (it
    /// keeps its transition effects); its cover shows with each front effect and hides with the back one.
    /// </summary>
    private static void followScreenEffect(SCREEN_EFFECT_TYPE type)
    {
        bool front = type == SCREEN_EFFECT_TYPE.BATTLE_ENTER_FRONT || type == SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT;
        var panel = UIManager.GetUIPanel<ScreenTransitionPanel>();
        if (front && !panel.alived)
            panel.Open();
        else
            SingletonExt<EventCenter>.Instance.ScreenTransiton.Dispatch(front ? SCREEN_TYPE.SHOW : SCREEN_TYPE.HIDE);
    }

    /// <summary>
    /// The "Entity" pool of EntityFactory: its prefabs (view files) under it, the spawned figures under Game and
    /// Battle, all on its canvas (the figures' parts are images, whose material centre is placed in its space), a
    /// world-space one: a screen canvas would be scaled to the screen's pixels, and the figures and their colliders with it.
    /// Its raycaster finds the figures' raycast-target images under a press (a stall's picture).
    /// </summary>
    private static void createEntityPool()
    {
        var pool = new GameObject("Entity");
        pool.AddComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        pool.AddComponent<UnityEngine.UI.GraphicRaycaster>();
        DontDestroyOnLoad(pool);
        new GameObject("Game").transform.SetParent(pool.transform, false);
        new GameObject("Battle").transform.SetParent(pool.transform, false);
        foreach (string prefabName in new[] { EntityFactory.CHARACTER_ENTITY, EntityFactory.NPC_ENTITY, EntityFactory.ITEM_ENTITY,
            EntityFactory.VENDER_ENTITY, EntityFactory.SIMPLE_ENTITY, EntityFactory.WARP_ENTITY, EntityFactory.BATTLE_ENTITY })
        {
            var asset = ResourceManager.Instance.LoadAsset("assets/res/prefabs/entity/" + prefabName.ToLower() + ".prefab", typeof(GameObject));
            var prefab = (GameObject)Instantiate(asset, pool.transform);
            prefab.name = prefabName;
            // a prefab is no figure on the map: only its spawned copies show (and take presses)
            prefab.SetActive(false);
        }
        pool.AddComponent<SpawnPool>();
    }

    partial void stopWorld()
    {
        GroupManager.Destroy();
        SingletonExt<EventCenter>.Instance.ScreenEffect.Remove(screenEffectHandle);
    }
}
