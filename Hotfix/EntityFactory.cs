/*
 * Spawns and despawns world entities from one shared SpawnPool named Entity. The pool is looked up
 * lazily together with its Game and Battle child transforms, which serve as parents for map and
 * battle entities. Each Create method spawns a prefab by name, places it and dresses its display
 * system with animation, material, outline, ride, halo and effect. The GetAniMatConfig overloads
 * pick the material name and whether an outline shows, from the pet material table and the
 * perfect-pet table. Hide and Show toggle a whole parent at once.
 */
using cfg.Pet;
using PathologicalGames;
using UnityEngine;

public class EntityFactory
{
    // 装载Entity的对象池
    public static SpawnPool entityPool
    {
        // The lookup repeats on every access until the pool is registered; Game and Battle are
        // searched for only in the call that first finds it.
        get
        {
            if (m_EntityPool == null)
            {
                if (PoolManager.Pools.TryGetValue("Entity", out m_EntityPool) && m_EntityPool != null)
                {
                    // A missing child leaves its field null, and the Hide and Show calls for that
                    // parent then do nothing.
                    s_GamePool = m_EntityPool.transform.Find("Game");
                    s_BattlePool = m_EntityPool.transform.Find("Battle");
                }
            }
            return m_EntityPool;
        }
    }
    private static SpawnPool m_EntityPool;
    private static Transform s_GamePool;
    private static Transform s_BattlePool;

    /// <summary>
    /// Each Create method passes one of these names to Spawn to choose the prefab.
    /// </summary>
    public const string CHARACTER_ENTITY = "CharacterEntity";
    public const string BATTLE_ENTITY = "BattleEntity";
    public const string ITEM_ENTITY = "ItemEntity";
    public const string NPC_ENTITY = "NPCEntity";
    public const string VENDER_ENTITY = "VenderEntity";
    public const string SIMPLE_ENTITY = "SimpleEntity";
    public const string WARP_ENTITY = "WarpEntity";

    public static void Despawn(Transform transform)
    {
        // Does nothing when the pool is missing or disabled, and ignores transforms the pool did
        // not spawn. Despawning twice is therefore harmless.
        if (entityPool == null || !entityPool.enabled) return;
        if (entityPool.IsSpawned(transform))
        {
            entityPool.Despawn(transform, transform.parent);
        }
    }

    public static void DespawnAll()
    {
        // Despawns everything in the pool, map and battle entities alike.
        if (entityPool == null) return;
        entityPool.DespawnAll();
    }

    public static void Despawn(EntityBase entity)
    {
        if (entity == null) return;
        Despawn(entity.transform);
    }

    /// <summary>
    /// These read the cached parents directly, so until entityPool has been read once they do
    /// nothing.
    /// </summary>
    public static void HideGamePool()
    {
        s_GamePool?.gameObject.SetActive(false);
    }

    public static void ShowGamePool()
    {
        s_GamePool?.gameObject.SetActive(true);
    }

    public static void HideBattlePool()
    {
        s_BattlePool?.gameObject.SetActive(false);
    }

    public static void ShowBattlePool()
    {
        s_BattlePool?.gameObject.SetActive(true);
    }

