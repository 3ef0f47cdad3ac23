/*
 * Lazily builds configuration tables for ConfigManager, caches them, and can drop all of the
 * cached tables at once. Each Get method returns its cached field when it is set. Otherwise it
 * asks loadConfigByte for a ByteBuf under a lowercase key of the form module_tablename, builds the
 * table from that buffer, stores it in the field and returns it. A null buffer makes the getter
 * return null without caching anything, so a later call tries the load again. destroyTable resets
 * the cached fields to null, which sends the next call of each matching getter back through the
 * load path.
 */
using System;

using UnityEngine;
using Logger = Hotfix.Core.Logger;
using Random = UnityEngine.Random;
using Moli;
using Bright.Serialization;
using Object = System.Object;
using Vector3 = UnityEngine.Vector3;
using Vector2 = UnityEngine.Vector2;

namespace cfg
{
    public partial class ConfigManager : Manager<ConfigManager>
    {

        #region create
        /// <summary>
        /// Every getter below follows this pattern. The field is both the cache and the only loaded
        /// marker, so there is no separate flag to keep in sync. Setting the field to null, as
        /// destroyTable does, is all it takes to force a rebuild on the next call.
        /// </summary>
        public Pet.TbPetExchangeGearPartConfig GetTbPetExchangeGearPartConfig()
        {
            // This is the fast path. Once the table is built, the same instance is returned on
            // every later call until destroyTable clears the field, so all callers share one table
            // object.
            if (TbPetExchangeGearPartConfig != null) 
            {
                return TbPetExchangeGearPartConfig;
            }

            // The key is the lowercased namespace segment, an underscore, then the lowercased type
            // name. For example, Pet plus TbPetExchangeGearPartConfig gives
            // pet_tbpetexchangegearpartconfig. If the type is renamed without updating this
            // string, the getter keeps loading under the old key.
            ByteBuf configBytes = loadConfigByte("pet_tbpetexchangegearpartconfig");
            // When no bytes come back, the method returns null and leaves the field null. Nothing
            // is cached, so the next call repeats the load attempt, and callers must be ready for
            // a null table.
            if(configBytes == null)
            {
                return null;
            }
            // The field is assigned before returning so that later calls take the fast path. The
            // constructor receives the whole buffer.
            TbPetExchangeGearPartConfig = new cfg.Pet.TbPetExchangeGearPartConfig( configBytes);
            
            return TbPetExchangeGearPartConfig;
        }
        /// <summary>
        /// This getter follows the same lazy pattern for the pet exchange NPC table, loading under
        /// pet_ plus tbpetexchangegearnpcconfig. It is independent of the gear-part table above:
        /// loading or failing one never loads or clears the other.
        /// </summary>
        public Pet.TbPetExchangeGearNpcConfig GetTbPetExchangeGearNpcConfig()
        {
            if (TbPetExchangeGearNpcConfig != null) 
            {
                return TbPetExchangeGearNpcConfig;
            }

            // This is a different key with the same loader. loadConfigByte is the only source of
            // bytes for every getter in this file.
            ByteBuf configBytes = loadConfigByte("pet_tbpetexchangegearnpcconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbPetExchangeGearNpcConfig = new cfg.Pet.TbPetExchangeGearNpcConfig( configBytes);
            
            return TbPetExchangeGearNpcConfig;
        }
        /// <summary>
        /// This table loads under pet_tbpetmergemabyconfig. The segment Maby is used as it stands
        /// in both the type name and the key, so the lowercase key has to keep that exact spelling.
        /// </summary>
        public Pet.TbPetMergeMabyConfig GetTbPetMergeMabyConfig()
        {
            if (TbPetMergeMabyConfig != null) 
            {
                return TbPetMergeMabyConfig;
            }

            ByteBuf configBytes = loadConfigByte("pet_tbpetmergemabyconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbPetMergeMabyConfig = new cfg.Pet.TbPetMergeMabyConfig( configBytes);
            
            return TbPetMergeMabyConfig;
        }
        /// <summary>
        /// The merge gear-part table takes its prefix from the Pet namespace, giving
        /// pet_tbpetmergegearpartconfig. Because a null result is not cached, a missing asset costs
        /// one loadConfigByte call on every request until bytes arrive.
        /// </summary>
        public Pet.TbPetMergeGearPartConfig GetTbPetMergeGearPartConfig()
        {
            if (TbPetMergeGearPartConfig != null) 
            {
                return TbPetMergeGearPartConfig;
            }

            ByteBuf configBytes = loadConfigByte("pet_tbpetmergegearpartconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbPetMergeGearPartConfig = new cfg.Pet.TbPetMergeGearPartConfig( configBytes);
            
            return TbPetMergeGearPartConfig;
        }
        /// <summary>
        /// This is the only getter here in the Player namespace, so its key starts with player_
        /// rather than pet_ or item_, giving player_tbsoldierofhonorconfig.
        /// </summary>
        public Player.TbSoldierOfHonorConfig GetTbSoldierOfHonorConfig()
        {
            if (TbSoldierOfHonorConfig != null) 
            {
                return TbSoldierOfHonorConfig;
            }

            ByteBuf configBytes = loadConfigByte("player_tbsoldierofhonorconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbSoldierOfHonorConfig = new cfg.Player.TbSoldierOfHonorConfig( configBytes);
            
            return TbSoldierOfHonorConfig;
        }
        /// <summary>
        /// This is the first of the Item-namespace getters, keyed item_tbjewelrymergelistconfig.
        /// Repeated calls return the same instance, so any change a caller makes to the table
        /// object is seen by every other caller.
        /// </summary>
        public Item.TbJewelryMergeListConfig GetTbJewelryMergeListConfig()
        {
            if (TbJewelryMergeListConfig != null) 
            {
                return TbJewelryMergeListConfig;
            }

            ByteBuf configBytes = loadConfigByte("item_tbjewelrymergelistconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbJewelryMergeListConfig = new cfg.Item.TbJewelryMergeListConfig( configBytes);
            
            return TbJewelryMergeListConfig;
        }
        /// <summary>
        /// The key is item_tbjewelryitemhashconfig. destroyTable clears this field right after the
        /// jewelry merge list, but the two getters load independently, so one may be rebuilt while
        /// the other is still null.
        /// </summary>
        public Item.TbJewelryItemHashConfig GetTbJewelryItemHashConfig()
        {
            if (TbJewelryItemHashConfig != null) 
            {
                return TbJewelryItemHashConfig;
            }

            ByteBuf configBytes = loadConfigByte("item_tbjewelryitemhashconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbJewelryItemHashConfig = new cfg.Item.TbJewelryItemHashConfig( configBytes);
            
            return TbJewelryItemHashConfig;
        }
        /// <summary>
        /// This starts the Active-namespace block. The table loads under active_ plus its
        /// lowercased type name, with the digits kept exactly as they appear in the type.
        /// </summary>
        public Active.TbChristmas2025BaseConfig GetTbChristmas2025BaseConfig()
        {
            if (TbChristmas2025BaseConfig != null) 
            {
                return TbChristmas2025BaseConfig;
            }

            ByteBuf configBytes = loadConfigByte("active_tbchristmas2025baseconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbChristmas2025BaseConfig = new cfg.Active.TbChristmas2025BaseConfig( configBytes);
            
            return TbChristmas2025BaseConfig;
        }
        /// <summary>
        /// This is the companion to the base table above, keyed active_ plus its lowercased type
        /// name. Each table is checked and built only on its own call, so requesting one never
        /// builds the other.
        /// </summary>
        public Active.TbChristmas2025TimesConfig GetTbChristmas2025TimesConfig()
        {
            if (TbChristmas2025TimesConfig != null) 
            {
                return TbChristmas2025TimesConfig;
            }

            ByteBuf configBytes = loadConfigByte("active_tbchristmas2025timesconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbChristmas2025TimesConfig = new cfg.Active.TbChristmas2025TimesConfig( configBytes);
            
            return TbChristmas2025TimesConfig;
        }
        /// <summary>
        /// The key is active_tbnewyeardropexchangebaseconfig. The three drop-exchange tables here
        /// (base, drop and pool) take the same path and each caches in its own field.
        /// </summary>
        public Active.TbNewYearDropExchangeBaseConfig GetTbNewYearDropExchangeBaseConfig()
        {
            if (TbNewYearDropExchangeBaseConfig != null) 
            {
                return TbNewYearDropExchangeBaseConfig;
            }

            ByteBuf configBytes = loadConfigByte("active_tbnewyeardropexchangebaseconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbNewYearDropExchangeBaseConfig = new cfg.Active.TbNewYearDropExchangeBaseConfig( configBytes);
            
            return TbNewYearDropExchangeBaseConfig;
        }
        /// <summary>
        /// This is the drop table of that group, keyed active_tbnewyeardropexchangedropconfig. A
        /// null from loadConfigByte returns null here even when the base table loaded fine.
        /// </summary>
        public Active.TbNewYearDropExchangeDropConfig GetTbNewYearDropExchangeDropConfig()
        {
            if (TbNewYearDropExchangeDropConfig != null) 
            {
                return TbNewYearDropExchangeDropConfig;
            }

            ByteBuf configBytes = loadConfigByte("active_tbnewyeardropexchangedropconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbNewYearDropExchangeDropConfig = new cfg.Active.TbNewYearDropExchangeDropConfig( configBytes);
            
            return TbNewYearDropExchangeDropConfig;
        }
        /// <summary>
        /// This is the pool table of the group, keyed active_tbnewyeardropexchangepoolconfig. Like
        /// its two siblings, it is built only when this getter runs.
        /// </summary>
        public Active.TbNewYearDropExchangePoolConfig GetTbNewYearDropExchangePoolConfig()
        {
            if (TbNewYearDropExchangePoolConfig != null) 
            {
                return TbNewYearDropExchangePoolConfig;
            }

            ByteBuf configBytes = loadConfigByte("active_tbnewyeardropexchangepoolconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbNewYearDropExchangePoolConfig = new cfg.Active.TbNewYearDropExchangePoolConfig( configBytes);
            
            return TbNewYearDropExchangePoolConfig;
        }
        /// <summary>
        /// The key is active_tbmonthcardautodestroyconfig. Despite the word destroy in the name,
        /// this getter only loads and caches. In this file, clearing happens only in destroyTable.
        /// </summary>
        public Active.TbMonthCardAutoDestroyConfig GetTbMonthCardAutoDestroyConfig()
        {
            if (TbMonthCardAutoDestroyConfig != null) 
            {
                return TbMonthCardAutoDestroyConfig;
            }

            ByteBuf configBytes = loadConfigByte("active_tbmonthcardautodestroyconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbMonthCardAutoDestroyConfig = new cfg.Active.TbMonthCardAutoDestroyConfig( configBytes);
            
            return TbMonthCardAutoDestroyConfig;
        }
        /// <summary>
        /// This getter switches to the Activity namespace, so the prefix becomes activity_, not
        /// active_, giving activity_tbbosssuppresstokenbaseconfig. Active and Activity are
        /// different namespaces, and the prefix must follow the one the type lives in.
        /// </summary>
        public Activity.TbBossSuppressTokenBaseConfig GetTbBossSuppressTokenBaseConfig()
        {
            if (TbBossSuppressTokenBaseConfig != null) 
            {
                return TbBossSuppressTokenBaseConfig;
            }

            ByteBuf configBytes = loadConfigByte("activity_tbbosssuppresstokenbaseconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbBossSuppressTokenBaseConfig = new cfg.Activity.TbBossSuppressTokenBaseConfig( configBytes);
            
            return TbBossSuppressTokenBaseConfig;
        }
        /// <summary>
        /// This is the monster table paired with the token base table, keyed
        /// activity_tbbosssuppresstokenmonsterconfig. It caches separately from its base table.
        /// </summary>
        public Activity.TbBossSuppressTokenMonsterConfig GetTbBossSuppressTokenMonsterConfig()
        {
            if (TbBossSuppressTokenMonsterConfig != null) 
            {
                return TbBossSuppressTokenMonsterConfig;
            }

            ByteBuf configBytes = loadConfigByte("activity_tbbosssuppresstokenmonsterconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbBossSuppressTokenMonsterConfig = new cfg.Activity.TbBossSuppressTokenMonsterConfig( configBytes);
            
            return TbBossSuppressTokenMonsterConfig;
        }
        /// <summary>
        /// The key is activity_tbherotrialsbaseconfig. The table is built from the buffer once and
        /// then served from the field.
        /// </summary>
        public Activity.TbHeroTrialsBaseConfig GetTbHeroTrialsBaseConfig()
        {
            if (TbHeroTrialsBaseConfig != null) 
            {
                return TbHeroTrialsBaseConfig;
            }

            ByteBuf configBytes = loadConfigByte("activity_tbherotrialsbaseconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbHeroTrialsBaseConfig = new cfg.Activity.TbHeroTrialsBaseConfig( configBytes);
            
            return TbHeroTrialsBaseConfig;
        }
        /// <summary>
        /// The key is activity_tbherotrialsmonsterconfig. After a failed attempt, a later call that
        /// does receive bytes builds and caches the table normally, because the field was never
        /// set.
        /// </summary>
        public Activity.TbHeroTrialsMonsterConfig GetTbHeroTrialsMonsterConfig()
        {
            if (TbHeroTrialsMonsterConfig != null) 
            {
                return TbHeroTrialsMonsterConfig;
            }

            ByteBuf configBytes = loadConfigByte("activity_tbherotrialsmonsterconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbHeroTrialsMonsterConfig = new cfg.Activity.TbHeroTrialsMonsterConfig( configBytes);
            
            return TbHeroTrialsMonsterConfig;
        }
        /// <summary>
        /// This getter is back in the Active namespace, keyed active_tbzladventruebaseconfig.
        /// ZLAdventrue is spelled the same way in the type, the field and the key, and the four
        /// ZLAdventrue getters all keep that spelling.
        /// </summary>
        public Active.TbZLAdventrueBaseConfig GetTbZLAdventrueBaseConfig()
        {
            if (TbZLAdventrueBaseConfig != null) 
            {
                return TbZLAdventrueBaseConfig;
            }

            ByteBuf configBytes = loadConfigByte("active_tbzladventruebaseconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbZLAdventrueBaseConfig = new cfg.Active.TbZLAdventrueBaseConfig( configBytes);
            
            return TbZLAdventrueBaseConfig;
        }
        /// <summary>
        /// This is the level table of that group, keyed active_tbzladventruelevelconfig.
        /// </summary>
        public Active.TbZLAdventrueLevelConfig GetTbZLAdventrueLevelConfig()
        {
            if (TbZLAdventrueLevelConfig != null) 
            {
                return TbZLAdventrueLevelConfig;
            }

            ByteBuf configBytes = loadConfigByte("active_tbzladventruelevelconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbZLAdventrueLevelConfig = new cfg.Active.TbZLAdventrueLevelConfig( configBytes);
            
            return TbZLAdventrueLevelConfig;
        }
        /// <summary>
        /// This is the prize table, keyed active_tbzladventrueprizeconfig.
        /// </summary>
        public Active.TbZLAdventruePrizeConfig GetTbZLAdventruePrizeConfig()
        {
            if (TbZLAdventruePrizeConfig != null) 
            {
                return TbZLAdventruePrizeConfig;
            }

            ByteBuf configBytes = loadConfigByte("active_tbzladventrueprizeconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbZLAdventruePrizeConfig = new cfg.Active.TbZLAdventruePrizeConfig( configBytes);
            
            return TbZLAdventruePrizeConfig;
        }
        /// <summary>
        /// This is the task table, keyed active_tbzladventruetaskconfig, and it is the last of that
        /// group.
        /// </summary>
        public Active.TbZLAdventrueTaskConfig GetTbZLAdventrueTaskConfig()
        {
            if (TbZLAdventrueTaskConfig != null) 
            {
                return TbZLAdventrueTaskConfig;
            }

            ByteBuf configBytes = loadConfigByte("active_tbzladventruetaskconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbZLAdventrueTaskConfig = new cfg.Active.TbZLAdventrueTaskConfig( configBytes);
            
            return TbZLAdventrueTaskConfig;
        }

        /// <summary>
        /// This getter is in the Item namespace again, keyed item_tbequipscoreweightconfig.
        /// </summary>
        public Item.TbEquipScoreWeightConfig GetTbEquipScoreWeightConfig()
        {
            if (TbEquipScoreWeightConfig != null) 
            {
                return TbEquipScoreWeightConfig;
            }

            ByteBuf configBytes = loadConfigByte("item_tbequipscoreweightconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbEquipScoreWeightConfig = new cfg.Item.TbEquipScoreWeightConfig( configBytes);
            
            return TbEquipScoreWeightConfig;
        }
        /// <summary>
        /// The key is item_tbequipscorelevelconfig. Apart from the loader, this getter shares
        /// nothing with the weight table above; each has its own field and key.
        /// </summary>
        public Item.TbEquipScoreLevelConfig GetTbEquipScoreLevelConfig()
        {
            if (TbEquipScoreLevelConfig != null) 
            {
                return TbEquipScoreLevelConfig;
            }

            ByteBuf configBytes = loadConfigByte("item_tbequipscorelevelconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbEquipScoreLevelConfig = new cfg.Item.TbEquipScoreLevelConfig( configBytes);
            
            return TbEquipScoreLevelConfig;
        }
        /// <summary>
        /// The key is item_tbgemnamefindidconfig, following the same lowercase rule.
        /// </summary>
        public Item.TbGemNameFindIdConfig GetTbGemNameFindIdConfig()
        {
            if (TbGemNameFindIdConfig != null) 
            {
                return TbGemNameFindIdConfig;
            }

            ByteBuf configBytes = loadConfigByte("item_tbgemnamefindidconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbGemNameFindIdConfig = new cfg.Item.TbGemNameFindIdConfig( configBytes);
            
            return TbGemNameFindIdConfig;
        }
        /// <summary>
        /// This getter is in the Pet namespace, keyed pet_tbpetrecycleexchangebaseconfig.
        /// </summary>
        public Pet.TbPetRecycleExchangeBaseConfig GetTbPetRecycleExchangeBaseConfig()
        {
            if (TbPetRecycleExchangeBaseConfig != null) 
            {
                return TbPetRecycleExchangeBaseConfig;
            }

            ByteBuf configBytes = loadConfigByte("pet_tbpetrecycleexchangebaseconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbPetRecycleExchangeBaseConfig = new cfg.Pet.TbPetRecycleExchangeBaseConfig( configBytes);
            
            return TbPetRecycleExchangeBaseConfig;
        }
        /// <summary>
        /// The key is pet_tbpetrecycleexchangerecyconfig. The segment Recy is kept as it stands in
        /// both the type name and the key.
        /// </summary>
        public Pet.TbPetRecycleExchangeRecyConfig GetTbPetRecycleExchangeRecyConfig()
        {
            if (TbPetRecycleExchangeRecyConfig != null) 
            {
                return TbPetRecycleExchangeRecyConfig;
            }

            ByteBuf configBytes = loadConfigByte("pet_tbpetrecycleexchangerecyconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbPetRecycleExchangeRecyConfig = new cfg.Pet.TbPetRecycleExchangeRecyConfig( configBytes);
            
            return TbPetRecycleExchangeRecyConfig;
        }
        /// <summary>
        /// This badge shop table is still in the Pet namespace, keyed pet_tbbadgenormalshopconfig.
        /// </summary>
        public Pet.TbBadgeNormalShopConfig GetTbBadgeNormalShopConfig()
        {
            if (TbBadgeNormalShopConfig != null) 
            {
                return TbBadgeNormalShopConfig;
            }

            ByteBuf configBytes = loadConfigByte("pet_tbbadgenormalshopconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbBadgeNormalShopConfig = new cfg.Pet.TbBadgeNormalShopConfig( configBytes);
            
            return TbBadgeNormalShopConfig;
        }
        /// <summary>
        /// The key is pet_tbbadgebadgeadvancedshopconfig. The repeated badge in the type name
        /// carries into the key, so lowercasing the type name exactly is what keeps the two
        /// aligned.
        /// </summary>
        public Pet.TbBadgebadgeAdvancedShopConfig GetTbBadgebadgeAdvancedShopConfig()
        {
            if (TbBadgebadgeAdvancedShopConfig != null) 
            {
                return TbBadgebadgeAdvancedShopConfig;
            }

            ByteBuf configBytes = loadConfigByte("pet_tbbadgebadgeadvancedshopconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbBadgebadgeAdvancedShopConfig = new cfg.Pet.TbBadgebadgeAdvancedShopConfig( configBytes);
            
            return TbBadgebadgeAdvancedShopConfig;
        }
        /// <summary>
        /// This getter is in the Activity namespace, keyed activity_tbearthmouselotteryconfig.
        /// </summary>
        public Activity.TbEarthMouseLotteryConfig GetTbEarthMouseLotteryConfig()
        {
            if (TbEarthMouseLotteryConfig != null) 
            {
                return TbEarthMouseLotteryConfig;
            }

            ByteBuf configBytes = loadConfigByte("activity_tbearthmouselotteryconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbEarthMouseLotteryConfig = new cfg.Activity.TbEarthMouseLotteryConfig( configBytes);
            
            return TbEarthMouseLotteryConfig;
        }
        /// <summary>
        /// The key is activity_tbworldbossbaseconfig.
        /// </summary>
        public Activity.TbWorldBossBaseConfig GetTbWorldBossBaseConfig()
        {
            if (TbWorldBossBaseConfig != null) 
            {
                return TbWorldBossBaseConfig;
            }

            ByteBuf configBytes = loadConfigByte("activity_tbworldbossbaseconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbWorldBossBaseConfig = new cfg.Activity.TbWorldBossBaseConfig( configBytes);
            
            return TbWorldBossBaseConfig;
        }
        /// <summary>
        /// The key is activity_tbskydropredpacklistconfig. This is the list half of a pair with the
        /// pool table below.
        /// </summary>
        public Activity.TbSkyDropRedPackListConfig GetTbSkyDropRedPackListConfig()
        {
            if (TbSkyDropRedPackListConfig != null) 
            {
                return TbSkyDropRedPackListConfig;
            }

            ByteBuf configBytes = loadConfigByte("activity_tbskydropredpacklistconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbSkyDropRedPackListConfig = new cfg.Activity.TbSkyDropRedPackListConfig( configBytes);
            
            return TbSkyDropRedPackListConfig;
        }
        /// <summary>
        /// The key is activity_tbskydropredpackpoolconfig. This is the last getter of the create
        /// region. Any new table added here also needs a matching null assignment in destroyTable.
        /// </summary>
        public Activity.TbSkyDropRedPackPoolConfig GetTbSkyDropRedPackPoolConfig()
        {
            if (TbSkyDropRedPackPoolConfig != null) 
            {
                return TbSkyDropRedPackPoolConfig;
            }

            ByteBuf configBytes = loadConfigByte("activity_tbskydropredpackpoolconfig");
            if(configBytes == null)
            {
                return null;
            }
            TbSkyDropRedPackPoolConfig = new cfg.Activity.TbSkyDropRedPackPoolConfig( configBytes);
            
            return TbSkyDropRedPackPoolConfig;
        }
        #endregion


        /// <summary>
        /// Drops each cached table reference named here by setting its field to null; nothing is
        /// loaded, released or disposed. Afterwards, the next call to a getter such as
        /// GetTbWorldBossBaseConfig finds a null field and rebuilds the table through
        /// loadConfigByte. Callers that kept a reference from an earlier get still hold the old
        /// object, because only the fields are reset.
        /// </summary>
        private void destroyTable()
        {
            // Each assignment is an independent null store, so their order has no effect on the
            // result.
            TbStudySkillConfig = null;
            TbSkillConfig = null;
            TbTechConfig = null;
            TbAccessoryConfig = null;
            TbChatBoxConfig = null;
            TbCollectionConfig = null;
            TbGmCommandConfig = null;
            TbGmMainConfig = null;
            TbGmPetEffectConfig = null;
            TbGmHeaddressConfig = null;
            TbWarpConfig = null;
            TbWorldMapConfig = null;
            TbWorldMapInfoConfig = null;
            TbMapInfoConfig = null;
            TbMapDayNightConfig = null;
            TbNpcMirrorConfig = null;
            TbPefectPetMatConfig = null;
            TbPefectPetSkinConfig = null;
            TbPetMatConfig = null;
            TbSeConfig = null;
            TbBgmConfig = null;
            TbMissionCheckConfig = null;
            TbMissionInfoConfig = null;
            TbMissionMainConfig = null;
            TbMissionStepInfoConfig = null;
            TbRaceRelationshipConfig = null;
            TbNamePreConfig = null;
            TbNameMidConfig = null;
            TbNameEndConfig = null;
            TbHpMpPoolNoticeConfig = null;
            TbItemConfig = null;
            TbItemTypeConfig = null;
            TbItemWearConfig = null;
            TbItemResourceConfig = null;
            TbCurrencyTypeConfig = null;
            TbPetMutationHeloConfig = null;
            TbPetRandAttrRateConfig = null;
            TbPetMaxCrestEffectConfig = null;
            TbFrameColorConfig = null;
            TbAnimatorMirrorConfig = null;
            TbChannelConfig = null;
            TbHaloConfig = null;
            TbArtEffectConfig = null;
            TbAnimWithArtEffectConfig = null;
            TbRoleEffectConfig = null;
            TbRoadLampConfig = null;
            TbAnimationOffectConfig = null;
            TbTitleBackgroundWidthConfig = null;
            TbMapBgmConfig = null;
            TbBeStrongerMainConfig = null;
            TbBeStrongerSubConfig = null;
            TbWindowsTipsConfig = null;
            TbBeStrongerConfig = null;
            TbStrategyMainConfig = null;
            TbStrategySubConfig = null;
            TbBattleInitPosConfig = null;
            TbBattlePetPosOffsetConfig = null;
            TbItemEffectConfig = null;
            TbPetEquipBaseConfig = null;
            TbPetEquipLevelUpConfig = null;
            TbTrustBaseConfig = null;
            TbTrustRandItemConfig = null;
            TbTrustRandPetConfig = null;
            TbTrustTaskNpcConfig = null;
            TbGlobConfig = null;
            TbAreaBaseConfig = null;
            TbHeaddressFrameConfig = null;
            TbModelChangeFrameConfig = null;
            TbRidePetSkinConfig = null;
            TbRoleHaloConfig = null;
            TbRoleBankBaseConfig = null;
            TbRoleBankNpcListConfig = null;
            TbAccountBankBaseConfig = null;
            TbPetBookConfig = null;
            TbBattleWatchConfig = null;
            TbActivityConfig = null;
            TbRecipeInfoDescConfig = null;
            TbRecipeBestItemConfig = null;
            TbCommEnemyConfig = null;
            TbEnemyTalkConfig = null;
            TbCommEnemyBaseConfig = null;
            TbEnemyGroupConfig = null;
            TbEnemyAIConfig = null;
            TbPetTypesNameConfig = null;
            TbCommTechConfig = null;
            TbCommSkillConfig = null;
            TbSkillExpConfig = null;
            TbSkillLvConfig = null;
            TbTechAreaConfig = null;
            TbJobsConfig = null;
            TbMsgConfig = null;
            TbNpcConfig = null;
            TbBossNpcConfig = null;
            TbLuaNpcConfig = null;
            TbShipHarborBaseConfig = null;
            TbHarborMapConfig = null;
            TbShipMapConfig = null;
            TbEncountConfig = null;
            TbDungeonEncountConfig = null;
            TbMapEffectConfig = null;
            TbDungeonConfig = null;
            TbNewMapSetConfig = null;
            TbTitleMapConfig = null;
            TbTitleGetsConfig = null;
            TbExpConfig = null;
            TbRechargeBaseConfig = null;
            TbRechargeConfig = null;
            TbRechargeShopConfig = null;
            TbRechargeShowConfig = null;
            TbPetskySonCountConfig = null;
            TbPetResetPriceConfig = null;
            TbPetResetBaseConfig = null;
            TbPetResetRateConfig = null;
            TbPetDamageConfig = null;
            TbPetAttributeBounsConfig = null;
            TbPetAdvAttrBaseConfig = null;
            TbPetAdvAttrAListConfig = null;
            TbPetAdvAttrAPoolConfig = null;
            TbPetPotentialBaseConfig = null;
            TbPetPotentialAttrConfig = null;
            TbVipCardConfig = null;
            TbAdvVipCardConfig = null;
            TbNew7DayScoreAwardConfig = null;
            TbNew7DayDayTaskInfoConfig = null;
            TbDailyActivityAwardConfig = null;
            TbDailyActivityTaskConfig = null;
            TbDailyActivityTaskTypeBaseConfig = null;
            TbCommonRewardConfig = null;
            TbDungeonEnterConfig = null;
            TbPetSacrificeBaseConfig = null;
            TbPetSoltRandPoolConfig = null;
            TbPetJKPoolListConfig = null;
            TbPetYKPoolListConfig = null;
            TbPetPKPoolListConfig = null;
            TbPetDrowPoolListConfig = null;
            TbFirstRechargeConfig = null;
            TbTotalRechargeBaseConfig = null;
            TbTotalRechargeConfig = null;
            TbInvestConfig = null;
            TbLayerBoxBaseConfig = null;
            TbLayerBoxLayerConfig = null;
            TbEasterEggBaseConfig = null;
            TbEasterEggLayerConfig = null;
            TbEasterEggShopConfig = null;
            TbFamilyExpandConfig = null;
            TbFamilyBaseConfig = null;
            TbFamilyLevelConfig = null;
            TbFamilyTrialPublicConfig = null;
            TbFamilyTrialMemberConfig = null;
            TbFamilyBrawlConfig = null;
            TbFamilyTrialBossConfig = null;
            TbFruityBoxBaseConfig = null;
            TbFruityBoxFruityConfig = null;
            TbFruityBoxLuckyConfig = null;
            TbFruityBoxLayoutConfig = null;
            TbFruityBoxShopConfig = null;
            TbGemBaseConfig = null;
            TbGemLvIdsConfig = null;
            TbGemCostConfig = null;
            TbMagicDamageBaseConfig = null;
            TbMagicDamageCalConfig = null;
            TbApexBaseConfig = null;
            TbApexWeekRankConfig = null;
            TbApexSeadRankConfig = null;
            TbApexShopConfig = null;
            TbCivilianBaseConfig = null;
            TbCivilianWeekRankConfig = null;
            TbCivilianSeadRankConfig = null;
            TbCivilianShopConfig = null;
            TbCivilianPetLimitConfig = null;
            TbShareBaseConfig = null;
            TbShareRankConfig = null;
            TbFlashSaleConfig = null;
            TbFlashLimitConfig = null;
            TbFlashBaseConfig = null;
            TbPetBondListConfig = null;
            TbDrawBoxWishBaseConfig = null;
            TbDrawBoxWishTinyPoolConfig = null;
            TbDrawBoxWishHopePoolConfig = null;
            TbDrawBoxWishKeyPoolConfig = null;
            TbDrawBoxWishgoldPoolConfig = null;
            TbDrawBoxWishRedeemMartConfig = null;
            TbDrawBoxWishDiffCostBaseConfig = null;
            TbDrawBoxWishDiffCostTinyPoolConfig = null;
            TbDrawBoxWishDiffCostHopePoolConfig = null;
            TbDrawBoxWishDiffCostKeyPoolConfig = null;
            TbDrawBoxWishDiffCostgoldPoolConfig = null;
            TbDrawBoxWishDiffCostRedeemMartConfig = null;
            TbFiveCharConfig = null;
            TbFiveCharTinyPoolConfig = null;
            TbFiveCharHopePoolConfig = null;
            TbFiveCharKeyPoolConfig = null;
            TbLegacyOfTheLostBaseConfig = null;
            TbLegacyOfTheLostRankConfig = null;
            TbLegacyOfTheLostPoolConfig = null;
            TbLegacyOfTheLostRandConfig = null;
            TbShovelForTreasureBaseConfig = null;
            TbShovelForTreasureTreasureConfig = null;
            TbTradeTypeConfig = null;
            TbTradeSubTypeConfig = null;
            TbTradeItemWhiteListConfig = null;
            TbTradePetWhiteListConfig = null;
            TbTradeStreetBaseConfig = null;
            TbTradeStreetImageConfig = null;
            TbTradeStreetNoStallsConfig = null;
            TbCommonConfig = null;
            TbLuckRocketsBaseConfig = null;
            TbLuckRocketsPoolConfig = null;
            TbAnimChangeColor = null;
            TbAcousticConfig = null;
            TbAnimSeConfig = null;
            TbBattleProcBaseConfig = null;
            TbBattleProcDropConfig = null;
            TbEquipForceBaseConfig = null;
            TbEquipForceLimitConfig = null;
            TbEquipForceCostConfig = null;
            TbEquipForceAttrRandConfig = null;
            TbEquipForceAttrPoolConfig = null;
            TbTeamMapWhiteConfig = null;
            TbTeamMapBlackConfig = null;
            TbTeamMapSafeConfig = null;
            TbFamilyBattleBaseConfig = null;
            TbFamilyBattleNewBaseConfig = null;
            TbFamilyBattleLandsListConfig = null;
            TbFamilyBattleTimerListConfig = null;
            TbFamilyBattleTalkListConfig = null;
            TbBlindBoxBaseConfig = null;
            TbBlindBoxPoolConfig = null;
            TbPetRideConfig = null;
            TbPrayBaseConfig = null;
            TbPrayLevelConfig = null;
            TbPrayCostConfig = null;
            TbPrayLevelupCostConfig = null;
            TbPrayPointConfig = null;
            TbPrayBonusConfig = null;
            TbMonsterTowerBaseConfig = null;
            TbMonsterTowerGoldRewardConfig = null;
            TbMonsterTowerCrystalRewardConfig = null;
            TbMonsterTowerMonsterConfig = null;
            TbMonsterTowerAttrCycleConfig = null;
            TbMonsterTowerPetAttrConfig = null;
            TbMonsterTowerLayerConfig = null;
            TbRaidFloorConfig = null;
            TbFamilyCommunityLevelConfig = null;
            TbFamilyBankLevelConfig = null;
            TbFamilyTrainLevelConfig = null;
            TbFamilyInstituteLevelConfig = null;
            TbFamilyDonateExpAwardConfig = null;
            TbFamilyExperienceConfig = null;
            TbFamilyTechConfig = null;
            TbFamilyTaskConfig = null;
            TbFamilyActivityConfig = null;
            TbFamilyBossConfig = null;
            TbModelFlurryPkConfig = null;
            TbHpPoolItemConfig = null;
            TbFpPoolItemConfig = null;
            TbOfflineTradeConfig = null;
            TbChoosePetConfig = null;
            TbAutoBattleNavigationConfig = null;
            TbFlurryPkBaseConfig = null;
            TbFlurryPkTalkMapConfig = null;
            TbFlurryPkTimerListConfig = null;
            TbFlurryPkRankListConfig = null;
            TbBaseBetaTestBossBattle = null;
            TbBossBetaTestBossBattle = null;
            TbBattleBetaTestBossBattle = null;
            TbJobsAncestryConfig = null;
            TbGenBoxRateConfig = null;
            TbCollectActivityCardAwardConfig = null;
            TbCollectActivityCardOtherAwardConfig = null;
            TbRebirthConfig = null;
            TbBattleRebirthConfig = null;
            TbRoleHeadImageConfig = null;
            TbGeneralPointPathConfig = null;
            TbItemMaterialConfig = null;
            TbHundredLayerBattleBaseConfig = null;
            TbHundredLayerBattleLayerConfig = null;
            TbHundredLayerDayStrPrizeConfig = null;
            TbHundredLayerWeekStrPrizeConfig = null;
            TbSkinCollectConfig = null;
            TbMapNameConfig = null;
            TbCrystalHouseBaseConfig = null;
            TbCrystalHousePoolConfig = null;
            TbLoopyTrialBaseConfig = null;
            TbPetExchangeConfig = null;
            // From here through TbSkyDropRedPackPoolConfig are the fields served by the getters in
            // the create region above, listed in the same order. After this method runs, each of
            // them is reloaded through its getter on first use.
            TbPetExchangeGearPartConfig = null;
            TbPetExchangeGearNpcConfig = null;
            TbPetMergeMabyConfig = null;
            TbPetMergeGearPartConfig = null;
            TbSoldierOfHonorConfig = null;
            TbJewelryMergeListConfig = null;
            TbJewelryItemHashConfig = null;
            TbChristmas2025BaseConfig = null;
            TbChristmas2025TimesConfig = null;
            TbNewYearDropExchangeBaseConfig = null;
            TbNewYearDropExchangeDropConfig = null;
            TbNewYearDropExchangePoolConfig = null;
            TbMonthCardAutoDestroyConfig = null;
            TbBossSuppressTokenBaseConfig = null;
            TbBossSuppressTokenMonsterConfig = null;
            TbHeroTrialsBaseConfig = null;
            TbHeroTrialsMonsterConfig = null;
            TbZLAdventrueBaseConfig = null;
            TbZLAdventrueLevelConfig = null;
            TbZLAdventruePrizeConfig = null;
            TbZLAdventrueTaskConfig = null;
            TbEquipScoreWeightConfig = null;
            TbEquipScoreLevelConfig = null;
            TbGemNameFindIdConfig = null;
            TbPetRecycleExchangeBaseConfig = null;
            TbPetRecycleExchangeRecyConfig = null;
            TbBadgeNormalShopConfig = null;
            TbBadgebadgeAdvancedShopConfig = null;
            TbEarthMouseLotteryConfig = null;
            TbWorldBossBaseConfig = null;
            TbSkyDropRedPackListConfig = null;
            TbSkyDropRedPackPoolConfig = null;
            // The remaining fields are cleared the same way. If one were left out, its getter
            // would keep returning the table built before destroyTable ran.
            TbBaseRuneConfig = null;
            TbBlockDropItemConfig = null;
            TbCSLandBoosFighterConfig = null;
            TbCSLandBoosNpcConfig = null;
            TbDismantleEquipmentConfig = null;
            TbEquipGroupTierUpConfig = null;
            TbEquipPowerUpTypenameConfig = null;
            TbEquipSuitBlackConfig = null;
            TbEquipSuitConfig = null;
            TbPetCollectBookBondConfig = null;
            TbPetCollectBookListConfig = null;
            TbPetRideActivitConfig = null;
            TbPetRideUpgradeConfig = null;
            TbPetUpStarBaseConfig = null;
            TbPetUpStarCountConfig = null;
            TbPetUpStarMabyConfig = null;
            TbRoleHaloLevelConfig = null;
            TbRuneConfig = null;
            TbRunePowerConfig = null;
            TbRuneTypeGroup = null;
            TbSkyDropGiftBaseConfig = null;
            TbUniversalWarpTypenameConfig = null;
        }
    }
}
