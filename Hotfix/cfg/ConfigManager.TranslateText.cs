/*
 * Runs a caller-supplied string translator over the config tables this manager holds, and loads
 * single tables lazily on first request. The getters and TranslateText share the same per-table
 * fields. A getter fills its field from the loaded data, and TranslateText then reads those fields
 * directly, skipping any that are still null. TranslateText never calls a getter, so a table
 * reaches the translator only if it was loaded before the call. A table loaded afterwards stays
 * untranslated until TranslateText runs again. Each getter builds its loader key from the
 * lowercased namespace segment, an underscore and the lowercased type name.
 */
namespace cfg
{
    public partial class ConfigManager : Manager<ConfigManager>
    {
        /// <summary>
        /// Hands one translator delegate to each listed table's own TranslateText, one after
        /// another in the fixed order written here; the strings are rewritten inside each table,
        /// not in this method. The delegate takes two strings and returns one, and each table
        /// decides which strings it supplies. Every call uses ?., so a field that is still null is
        /// skipped without error, whether its table was never requested or its data failed to load.
        /// If one table throws, the tables listed after it are not processed, while those before it
        /// keep their changes.
        /// </summary>
        public void TranslateText(System.Func<string, string, string> translator)
        {
                            // Inside this method nothing passes from one call to the next except
                            // the translator itself. The order of these lines only decides which
                            // tables have already been processed if a later one throws.
                            TbStudySkillConfig?.TranslateText(translator);
                            TbSkillConfig?.TranslateText(translator);
                            TbTechConfig?.TranslateText(translator);
                            TbAccessoryConfig?.TranslateText(translator);
                            TbChatBoxConfig?.TranslateText(translator);
                            TbCollectionConfig?.TranslateText(translator);
                            TbGmCommandConfig?.TranslateText(translator);
                            TbGmMainConfig?.TranslateText(translator);
                            TbGmPetEffectConfig?.TranslateText(translator);
                            TbGmHeaddressConfig?.TranslateText(translator);
                            TbWarpConfig?.TranslateText(translator);
                            TbWorldMapConfig?.TranslateText(translator);
                            TbWorldMapInfoConfig?.TranslateText(translator);
                            TbMapInfoConfig?.TranslateText(translator);
                            TbMapDayNightConfig?.TranslateText(translator);
                            TbNpcMirrorConfig?.TranslateText(translator);
                            TbPefectPetMatConfig?.TranslateText(translator);
                            TbPefectPetSkinConfig?.TranslateText(translator);
                            TbPetMatConfig?.TranslateText(translator);
                            TbSeConfig?.TranslateText(translator);
                            TbBgmConfig?.TranslateText(translator);
                            TbMissionCheckConfig?.TranslateText(translator);
                            TbMissionInfoConfig?.TranslateText(translator);
                            TbMissionMainConfig?.TranslateText(translator);
                            TbMissionStepInfoConfig?.TranslateText(translator);
                            TbRaceRelationshipConfig?.TranslateText(translator);
                            TbNamePreConfig?.TranslateText(translator);
                            TbNameMidConfig?.TranslateText(translator);
                            TbNameEndConfig?.TranslateText(translator);
                            TbHpMpPoolNoticeConfig?.TranslateText(translator);
                            TbItemConfig?.TranslateText(translator);
                            TbItemTypeConfig?.TranslateText(translator);
                            TbItemWearConfig?.TranslateText(translator);
                            TbItemResourceConfig?.TranslateText(translator);
                            TbCurrencyTypeConfig?.TranslateText(translator);
                            TbPetMutationHeloConfig?.TranslateText(translator);
                            TbPetRandAttrRateConfig?.TranslateText(translator);
                            TbPetMaxCrestEffectConfig?.TranslateText(translator);
                            TbFrameColorConfig?.TranslateText(translator);
                            TbAnimatorMirrorConfig?.TranslateText(translator);
                            TbChannelConfig?.TranslateText(translator);
                            TbHaloConfig?.TranslateText(translator);
                            TbArtEffectConfig?.TranslateText(translator);
                            TbAnimWithArtEffectConfig?.TranslateText(translator);
                            TbRoleEffectConfig?.TranslateText(translator);
                            TbRoadLampConfig?.TranslateText(translator);
                            TbAnimationOffectConfig?.TranslateText(translator);
                            TbTitleBackgroundWidthConfig?.TranslateText(translator);
                            TbMapBgmConfig?.TranslateText(translator);
                            TbBeStrongerMainConfig?.TranslateText(translator);
                            TbBeStrongerSubConfig?.TranslateText(translator);
                            TbWindowsTipsConfig?.TranslateText(translator);
                            TbBeStrongerConfig?.TranslateText(translator);
                            TbStrategyMainConfig?.TranslateText(translator);
                            TbStrategySubConfig?.TranslateText(translator);
                            TbBattleInitPosConfig?.TranslateText(translator);
                            TbBattlePetPosOffsetConfig?.TranslateText(translator);
                            TbItemEffectConfig?.TranslateText(translator);
                            TbPetEquipBaseConfig?.TranslateText(translator);
                            TbPetEquipLevelUpConfig?.TranslateText(translator);
                            TbTrustBaseConfig?.TranslateText(translator);
                            TbTrustRandItemConfig?.TranslateText(translator);
                            TbTrustRandPetConfig?.TranslateText(translator);
                            TbTrustTaskNpcConfig?.TranslateText(translator);
                            // This method does not translate a table left off this list, even
                            // after that table's getter has loaded it. Adding a new table field
                            // therefore means adding a matching line here as well.
                            TbGlobConfig?.TranslateText(translator);
                            TbAreaBaseConfig?.TranslateText(translator);
                            TbHeaddressFrameConfig?.TranslateText(translator);
                            TbModelChangeFrameConfig?.TranslateText(translator);
                            TbRidePetSkinConfig?.TranslateText(translator);
                            TbRoleHaloConfig?.TranslateText(translator);
                            TbRoleBankBaseConfig?.TranslateText(translator);
                            TbRoleBankNpcListConfig?.TranslateText(translator);
                            TbAccountBankBaseConfig?.TranslateText(translator);
                            TbPetBookConfig?.TranslateText(translator);
                            TbBattleWatchConfig?.TranslateText(translator);
                            TbActivityConfig?.TranslateText(translator);
                            TbRecipeInfoDescConfig?.TranslateText(translator);
                            TbRecipeBestItemConfig?.TranslateText(translator);
                            TbCommEnemyConfig?.TranslateText(translator);
                            TbEnemyTalkConfig?.TranslateText(translator);
                            TbCommEnemyBaseConfig?.TranslateText(translator);
                            TbEnemyGroupConfig?.TranslateText(translator);
                            TbEnemyAIConfig?.TranslateText(translator);
                            TbPetTypesNameConfig?.TranslateText(translator);
                            TbCommTechConfig?.TranslateText(translator);
                            TbCommSkillConfig?.TranslateText(translator);
                            TbSkillExpConfig?.TranslateText(translator);
                            TbSkillLvConfig?.TranslateText(translator);
                            TbTechAreaConfig?.TranslateText(translator);
                            TbJobsConfig?.TranslateText(translator);
                            TbMsgConfig?.TranslateText(translator);
                            TbNpcConfig?.TranslateText(translator);
                            TbBossNpcConfig?.TranslateText(translator);
                            TbLuaNpcConfig?.TranslateText(translator);
                            TbShipHarborBaseConfig?.TranslateText(translator);
                            TbHarborMapConfig?.TranslateText(translator);
                            TbShipMapConfig?.TranslateText(translator);
                            TbEncountConfig?.TranslateText(translator);
                            TbDungeonEncountConfig?.TranslateText(translator);
                            TbMapEffectConfig?.TranslateText(translator);
                            TbDungeonConfig?.TranslateText(translator);
                            TbNewMapSetConfig?.TranslateText(translator);
                            TbTitleMapConfig?.TranslateText(translator);
                            TbTitleGetsConfig?.TranslateText(translator);
                            TbExpConfig?.TranslateText(translator);
                            TbRechargeBaseConfig?.TranslateText(translator);
                            TbRechargeConfig?.TranslateText(translator);
                            TbRechargeShopConfig?.TranslateText(translator);
                            TbRechargeShowConfig?.TranslateText(translator);
                            TbPetskySonCountConfig?.TranslateText(translator);
                            TbPetResetPriceConfig?.TranslateText(translator);
                            TbPetResetBaseConfig?.TranslateText(translator);
                            TbPetResetRateConfig?.TranslateText(translator);
                            TbPetDamageConfig?.TranslateText(translator);
                            TbPetAttributeBounsConfig?.TranslateText(translator);
                            TbPetAdvAttrBaseConfig?.TranslateText(translator);
                            TbPetAdvAttrAListConfig?.TranslateText(translator);
                            TbPetAdvAttrAPoolConfig?.TranslateText(translator);
                            TbPetPotentialBaseConfig?.TranslateText(translator);
                            TbPetPotentialAttrConfig?.TranslateText(translator);
                            TbVipCardConfig?.TranslateText(translator);
                            TbAdvVipCardConfig?.TranslateText(translator);
                            TbNew7DayScoreAwardConfig?.TranslateText(translator);
                            TbNew7DayDayTaskInfoConfig?.TranslateText(translator);
                            TbDailyActivityAwardConfig?.TranslateText(translator);
                            TbDailyActivityTaskConfig?.TranslateText(translator);
                            TbDailyActivityTaskTypeBaseConfig?.TranslateText(translator);
                            TbCommonRewardConfig?.TranslateText(translator);
                            TbDungeonEnterConfig?.TranslateText(translator);
                            TbPetSacrificeBaseConfig?.TranslateText(translator);
                            TbPetSoltRandPoolConfig?.TranslateText(translator);
                            TbPetJKPoolListConfig?.TranslateText(translator);
                            TbPetYKPoolListConfig?.TranslateText(translator);
                            TbPetPKPoolListConfig?.TranslateText(translator);
                            TbPetDrowPoolListConfig?.TranslateText(translator);
                            TbFirstRechargeConfig?.TranslateText(translator);
                            TbTotalRechargeBaseConfig?.TranslateText(translator);
                            TbTotalRechargeConfig?.TranslateText(translator);
                            TbInvestConfig?.TranslateText(translator);
                            TbLayerBoxBaseConfig?.TranslateText(translator);
                            TbLayerBoxLayerConfig?.TranslateText(translator);
                            TbEasterEggBaseConfig?.TranslateText(translator);
                            TbEasterEggLayerConfig?.TranslateText(translator);
                            TbEasterEggShopConfig?.TranslateText(translator);
                            TbFamilyExpandConfig?.TranslateText(translator);
                            TbFamilyBaseConfig?.TranslateText(translator);
                            TbFamilyLevelConfig?.TranslateText(translator);
                            TbFamilyTrialPublicConfig?.TranslateText(translator);
                            TbFamilyTrialMemberConfig?.TranslateText(translator);
                            TbFamilyBrawlConfig?.TranslateText(translator);
                            TbFamilyTrialBossConfig?.TranslateText(translator);
                            TbFruityBoxBaseConfig?.TranslateText(translator);
                            TbFruityBoxFruityConfig?.TranslateText(translator);
                            TbFruityBoxLuckyConfig?.TranslateText(translator);
                            TbFruityBoxLayoutConfig?.TranslateText(translator);
                            TbFruityBoxShopConfig?.TranslateText(translator);
                            TbGemBaseConfig?.TranslateText(translator);
                            TbGemLvIdsConfig?.TranslateText(translator);
                            TbGemCostConfig?.TranslateText(translator);
                            TbMagicDamageBaseConfig?.TranslateText(translator);
                            TbMagicDamageCalConfig?.TranslateText(translator);
                            TbApexBaseConfig?.TranslateText(translator);
                            TbApexWeekRankConfig?.TranslateText(translator);
                            TbApexSeadRankConfig?.TranslateText(translator);
                            TbApexShopConfig?.TranslateText(translator);
                            TbCivilianBaseConfig?.TranslateText(translator);
                            TbCivilianWeekRankConfig?.TranslateText(translator);
                            TbCivilianSeadRankConfig?.TranslateText(translator);
                            TbCivilianShopConfig?.TranslateText(translator);
                            TbCivilianPetLimitConfig?.TranslateText(translator);
                            TbShareBaseConfig?.TranslateText(translator);
                            TbShareRankConfig?.TranslateText(translator);
                            TbFlashSaleConfig?.TranslateText(translator);
                            TbFlashLimitConfig?.TranslateText(translator);
                            TbFlashBaseConfig?.TranslateText(translator);
                            TbPetBondListConfig?.TranslateText(translator);
                            TbDrawBoxWishBaseConfig?.TranslateText(translator);
                            TbDrawBoxWishTinyPoolConfig?.TranslateText(translator);
                            TbDrawBoxWishHopePoolConfig?.TranslateText(translator);
                            TbDrawBoxWishKeyPoolConfig?.TranslateText(translator);
                            TbDrawBoxWishgoldPoolConfig?.TranslateText(translator);
                            TbDrawBoxWishRedeemMartConfig?.TranslateText(translator);
                            TbDrawBoxWishDiffCostBaseConfig?.TranslateText(translator);
                            TbDrawBoxWishDiffCostTinyPoolConfig?.TranslateText(translator);
                            TbDrawBoxWishDiffCostHopePoolConfig?.TranslateText(translator);
                            TbDrawBoxWishDiffCostKeyPoolConfig?.TranslateText(translator);
                            TbDrawBoxWishDiffCostgoldPoolConfig?.TranslateText(translator);
                            TbDrawBoxWishDiffCostRedeemMartConfig?.TranslateText(translator);
                            TbFiveCharConfig?.TranslateText(translator);
                            TbFiveCharTinyPoolConfig?.TranslateText(translator);
                            TbFiveCharHopePoolConfig?.TranslateText(translator);
                            TbFiveCharKeyPoolConfig?.TranslateText(translator);
                            TbLegacyOfTheLostBaseConfig?.TranslateText(translator);
                            TbLegacyOfTheLostRankConfig?.TranslateText(translator);
                            TbLegacyOfTheLostPoolConfig?.TranslateText(translator);
                            TbLegacyOfTheLostRandConfig?.TranslateText(translator);
                            TbShovelForTreasureBaseConfig?.TranslateText(translator);
                            TbShovelForTreasureTreasureConfig?.TranslateText(translator);
                            TbTradeTypeConfig?.TranslateText(translator);
                            TbTradeSubTypeConfig?.TranslateText(translator);
                            TbTradeItemWhiteListConfig?.TranslateText(translator);
                            TbTradePetWhiteListConfig?.TranslateText(translator);
                            TbTradeStreetBaseConfig?.TranslateText(translator);
                            TbTradeStreetImageConfig?.TranslateText(translator);
                            TbTradeStreetNoStallsConfig?.TranslateText(translator);
                            // The same delegate instance goes to every table. Any state the
                            // translator keeps, such as a cache or a counter, builds up across all
                            // of these calls in list order.
                            TbCommonConfig?.TranslateText(translator);
                            TbLuckRocketsBaseConfig?.TranslateText(translator);
                            TbLuckRocketsPoolConfig?.TranslateText(translator);
                            TbAnimChangeColor?.TranslateText(translator);
                            TbAcousticConfig?.TranslateText(translator);
                            TbAnimSeConfig?.TranslateText(translator);
                            TbBattleProcBaseConfig?.TranslateText(translator);
                            TbBattleProcDropConfig?.TranslateText(translator);
                            TbEquipForceBaseConfig?.TranslateText(translator);
                            TbEquipForceLimitConfig?.TranslateText(translator);
                            TbEquipForceCostConfig?.TranslateText(translator);
                            TbEquipForceAttrRandConfig?.TranslateText(translator);
                            TbEquipForceAttrPoolConfig?.TranslateText(translator);
                            TbTeamMapWhiteConfig?.TranslateText(translator);
                            TbTeamMapBlackConfig?.TranslateText(translator);
                            TbTeamMapSafeConfig?.TranslateText(translator);
                            TbFamilyBattleBaseConfig?.TranslateText(translator);
                            TbFamilyBattleNewBaseConfig?.TranslateText(translator);
                            TbFamilyBattleLandsListConfig?.TranslateText(translator);
                            TbFamilyBattleTimerListConfig?.TranslateText(translator);
                            TbFamilyBattleTalkListConfig?.TranslateText(translator);
                            TbBlindBoxBaseConfig?.TranslateText(translator);
                            TbBlindBoxPoolConfig?.TranslateText(translator);
                            TbPetRideConfig?.TranslateText(translator);
                            TbPrayBaseConfig?.TranslateText(translator);
                            TbPrayLevelConfig?.TranslateText(translator);
                            TbPrayCostConfig?.TranslateText(translator);
                            TbPrayLevelupCostConfig?.TranslateText(translator);
                            TbPrayPointConfig?.TranslateText(translator);
                            TbPrayBonusConfig?.TranslateText(translator);
                            TbMonsterTowerBaseConfig?.TranslateText(translator);
                            TbMonsterTowerGoldRewardConfig?.TranslateText(translator);
                            TbMonsterTowerCrystalRewardConfig?.TranslateText(translator);
                            TbMonsterTowerMonsterConfig?.TranslateText(translator);
                            TbMonsterTowerAttrCycleConfig?.TranslateText(translator);
                            TbMonsterTowerPetAttrConfig?.TranslateText(translator);
                            TbMonsterTowerLayerConfig?.TranslateText(translator);
                            TbRaidFloorConfig?.TranslateText(translator);
                            TbFamilyCommunityLevelConfig?.TranslateText(translator);
                            TbFamilyBankLevelConfig?.TranslateText(translator);
                            TbFamilyTrainLevelConfig?.TranslateText(translator);
                            TbFamilyInstituteLevelConfig?.TranslateText(translator);
                            TbFamilyDonateExpAwardConfig?.TranslateText(translator);
                            TbFamilyExperienceConfig?.TranslateText(translator);
                            TbFamilyTechConfig?.TranslateText(translator);
                            TbFamilyTaskConfig?.TranslateText(translator);
                            TbFamilyActivityConfig?.TranslateText(translator);
                            TbFamilyBossConfig?.TranslateText(translator);
                            TbModelFlurryPkConfig?.TranslateText(translator);
                            TbHpPoolItemConfig?.TranslateText(translator);
                            TbFpPoolItemConfig?.TranslateText(translator);
                            TbOfflineTradeConfig?.TranslateText(translator);
                            TbChoosePetConfig?.TranslateText(translator);
                            TbAutoBattleNavigationConfig?.TranslateText(translator);
                            TbFlurryPkBaseConfig?.TranslateText(translator);
                            TbFlurryPkTalkMapConfig?.TranslateText(translator);
                            TbFlurryPkTimerListConfig?.TranslateText(translator);
                            TbFlurryPkRankListConfig?.TranslateText(translator);
                            TbBaseBetaTestBossBattle?.TranslateText(translator);
                            TbBossBetaTestBossBattle?.TranslateText(translator);
                            TbBattleBetaTestBossBattle?.TranslateText(translator);
                            TbJobsAncestryConfig?.TranslateText(translator);
                            TbGenBoxRateConfig?.TranslateText(translator);
                            TbCollectActivityCardAwardConfig?.TranslateText(translator);
                            TbCollectActivityCardOtherAwardConfig?.TranslateText(translator);
                            TbRebirthConfig?.TranslateText(translator);
                            TbBattleRebirthConfig?.TranslateText(translator);
                            TbRoleHeadImageConfig?.TranslateText(translator);
                            TbGeneralPointPathConfig?.TranslateText(translator);
                            TbItemMaterialConfig?.TranslateText(translator);
                            TbHundredLayerBattleBaseConfig?.TranslateText(translator);
                            TbHundredLayerBattleLayerConfig?.TranslateText(translator);
                            TbHundredLayerDayStrPrizeConfig?.TranslateText(translator);
                            TbHundredLayerWeekStrPrizeConfig?.TranslateText(translator);
                            TbSkinCollectConfig?.TranslateText(translator);
                            TbMapNameConfig?.TranslateText(translator);
                            TbCrystalHouseBaseConfig?.TranslateText(translator);
                            TbCrystalHousePoolConfig?.TranslateText(translator);
                            TbLoopyTrialBaseConfig?.TranslateText(translator);
                            TbPetExchangeConfig?.TranslateText(translator);
                            TbPetExchangeGearPartConfig?.TranslateText(translator);
                            TbPetExchangeGearNpcConfig?.TranslateText(translator);
                            TbPetMergeMabyConfig?.TranslateText(translator);
                            TbPetMergeGearPartConfig?.TranslateText(translator);
                            TbSoldierOfHonorConfig?.TranslateText(translator);
                            TbJewelryMergeListConfig?.TranslateText(translator);
                            TbJewelryItemHashConfig?.TranslateText(translator);
                            TbChristmas2025BaseConfig?.TranslateText(translator);
                            TbChristmas2025TimesConfig?.TranslateText(translator);
                            TbNewYearDropExchangeBaseConfig?.TranslateText(translator);
                            TbNewYearDropExchangeDropConfig?.TranslateText(translator);
                            TbNewYearDropExchangePoolConfig?.TranslateText(translator);
                            TbMonthCardAutoDestroyConfig?.TranslateText(translator);
                            TbBossSuppressTokenBaseConfig?.TranslateText(translator);
                            TbBossSuppressTokenMonsterConfig?.TranslateText(translator);
                            TbHeroTrialsBaseConfig?.TranslateText(translator);
                            TbHeroTrialsMonsterConfig?.TranslateText(translator);
                            TbZLAdventrueBaseConfig?.TranslateText(translator);
                            TbZLAdventrueLevelConfig?.TranslateText(translator);
                            TbZLAdventruePrizeConfig?.TranslateText(translator);
                            TbZLAdventrueTaskConfig?.TranslateText(translator);
                            TbEquipScoreWeightConfig?.TranslateText(translator);
                            TbEquipScoreLevelConfig?.TranslateText(translator);
                            TbGemNameFindIdConfig?.TranslateText(translator);
                            TbPetRecycleExchangeBaseConfig?.TranslateText(translator);
                            TbPetRecycleExchangeRecyConfig?.TranslateText(translator);
                            TbBadgeNormalShopConfig?.TranslateText(translator);
                            TbBadgebadgeAdvancedShopConfig?.TranslateText(translator);
                            TbEarthMouseLotteryConfig?.TranslateText(translator);
                            TbWorldBossBaseConfig?.TranslateText(translator);
                            TbSkyDropRedPackListConfig?.TranslateText(translator);
                            TbSkyDropRedPackPoolConfig?.TranslateText(translator);
                            TbBaseRuneConfig?.TranslateText(translator);
                            TbBlockDropItemConfig?.TranslateText(translator);
                            TbCSLandBoosFighterConfig?.TranslateText(translator);
                            TbCSLandBoosNpcConfig?.TranslateText(translator);
                            TbDismantleEquipmentConfig?.TranslateText(translator);
                            TbEquipGroupTierUpConfig?.TranslateText(translator);
                            TbEquipPowerUpTypenameConfig?.TranslateText(translator);
                            TbEquipSuitBlackConfig?.TranslateText(translator);
                            TbEquipSuitConfig?.TranslateText(translator);
                            TbPetCollectBookBondConfig?.TranslateText(translator);
                            TbPetCollectBookListConfig?.TranslateText(translator);
                            TbPetRideActivitConfig?.TranslateText(translator);
                            TbPetRideUpgradeConfig?.TranslateText(translator);
                            TbPetUpStarBaseConfig?.TranslateText(translator);
                            TbPetUpStarCountConfig?.TranslateText(translator);
                            TbPetUpStarMabyConfig?.TranslateText(translator);
                            TbRoleHaloLevelConfig?.TranslateText(translator);
                            TbRuneConfig?.TranslateText(translator);
                            TbRunePowerConfig?.TranslateText(translator);
                            TbRuneTypeGroup?.TranslateText(translator);
                            TbSkyDropGiftBaseConfig?.TranslateText(translator);
                            // If no call threw, each listed table that was loaded has now been
                            // handed the translator. Calling TranslateText a second time hands the
                            // already processed tables to the translator again, and what that does
                            // to their text is up to each table.
                            TbUniversalWarpTypenameConfig?.TranslateText(translator);
        }
        /// <summary>
        /// Returns the Skill study table, building it on the first call that finds data. The loader
        /// key "skill_tbstudyskillconfig" is the namespace cfg.Skill lowercased to "skill", then an
        /// underscore, then TbStudySkillConfig lowercased to "tbstudyskillconfig".
        /// </summary>
        public cfg.Skill.TbStudySkillConfig GetTbStudySkillConfig()
        {
            // A non-null field means an earlier call already built the table. That same instance
            // is returned and the loader is not asked again, and any changes TranslateText made to
            // it are kept.
            if (TbStudySkillConfig != null)
            {
                return TbStudySkillConfig;
            }

            var bytes = loadConfigByte("skill_tbstudyskillconfig");
            // Without data the method returns null and leaves the field unset, so the next call
            // asks the loader again instead of remembering the failure. Callers have to handle a
            // null result.
            if (bytes == null)
            {
                return null;
            }

            // Storing the table before returning it is what lets a later TranslateText call find
            // it. If the constructor throws, the assignment never happens and the field stays null
            // for the next attempt.
            TbStudySkillConfig = new cfg.Skill.TbStudySkillConfig(bytes);
            return TbStudySkillConfig;
        }
        /// <summary>
        /// Lazily provides TbSkillConfig from key "skill_tbskillconfig". A null load is not
        /// remembered, so when the loader has no data under this key, every call goes back to the
        /// loader.
        /// </summary>
        public cfg.Skill.TbSkillConfig GetTbSkillConfig()
        {
            if (TbSkillConfig != null)
            {
                return TbSkillConfig;
            }

            var bytes = loadConfigByte("skill_tbskillconfig");
            if (bytes == null)
            {
                return null;
            }

            // The table is built from the loaded data only here. Once the field holds it, later
            // calls take the early return at the top and skip both loading and construction.
            TbSkillConfig = new cfg.Skill.TbSkillConfig(bytes);
            return TbSkillConfig;
        }
        /// <summary>
        /// Lazily provides TbTechConfig from key "skill_tbtechconfig". It shares the "skill_"
        /// prefix with the two getters above because all three types sit in cfg.Skill.
        /// </summary>
        public cfg.Skill.TbTechConfig GetTbTechConfig()
        {
            if (TbTechConfig != null)
            {
                return TbTechConfig;
            }

            // The key is a literal, so renaming the type or moving it to another namespace leaves
            // this line asking for the old key. Keeping the lowercased namespace, underscore,
            // type-name pattern means editing the string by hand.
            var bytes = loadConfigByte("skill_tbtechconfig");
            if (bytes == null)
            {
                return null;
            }

            TbTechConfig = new cfg.Skill.TbTechConfig(bytes);
            return TbTechConfig;
        }
        /// <summary>
        /// Lazily provides TbAccessoryConfig. The prefix follows the namespace as written,
        /// cfg.Acessory, which gives "acessory_tbaccessoryconfig". The prefix and the type part are
        /// each copied from their own name, so their spellings differ.
        /// </summary>
        public cfg.Acessory.TbAccessoryConfig GetTbAccessoryConfig()
        {
            if (TbAccessoryConfig != null)
            {
                return TbAccessoryConfig;
            }

            var bytes = loadConfigByte("acessory_tbaccessoryconfig");
            if (bytes == null)
            {
                return null;
            }

            TbAccessoryConfig = new cfg.Acessory.TbAccessoryConfig(bytes);
            return TbAccessoryConfig;
        }
        /// <summary>
        /// Returns the chat box table, loaded under "chat_tbchatboxconfig", which comes from
        /// cfg.Chat and TbChatBoxConfig, both lowercased. It keeps returning null for as long as
        /// the loader has no data for that key.
        /// </summary>
        public cfg.Chat.TbChatBoxConfig GetTbChatBoxConfig()
        {
            if (TbChatBoxConfig != null)
            {
                return TbChatBoxConfig;
            }

            var bytes = loadConfigByte("chat_tbchatboxconfig");
            if (bytes == null)
            {
                return null;
            }

            // This getter writes the field only here, and this point is reached only when the
            // field was null on entry. An existing table instance is therefore never replaced by a
            // newly built one.
            TbChatBoxConfig = new cfg.Chat.TbChatBoxConfig(bytes);
            return TbChatBoxConfig;
        }
        /// <summary>
        /// Lazily provides the collection table from key "collection_tbcollectionconfig". The word
        /// "collection" appears twice because it is both the namespace segment and part of the type
        /// name.
        /// </summary>
        public cfg.Collection.TbCollectionConfig GetTbCollectionConfig()
        {
            if (TbCollectionConfig != null)
            {
                return TbCollectionConfig;
            }

            var bytes = loadConfigByte("collection_tbcollectionconfig");
            // Only null counts as missing. A non-null result, even an empty one, still goes on to
            // the constructor, and whatever table that produces is cached.
            if (bytes == null)
            {
                return null;
            }

            TbCollectionConfig = new cfg.Collection.TbCollectionConfig(bytes);
            return TbCollectionConfig;
        }
        /// <summary>
        /// First of four cfg.Gm getters, all keyed with the "gm_" prefix. Here the key is
        /// "gm_tbgmcommandconfig", in which "gm" appears again inside the lowercased type name.
        /// </summary>
        public cfg.Gm.TbGmCommandConfig GetTbGmCommandConfig()
        {
            if (TbGmCommandConfig != null)
            {
                return TbGmCommandConfig;
            }

            var bytes = loadConfigByte("gm_tbgmcommandconfig");
            if (bytes == null)
            {
                return null;
            }

            // Building the table here does not pass it through any translator. Its text stays as
            // loaded unless TranslateText is called after this point.
            TbGmCommandConfig = new cfg.Gm.TbGmCommandConfig(bytes);
            return TbGmCommandConfig;
        }
        /// <summary>
        /// Lazily provides TbGmMainConfig from key "gm_tbgmmainconfig". The field itself is
        /// returned, not a copy, so a change one caller makes to the table is seen by every later
        /// caller and by TranslateText.
        /// </summary>
        public cfg.Gm.TbGmMainConfig GetTbGmMainConfig()
        {
            if (TbGmMainConfig != null)
            {
                return TbGmMainConfig;
            }

            // Loading this key touches only this table. The other Gm tables stay null until their
            // own getters are called, and TranslateText skips them until then.
            var bytes = loadConfigByte("gm_tbgmmainconfig");
            if (bytes == null)
            {
                return null;
            }

            TbGmMainConfig = new cfg.Gm.TbGmMainConfig(bytes);
            return TbGmMainConfig;
        }
        /// <summary>
        /// Lazily provides TbGmPetEffectConfig from key "gm_tbgmpeteffectconfig". That is "gm" from
        /// cfg.Gm, then "tbgmpeteffectconfig" from the type name with every capital lowered.
        /// </summary>
        public cfg.Gm.TbGmPetEffectConfig GetTbGmPetEffectConfig()
        {
            if (TbGmPetEffectConfig != null)
            {
                return TbGmPetEffectConfig;
            }

            var bytes = loadConfigByte("gm_tbgmpeteffectconfig");
            if (bytes == null)
            {
                // A null return here, rather than an exception, is how a caller learns that this
                // key had no data. Exceptions from the loader itself or from the constructor still
                // reach the caller.
                return null;
            }

            TbGmPetEffectConfig = new cfg.Gm.TbGmPetEffectConfig(bytes);
            return TbGmPetEffectConfig;
        }
        /// <summary>
        /// Lazily provides TbGmHeaddressConfig from key "gm_tbgmheaddressconfig", the last of the
        /// four "gm_" keys.
        /// </summary>
        public cfg.Gm.TbGmHeaddressConfig GetTbGmHeaddressConfig()
        {
            if (TbGmHeaddressConfig != null)
            {
                return TbGmHeaddressConfig;
            }

            var bytes = loadConfigByte("gm_tbgmheaddressconfig");
            if (bytes == null)
            {
                return null;
            }

            // After this assignment the manager holds the table until the field is cleared, so the
            // data is parsed once rather than on every request.
            TbGmHeaddressConfig = new cfg.Gm.TbGmHeaddressConfig(bytes);
            return TbGmHeaddressConfig;
        }
        /// <summary>
        /// Lazily provides TbWarpConfig from key "map_tbwarpconfig". It is the first of five
        /// getters whose types sit in cfg.Map and so share the "map_" prefix.
        /// </summary>
        public cfg.Map.TbWarpConfig GetTbWarpConfig()
        {
            // Code that reads the field directly instead of calling this getter sees null until a
            // call here has loaded the table. TranslateText reads the field in exactly that way.
            if (TbWarpConfig != null)
            {
                return TbWarpConfig;
            }

            var bytes = loadConfigByte("map_tbwarpconfig");
            if (bytes == null)
            {
                return null;
            }

            TbWarpConfig = new cfg.Map.TbWarpConfig(bytes);
            return TbWarpConfig;
        }
        /// <summary>
        /// Lazily provides TbWorldMapConfig from key "map_tbworldmapconfig". Traced over three
        /// calls, where the first load finds nothing and the second finds data: call one sees a
        /// null field, gets null from the loader and returns null. Call two sees a null field
        /// again, then loads, builds and stores the table. Call three returns that stored table
        /// without loading.
        /// </summary>
        public cfg.Map.TbWorldMapConfig GetTbWorldMapConfig()
        {
            if (TbWorldMapConfig != null)
            {
                return TbWorldMapConfig;
            }

            // Keys are plain strings, so this one and "map_tbworldmapinfoconfig" in the next
            // getter differ only by "info". An edit that drops or adds a word silently asks the
            // loader for a different key.
            var bytes = loadConfigByte("map_tbworldmapconfig");
            if (bytes == null)
            {
                return null;
            }

            TbWorldMapConfig = new cfg.Map.TbWorldMapConfig(bytes);
            return TbWorldMapConfig;
        }
        /// <summary>
        /// Lazily provides TbWorldMapInfoConfig from key "map_tbworldmapinfoconfig", built by the
        /// same rule as its neighbour.
        /// </summary>
        public cfg.Map.TbWorldMapInfoConfig GetTbWorldMapInfoConfig()
        {
            if (TbWorldMapInfoConfig != null)
            {
                return TbWorldMapInfoConfig;
            }

            var bytes = loadConfigByte("map_tbworldmapinfoconfig");
            if (bytes == null)
            {
                return null;
            }

            TbWorldMapInfoConfig = new cfg.Map.TbWorldMapInfoConfig(bytes);
            return TbWorldMapInfoConfig;
        }
        /// <summary>
        /// Lazily provides TbMapInfoConfig from key "map_tbmapinfoconfig". The "map" inside the
        /// type name repeats the prefix, as "gm" did for the Gm tables.
        /// </summary>
        public cfg.Map.TbMapInfoConfig GetTbMapInfoConfig()
        {
            if (TbMapInfoConfig != null)
            {
                return TbMapInfoConfig;
            }

            // The method keeps only the constructed table in the field, not the loaded data, which
            // lives in a local that ends with the call.
            var bytes = loadConfigByte("map_tbmapinfoconfig");
            if (bytes == null)
            {
                return null;
            }

            TbMapInfoConfig = new cfg.Map.TbMapInfoConfig(bytes);
            return TbMapInfoConfig;
        }
        /// <summary>
        /// Lazily provides TbMapDayNightConfig from key "map_tbmapdaynightconfig", which ends the
        /// run of "map_" keys.
        /// </summary>
        public cfg.Map.TbMapDayNightConfig GetTbMapDayNightConfig()
        {
            if (TbMapDayNightConfig != null)
            {
                return TbMapDayNightConfig;
            }

            var bytes = loadConfigByte("map_tbmapdaynightconfig");
            if (bytes == null)
            {
                return null;
            }

            // If TranslateText ran before the first call to this getter, the table built here
            // missed that pass because its field was still null then. TranslateText must run again
            // to include it.
            TbMapDayNightConfig = new cfg.Map.TbMapDayNightConfig(bytes);
            return TbMapDayNightConfig;
        }
        /// <summary>
        /// Lazily provides TbNpcMirrorConfig from key "npc_tbnpcmirrorconfig". The namespace
        /// cfg.Npc gives "npc", and the type gives "tbnpcmirrorconfig".
        /// </summary>
        public cfg.Npc.TbNpcMirrorConfig GetTbNpcMirrorConfig()
        {
            if (TbNpcMirrorConfig != null)
            {
                return TbNpcMirrorConfig;
            }

            // Nothing here catches errors. An exception thrown by loadConfigByte reaches the
            // caller directly, and the field is left as it was.
            var bytes = loadConfigByte("npc_tbnpcmirrorconfig");
            if (bytes == null)
            {
                return null;
            }

            TbNpcMirrorConfig = new cfg.Npc.TbNpcMirrorConfig(bytes);
            return TbNpcMirrorConfig;
        }
        /// <summary>
        /// Lazily provides TbPefectPetMatConfig from key "pet_tbpefectpetmatconfig". The key copies
        /// the type name's spelling, so the two must change together if either is edited.
        /// </summary>
        public cfg.Pet.TbPefectPetMatConfig GetTbPefectPetMatConfig()
        {
            if (TbPefectPetMatConfig != null)
            {
                return TbPefectPetMatConfig;
            }

            var bytes = loadConfigByte("pet_tbpefectpetmatconfig");
            if (bytes == null)
            {
                return null;
            }

            TbPefectPetMatConfig = new cfg.Pet.TbPefectPetMatConfig(bytes);
            return TbPefectPetMatConfig;
        }
        /// <summary>
        /// Lazily provides TbPefectPetSkinConfig from key "pet_tbpefectpetskinconfig", the second
        /// of three adjacent "pet_" getters.
        /// </summary>
        public cfg.Pet.TbPefectPetSkinConfig GetTbPefectPetSkinConfig()
        {
            if (TbPefectPetSkinConfig != null)
            {
                return TbPefectPetSkinConfig;
            }

            var bytes = loadConfigByte("pet_tbpefectpetskinconfig");
            if (bytes == null)
            {
                return null;
            }

            TbPefectPetSkinConfig = new cfg.Pet.TbPefectPetSkinConfig(bytes);
            return TbPefectPetSkinConfig;
        }
        /// <summary>
        /// Lazily provides TbPetMatConfig from key "pet_tbpetmatconfig". Its key and that of
        /// TbPefectPetMatConfig differ only by "pefect", and each still caches into its own field.
        /// </summary>
        public cfg.Pet.TbPetMatConfig GetTbPetMatConfig()
        {
            if (TbPetMatConfig != null)
            {
                return TbPetMatConfig;
            }

            var bytes = loadConfigByte("pet_tbpetmatconfig");
            if (bytes == null)
            {
                return null;
            }

            TbPetMatConfig = new cfg.Pet.TbPetMatConfig(bytes);
            return TbPetMatConfig;
        }
        /// <summary>
        /// Lazily provides TbSeConfig from key "actor_tbseconfig". The prefix comes from cfg.Actor,
        /// not from anything in the type name.
        /// </summary>
        public cfg.Actor.TbSeConfig GetTbSeConfig()
        {
            if (TbSeConfig != null)
            {
                return TbSeConfig;
            }

            var bytes = loadConfigByte("actor_tbseconfig");
            if (bytes == null)
            {
                return null;
            }

            TbSeConfig = new cfg.Actor.TbSeConfig(bytes);
            return TbSeConfig;
        }
        /// <summary>
        /// Lazily provides TbBgmConfig from key "actor_tbbgmconfig", the second cfg.Actor table.
        /// </summary>
        public cfg.Actor.TbBgmConfig GetTbBgmConfig()
        {
            if (TbBgmConfig != null)
            {
                return TbBgmConfig;
            }

            var bytes = loadConfigByte("actor_tbbgmconfig");
            if (bytes == null)
            {
                return null;
            }

            // Both Actor getters keep the order check, load, store, return. Returning before
            // storing would leave the field null, so every call would load again and TranslateText
            // would never see the table.
            TbBgmConfig = new cfg.Actor.TbBgmConfig(bytes);
            return TbBgmConfig;
        }
        /// <summary>
        /// Lazily provides TbMissionCheckConfig from key "task_tbmissioncheckconfig". The prefix is
        /// "task", from cfg.Task, even though each type in this group is named Mission.
        /// </summary>
        public cfg.Task.TbMissionCheckConfig GetTbMissionCheckConfig()
        {
            if (TbMissionCheckConfig != null)
            {
                return TbMissionCheckConfig;
            }

            var bytes = loadConfigByte("task_tbmissioncheckconfig");
            if (bytes == null)
            {
                return null;
            }

            TbMissionCheckConfig = new cfg.Task.TbMissionCheckConfig(bytes);
            return TbMissionCheckConfig;
        }
        /// <summary>
        /// Lazily provides TbMissionInfoConfig from key "task_tbmissioninfoconfig".
        /// </summary>
        public cfg.Task.TbMissionInfoConfig GetTbMissionInfoConfig()
        {
            if (TbMissionInfoConfig != null)
            {
                return TbMissionInfoConfig;
            }

            // A null here leaves TbMissionInfoConfig null, so TranslateText skips it too. A
            // missing table is silently absent from translation and is not reported by either
            // method.
            var bytes = loadConfigByte("task_tbmissioninfoconfig");
            if (bytes == null)
            {
                return null;
            }

            TbMissionInfoConfig = new cfg.Task.TbMissionInfoConfig(bytes);
            return TbMissionInfoConfig;
        }
        /// <summary>
        /// Lazily provides TbMissionMainConfig from key "task_tbmissionmainconfig". Loading it does
        /// not load the other Mission tables, because each of their getters reads its own key.
        /// </summary>
        public cfg.Task.TbMissionMainConfig GetTbMissionMainConfig()
        {
            if (TbMissionMainConfig != null)
            {
                return TbMissionMainConfig;
            }

            var bytes = loadConfigByte("task_tbmissionmainconfig");
            if (bytes == null)
            {
                return null;
            }

            TbMissionMainConfig = new cfg.Task.TbMissionMainConfig(bytes);
            return TbMissionMainConfig;
        }
        /// <summary>
        /// Lazily provides TbMissionStepInfoConfig from key "task_tbmissionstepinfoconfig", the
        /// longest of the four Task keys.
        /// </summary>
        public cfg.Task.TbMissionStepInfoConfig GetTbMissionStepInfoConfig()
        {
            if (TbMissionStepInfoConfig != null)
            {
                return TbMissionStepInfoConfig;
            }

            var bytes = loadConfigByte("task_tbmissionstepinfoconfig");
            if (bytes == null)
            {
                return null;
            }

            // This point is reached only when data existed, because the null path above returns
            // early. Callers that use a member of the result still need a null check for that
            // other path.
            TbMissionStepInfoConfig = new cfg.Task.TbMissionStepInfoConfig(bytes);
            return TbMissionStepInfoConfig;
        }
        /// <summary>
        /// Lazily provides TbRaceRelationshipConfig from key "pet_tbracerelationshipconfig". It
        /// sits after the Task getters but takes "pet_", because the prefix follows the namespace
        /// cfg.Pet and not the getter's position.
        /// </summary>
        public cfg.Pet.TbRaceRelationshipConfig GetTbRaceRelationshipConfig()
        {
            if (TbRaceRelationshipConfig != null)
            {
                return TbRaceRelationshipConfig;
            }

            var bytes = loadConfigByte("pet_tbracerelationshipconfig");
            if (bytes == null)
            {
                return null;
            }

            TbRaceRelationshipConfig = new cfg.Pet.TbRaceRelationshipConfig(bytes);
            return TbRaceRelationshipConfig;
        }
        /// <summary>
        /// Lazily provides TbNamePreConfig from key "player_tbnamepreconfig", with the prefix taken
        /// from cfg.Player.
        /// </summary>
        public cfg.Player.TbNamePreConfig GetTbNamePreConfig()
        {
            if (TbNamePreConfig != null)
            {
                return TbNamePreConfig;
            }

            var bytes = loadConfigByte("player_tbnamepreconfig");
            if (bytes == null)
            {
                return null;
            }

            // Once stored, this table is one that TranslateText reaches, since TbNamePreConfig is
            // on its list. A later call to that method will hand it the translator.
            TbNamePreConfig = new cfg.Player.TbNamePreConfig(bytes);
            return TbNamePreConfig;
        }
    }
}