    /// <summary>
    /// The location is set before the data, so any location listeners run before SetData. The
    /// effect goes on the rider when a ride skin is present and on the character otherwise.
    /// </summary>
    public static CharacterEntity CreateCharacterEntity(CharacterData characterData)
    {
        var tempEntity = entityPool?.Spawn(CHARACTER_ENTITY, Vector3.zero, Quaternion.identity, s_GamePool).GetComponent<CharacterEntity>();
        tempEntity.Init();
        tempEntity.SetLocation(new Vector2Int(characterData.x, characterData.y));
        tempEntity.SetData(characterData);
        // isPlayer is false here; CreatePlayerEntity sets it to true afterwards.
        tempEntity.isPlayer = false;
        // The name joins name and object index, so a character named Guard with objindex 12
        // becomes Guard-12.
        tempEntity.name = string.Format("{0}-{1}", characterData.name, characterData.objindex.ToString());
        var mat = "";
        // The material and outline are chosen before SetCharacter, because the material name is
        // passed in together with the animation ids.
        var showOutLine = GetAniMatConfig(characterData, out mat);
        tempEntity.DisplaySys.SetCharacter(characterData.animationDataID, characterData.weaponsAnimid, characterData.baseAnimid, mat);
        tempEntity.DisplaySys.SetOutline(showOutLine);
        tempEntity.DisplaySys.SetAccessory( characterData.AccesoryNo );
        tempEntity.DisplaySys.SetRide( (uint) characterData.RideSkinGrano );
        tempEntity.direction = characterData.direction;
        // A nonzero halo takes precedence over roleHole.
        tempEntity.DisplaySys.SetHalo(characterData.halo > 0 ? characterData.halo : characterData.roleHole);
        // Example: with RideSkinGrano 3 and EffectID 8, the effect goes on the rider; with no ride
        // skin it goes on the character. EffectID 0 adds no effect either way.
        if (characterData.RideSkinGrano > 0)
        {
            if (characterData.EffectID > 0)
            {
                tempEntity.DisplaySys.SetRiderEffect(characterData.EffectID);
            }
        }
        else
        {
            if (characterData.EffectID > 0)
            {
                tempEntity.DisplaySys.SetCharacterEffect(characterData.EffectID);
            }
        }

        return tempEntity;
    }

    public static NPCEntity CreateNPCEntity(CharacterData data)
    {
        // The spawn position is only provisional; SetLocation below replaces it with the mapped
        // world position.
        var tempEntiy = entityPool?.Spawn(NPC_ENTITY, new Vector3(data.x, data.y, 0), Quaternion.identity, s_GamePool).GetComponent<NPCEntity>();
        tempEntiy.Init();
        // Named from its animation id, so id 3005 gives NPC-3005.
        tempEntiy.name = string.Format("NPC-{0}", data.animationDataID);
        tempEntiy.SetLocation(new Vector2Int(data.x, data.y));
        tempEntiy.SetData(data);
        // Optimisation is on whenever high frame rate is off.
        tempEntiy.useOptimize = !GameConfig.systemConfig.highFrameRate;
        tempEntiy.DisplaySys.useOptimize = !GameConfig.systemConfig.highFrameRate;
        var mat = "";
        var showOutLine = GetAniMatConfig(data, out mat);
        // Weapon and base ids are 0, and no accessory, ride, halo or effect is set for NPCs.
        tempEntiy.DisplaySys.SetCharacter(data.animationDataID,0,0, mat);
        tempEntiy.DisplaySys.SetOutline(showOutLine);
        tempEntiy.direction = data.direction;
        return tempEntiy;
    }

    public static VenderEntity CreateVenderEntity()
    {
        // This is the only factory here that returns null when the pool is missing. The vendor
        // gets no Init, location or data; these are left to the caller.
        if(entityPool == null)return null;
        return entityPool.Spawn(VENDER_ENTITY, Vector3.zero, Quaternion.identity, s_GamePool).GetComponent<VenderEntity>();
    }

