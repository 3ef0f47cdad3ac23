/*
 * Static registry of live entities keyed by index. Vendor stall entities are held in a separate
 * map, alongside NPC placement indices and a set of visited stall ids. Remove uses
 * EntityDataHolder's character data to decide which map to take the entity from, then removes its
 * data and despawns it through EntityFactory. Clear does the same for everything at once. ForEach
 * and Find walk only the main map, so they never reach vendor entities.
 */
using System.Collections.Generic;

public static class EntityContainer
{
    private static System.IDisposable s_SpawnProcess;

    public static Dictionary<int,EntityBase> entities { get; } = new Dictionary<int,EntityBase>();
    //为防止过多Npc在同一个点，生成Npc时的物件Index
    public static Dictionary<int, int> NpcObjs { get; } = new Dictionary<int, int>();

    private static HashSet<string> visitedStall { get; } = new HashSet<string>();

    private static Dictionary<int, VenderEntity> dicStallEntities { get; } = new Dictionary<int, VenderEntity>();

    /// <summary>
    /// 记录浏览过的摊位
    /// </summary>
    /// <param name="uid">摊位码</param>
    public static void StallVisit(string uid)
    {
        // A set, so a repeated uid keeps one entry; Clear leaves it intact, and only
        // ClearVisitedStall empties it.
        visitedStall.Add(uid);
    }

    /// <summary>
    /// 查询摊位是否已浏览
    /// </summary>
    /// <param name="uid">摊位码</param>
    public static bool IsStallVisited(string uid)
    {
        return visitedStall.Contains(uid);
    }

    /// <summary>
    /// 记录摊主摊位信息
    /// </summary>
    public static void AddStall(int objIndex, VenderEntity entity)
    {
        // Replaces any vendor already stored under the same index.
        dicStallEntities[objIndex] = entity;
    }

    public static bool TryGetStall(int objIndex, out VenderEntity entity)
    {
        return dicStallEntities.TryGetValue(objIndex, out entity);
    }

    /// <summary>
    /// 清空浏览过的摊位
    /// </summary>
    public static void ClearVisitedStall()
    {
        visitedStall.Clear();
    }

    public static void SetPlayerEntityHudEnabled( bool nameEnabled, bool titleEnabled )
    {
        foreach( KeyValuePair< int, EntityBase > kv in entities )
        {
            // Every registered entity must have a world UI. The title switch applies only when
            // that UI is a CharacterUI, and vendors get only the name switch.
            kv.Value.worldUI.SetNameEnabled(nameEnabled);
            (kv.Value.worldUI as CharacterUI)?.SetTitleVisable( titleEnabled);
        }
        foreach( KeyValuePair< int, VenderEntity > kv in dicStallEntities )
        {
            kv.Value.SetNameEnable(nameEnabled);
        }
    }

    /// <summary>
    /// 移除对象
    /// </summary>
    /// <param name="index"></param>
    public static void Remove(int index)
    {
        var isVenderEntity = false;
        CharacterData tempCharacterData;
        // An entity with no character data is treated as a non-vendor and looked up in the main
        // map; an npcindex of -1 frees no NPC slot.
        if (EntityDataHolder.characterDatas.TryGetValue(index, out tempCharacterData)) {
            if (tempCharacterData.npcindex != -1) NpcObjs.Remove(tempCharacterData.npcindex);

            isVenderEntity = tempCharacterData.charEntityType == CharacterEntityType.Vender;
        }

        if (isVenderEntity)
        {
            VenderEntity venderEntity;
            // Data is removed only when the entity is found in its map. Vendors are despawned by
            // their transform, and other entities by the entity itself.
            if (dicStallEntities.TryGetValue(index, out venderEntity))
            {
                dicStallEntities.Remove(index);
                EntityDataHolder.Remove(index);
                EntityFactory.Despawn(venderEntity.SelfTransform);
            }
        }
        else
        {
            EntityBase entity;
            if (entities.TryGetValue(index, out entity))
            {
                // patch
                entity.enabled = true;

                entities.Remove(index);
                EntityDataHolder.Remove(index);
                EntityFactory.Despawn(entity);
            }
        }
    }

    public static void Clear()
    {
        ForEach((entity)=>
        {
            EntityFactory.Despawn(entity);
        });
        foreach (KeyValuePair<int, VenderEntity> kv in dicStallEntities)
        {
            EntityFactory.Despawn(kv.Value.SelfTransform);
        }
        entities.Clear();
        NpcObjs.Clear();
        dicStallEntities.Clear();
        // Visited stalls survive this.
        EntityDataHolder.Clear();
    }

    public static void ForEach(System.Action<EntityBase> action)
    {
        if (action == null) return;
        // The action must not add or remove entries, for example by calling Remove, because
        // changing a Dictionary while enumerating it throws InvalidOperationException.
        foreach (KeyValuePair<int, EntityBase> item in entities)
        {
            var entity = item.Value;
            action(entity);
        }
    }

    public static bool Contains(int entityIndex)
    {
        return entities.ContainsKey(entityIndex);
    }

    public static T Find<T>(System.Predicate<T> match) where T : EntityBase
    {
        // Returns the first entity of type T that matches, in dictionary order, or null when match
        // is null or nothing matches.
        if (match == null) return null;

        foreach (KeyValuePair<int, EntityBase> item in entities)
        {
            var entity = item.Value;
            if (!(entity is T))
                continue;
            var entityT = entity as T;
            if (match(entityT)) return entityT;
        }

        return null;
    }
}