    /// <summary>
    /// Spawned under the Battle parent and not registered in EntityContainer. Assumes the prefab's
    /// worldUI is a BattleUnitUI.
    /// </summary>
    public static CharacterEntity CreateBattleCharacterEntity(BattleRoleData data)
    {
        var tempEntity = entityPool?.Spawn(BATTLE_ENTITY, Vector3.zero, Quaternion.identity, s_BattlePool).GetComponent<CharacterEntity>();
        tempEntity.Init();
        // Every battle entity gets the same name, BattleEntity, so names cannot tell them apart.
        tempEntity.name = BATTLE_ENTITY;
        tempEntity.isPlayer = false;
        string mat;
        var showOutLine = GetAniMatConfig(data, out mat);
        // Animation, weapon and base ids come from the battle record's Char and are cast to uint.
        tempEntity.DisplaySys.SetCharacter((uint)data.Char.AnimationId, (uint)data.Char.WeaponsAnimid, (uint)data.Char.BaseAnimid, mat);
        tempEntity.DisplaySys.SetOutline(showOutLine);
        tempEntity.DisplaySys.SetAccessory( (uint) data.Char.HeadDress );
        tempEntity.DisplaySys.SetRide( (uint) data.RideSkinGrano );
        if (data.RideSkinGrano > 0)
        {
            if (data.EffectID > 0)
            {
                tempEntity.DisplaySys.SetRiderEffect(data.EffectID);
            }
        }
        else
        {
            if (data.EffectID > 0)
            {
                tempEntity.DisplaySys.SetCharacterEffect(data.EffectID);
            }
        }
        // worldUI is turned on, and its second-action flag and battle index image are reset, so a
        // pooled object starts from the same state each time.
        tempEntity.worldUI.gameObject.SetActive(true);
        var battleUnitUI = tempEntity.worldUI as BattleUnitUI;
        battleUnitUI.HasSecondAction = false;
        battleUnitUI.battleIndeximg.gameObject.SetActive(false);
        // Monsters use Halo, everything else uses RoleHalo.
        tempEntity.DisplaySys.SetHalo(data.status.HasFlag(BC_FLAG.MON) ? data.Char.Halo : data.Char.RoleHalo);
        
        // Mutation is hidden first, so a pooled UI reused from a mutated pet does not keep showing
        // it.
        battleUnitUI.PetMutation.gameObject.SetActive(false);
        if (data.status.HasFlag(BC_FLAG.MON))
        {
            // Example: a monster with Mutation true shows the mutation mark, while a non-monster
            // always has it off.
            battleUnitUI.PetMutation.gameObject.SetActive(data.Char.Mutation);
        }
        return tempEntity;
    }
    

    public static CharacterEntity CreatePlayerEntity(CharacterData characterData)
    {
        // Builds on the shared character setup, then marks the entity as the player and always
        // turns on the occlusion effect.
        var character = CreateCharacterEntity(characterData);
        character.isPlayer = true;
        character.useOptimize = !GameConfig.systemConfig.highFrameRate;
        character.DisplaySys.useOptimize = !GameConfig.systemConfig.highFrameRate;
        character.OpenOcclusionShowEffect();
        return character;
    }

    public static CharacterEntity CreateOtherPlayerEntity(CharacterData characterData)
    {
        var character = CreateCharacterEntity(characterData);
        character.useOptimize = !GameConfig.systemConfig.highFrameRate;
        character.DisplaySys.useOptimize = !GameConfig.systemConfig.highFrameRate;
        // teamData is read without a null check, so it must be set before other players are
        // created.
        var teamInfo = PlayerDataHolder.teamData;
        // The occlusion effect is enabled only for other players who are in an in-use team slot
        // with a matching object index.
        for (var index = 0; index < teamInfo.Length; ++index)
        {
            var info = teamInfo[index];
            if (info == null) continue;
            if (info.UseFlag == 0) continue;
            // Example: a slot in use with ObjIndex 12 turns the effect on for a character whose
            // objindex is 12.
            if (info.ObjIndex != characterData.objindex) continue;
            character.OpenOcclusionShowEffect();
            break;
        }

        return character;
    }

    public static ItemEntity CreatItemEntity(ItemEntityData itemEntityData)
    {
        var tempEntity = entityPool?.Spawn(ITEM_ENTITY, Vector3.zero, Quaternion.identity, s_GamePool).GetComponent<ItemEntity>();
        tempEntity.Init();
        tempEntity.SetLocation(new Vector2Int(itemEntityData.x, itemEntityData.y));
        // The data is assigned directly, with no SetData call, and items always get the occlusion
        // effect.
        tempEntity.data = itemEntityData;
        tempEntity.OpenOcclusionShowEffect();
        return tempEntity;
    }

    public static CharacterEntity CreatePetEntity(CharacterData data)
    {
        var tempEntiy = entityPool?.Spawn(CHARACTER_ENTITY, new Vector3(data.x, data.y, 0), Quaternion.identity, s_GamePool).GetComponent<CharacterEntity>();
        tempEntiy.Init();
        tempEntiy.SetLocation(new Vector2Int(data.x, data.y));
        tempEntiy.SetData(data);
        tempEntiy.isPlayer = false;
        tempEntiy.name = data.name;
        tempEntiy.OpenOcclusionShowEffect();

        //判断完美宠物随机外形
        var mat = "";
        var showOutLine = GetAniMatConfig(data, out mat);
        // A perfect pet swaps in a skin animation id, which then decides the outline below.
        var petAniId = data.PerfectPet == 1 ? (uint)Manager<PetManager>.Instance.GetPerfectPetSkin((int)data.animationDataID) : data.animationDataID;
        tempEntiy.DisplaySys.SetCharacter(petAniId, 0, 0, mat);
        tempEntiy.DisplaySys.SetOutline(showOutLine);
        // Unlike characters, pets get no accessory or ride, and their halo is data.halo alone,
        // with no roleHole fallback.
        tempEntiy.DisplaySys.SetHalo(data.halo);
        
        //骑宠的光环外观处理
        if (data.RideSkinGrano > 0)
        {
            if (data.EffectID > 0)
            {
                tempEntiy.DisplaySys.SetRiderEffect(data.EffectID);
            }
        }
        else
        {
            if (data.EffectID > 0)
            {
                tempEntiy.DisplaySys.SetCharacterEffect(data.EffectID);
            }
        }
        tempEntiy.direction = data.direction;
        // A swapped skin hides the outline. Otherwise the outline follows the perfect flag and
        // overrides the outline from GetAniMatConfig.
        if (petAniId != data.animationDataID)
        {
            tempEntiy.DisplaySys.SetOutline(false);
        }
        else
        {
            // Example: PerfectPet 1 with animation id 7001 mapped to skin 7002 draws 7002 with no
            // outline. If the skin lookup gives back 7001, the outline shows. PerfectPet 0 gives
            // no outline.
            tempEntiy.DisplaySys.SetOutline(data.PerfectPet == 1);
        }
        
        return tempEntiy;
    }

    public static Transform CreateSimpleEntity(uint mapSpriteID, Vector3 position)
    {
        // Simple entities have no parent and no Init; the sprite loads asynchronously, so it is
        // blank at first.
        var entity = entityPool?.Spawn(SIMPLE_ENTITY, position, Quaternion.identity);
        // The SpriteRenderer must be on the simple prefab's root, where GetComponent looks.
        ExternalAbManager.LoadSpriteAsync(entity.GetComponent<SpriteRenderer>(), mapSpriteID);
        return entity;
    }

    public static SpriteRenderer CreateEmptySimpleEntity(Vector3 position)
    {
        // Returns the renderer with no sprite loaded, for the caller to fill.
        return (entityPool?.Spawn(SIMPLE_ENTITY, position, Quaternion.identity)).GetComponent<SpriteRenderer>();
    }


    /// <summary>
    /// A material id from the pet config takes priority. Otherwise the perfect-pet table applies:
    /// for players only when Flag is 1, for monsters only when perfect level is 1. The returned
    /// bool says whether an outline should be shown.
    /// </summary>
    public static bool GetAniMatConfig(BattleRoleData info, out string mat)
    {
        // Example: MateriaId 40 found in the pet material table returns that material and true,
        // and the perfect-pet table is never read. If id 40 is absent, mat stays empty and the
        // perfect-pet path runs.
        bool showOutLine = false;
        mat = "";
        if (info.Char.MateriaId > 0)
        {
            cfg.Pet.PetMatConfig data = Manager<cfg.ConfigManager>.Instance.GetTbPetMatConfig().GetOrDefault(info.Char.MateriaId);
            if (data != null)
            {
                mat = data.Material;
                showOutLine = true;
            }
        }

        // The flags below pick the table rule: judgeAnimId turns the lookup on, and isPlayerChar
        // or isMonsterChar chooses between the Flag test and the Perfectpet test.
        var perfectPetLvl = info.Char.Perfectpet;
        var isPlayerChar = false;
        var isMonsterChar = false;
        var judgeAnimId = false;
        if (string.IsNullOrEmpty(mat))
        {
            //完美宠物装备外显判断
            if (perfectPetLvl == 1)
            {
                // Perfectpet 1 wins over the battle mode: the character is then treated as a
                // monster and looked up by animation id.
                judgeAnimId = true;
                isMonsterChar = true;
            }
            else if(BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
            {
                if (info.IsPlayer)
                {
                    judgeAnimId = true;
                    isPlayerChar = true;
                }
                else
                {
                    isMonsterChar = true;
                }
            }
            else 
            {
                if (info.IsPlayer)
                {
                    judgeAnimId = true;
                    isPlayerChar = true;
                }
                else
                {
                    isMonsterChar = true;
                }
            }
            // Non-players whose Perfectpet is not 1 never reach the table, so they get an empty
            // material and false.
            if (judgeAnimId)
            {
                cfg.Pet.PefectPetMatConfig data = Manager<cfg.ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault(info.Char.AnimationId);
                if (data != null)
                {
                    if(isPlayerChar)
                    {
                        if (data.Flag == 1)
                        {
                            mat = data.Material;
                            showOutLine = true;
                        }                    
                    }
                    else if(isMonsterChar)
                    { 
                        // This inner check passes only for Perfectpet 1, since other monsters
                        // skipped the lookup.
                        if (perfectPetLvl == 1)
                        {
                            mat = data.Material;
                            showOutLine = true;
                        }
                    }

                }
            }
        }
        return showOutLine;
    }

    public static bool GetAniMatConfig(CharacterData info, out string mat)
    {
        bool showOutLine = false;
        mat = "";
        var perfectPetLvl = info.PerfectPet;
        var isPlayerChar = false;
        var isMonsterChar = false;
        var judgeAnimId = false;
        // mat was just set to "", so this test always passes.
        if (string.IsNullOrEmpty(mat))
        {
            //完美宠物装备外显判断
            if (info.charEntityType == CharacterEntityType.Pet)
            {
                if (perfectPetLvl == 1)
                {
                    judgeAnimId = true;
                    isMonsterChar = true;
                }
                else
                {
                    isMonsterChar = true;
                }

            }
            else
            {
                // Every non-pet is treated as a player, so the table entry counts only when its
                // Flag is 1.
                judgeAnimId = true;
                isPlayerChar = true;
            }
            if (judgeAnimId)
            {
                // The table is keyed by animationDataID cast to int.
                cfg.Pet.PefectPetMatConfig data = Manager<cfg.ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault((int)info.animationDataID);
                if (data != null)
                {
                    if(isPlayerChar)
                    {
                        if (data.Flag == 1)
                        {
                            mat = data.Material;
                            showOutLine = true;
                        }                    
                    }
                    else if (isMonsterChar)
                    {
                        if (perfectPetLvl == 1)
                        {
                            mat = data.Material;
                            showOutLine = true;
                        }
                    }
                }
            }
        }
        return showOutLine;
    }

    public static bool GetAniMatConfig(PetData info, out string mat)
    {
        bool showOutLine = false;
        mat = "";
        // Only perfect pets look up the table. Any entry found applies, with no Flag check.
        var perfectPetLvl = info.isPrefectPet ? 1 : 0;
        var isMonsterChar = false;
        var judgeAnimId = false;
        if (string.IsNullOrEmpty(mat))
        {
            //完美宠物装备外显判断
            if (perfectPetLvl == 1)
            {
                judgeAnimId = true;
                isMonsterChar = true;
            }
            if (judgeAnimId)
            {
                // The lookup is keyed by the pet's AnimationDataID; a pet that is not perfect
                // returns an empty mat and false.
                cfg.Pet.PefectPetMatConfig data = Manager<cfg.ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault(info.data.AnimationDataID);
                if (data != null)
                {
                    mat = data.Material;
                    showOutLine = true; 
                }
            }
        }
        return showOutLine;
    }
    /// <summary>
    /// Player variant: a material applies only when the table entry has Flag 1.
    /// </summary>
    public static bool GetPlayerAniMatConfig(int animId, out string mat)
    {
        bool showOutLine = false;
        mat = "";
        // Example: an entry with Flag 0 leaves mat empty and returns false, and so does an animId
        // with no entry.
        var data = Manager<cfg.ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault(animId);
        if (data != null)
        {
            if (data.Flag == 1)
            {
                mat = data.Material;
                showOutLine = true;
            }
        }
        return showOutLine;
    }



}
