/** This is an automatically generated class by Right. Please do not modify it. **/


using System.Collections.Generic;
using UnityEngine;
using Moli;
using Moli.Core;
using LZ4;
using Assets.Script.Util;
using Right;
using App_Right;

namespace cfg
{   
	public partial class ConfigManager : Manager<ConfigManager>
    {
        #region Fields

	/// <summary>
	/// Every table field is protected and has no initializer, so each one is null until it is
	/// assigned. Code that reads a table before it has been set gets a NullReferenceException and
	/// not an empty table.
	/// </summary>
	protected Skill.TbStudySkillConfig TbStudySkillConfig;

	/// <summary>
	/// The type is written as Skill.TbSkillConfig because, inside this class, the bare name
	/// TbSkillConfig now means this field. Any part of the class that needs the type itself must
	/// keep the namespace qualifier, and every field below follows the same pattern.
	/// </summary>
	protected Skill.TbSkillConfig TbSkillConfig;

	/// <summary>
	/// The qualifier Skill resolves to the nested cfg.Skill namespace. Members of the enclosing cfg
	/// namespace are searched before the using directives at the top of the file, so a same-named
	/// type in an imported namespace does not take its place.
	/// </summary>
	protected Skill.TbTechConfig TbTechConfig;

	/// <summary>
	/// The namespace is spelled Acessory while the type inside it is spelled Accessory. Keep both
	/// spellings exactly as they are, because fixing only one of them breaks the type reference.
	/// </summary>
	protected Acessory.TbAccessoryConfig TbAccessoryConfig;

	/// <summary>
	/// Chat is used by this one field only. Namespace qualifiers vary from table to table, so a new
	/// field must copy the namespace its type is really declared in, not the one used by its
	/// neighbours.
	/// </summary>
	protected Chat.TbChatBoxConfig TbChatBoxConfig;

	/// <summary>
	/// Tables whose names mention collecting are spread over several namespaces: this one is in
	/// Collection, TbSkinCollectConfig is in Other, and the pet collect book tables are in Pet. The
	/// namespace cannot be read off the name.
	/// </summary>
	protected Collection.TbCollectionConfig TbCollectionConfig;

	/// <summary>
	/// Declaration order among these fields has no effect at run time. No table field has an
	/// initializer, so moving one changes nothing. The only initializer in the class is on
	/// dicHeaddressConfig at the end, and it runs when the instance is constructed.
	/// </summary>
	protected Gm.TbGmCommandConfig TbGmCommandConfig;

	protected Gm.TbGmMainConfig TbGmMainConfig;

	protected Gm.TbGmPetEffectConfig TbGmPetEffectConfig;

	/// <summary>
	/// This Gm table is distinct from TbHeaddressFrameConfig in Other. The cache at the end of the
	/// class holds cfg.Other.HeaddressFrameConfig values, which share the Other namespace with
	/// TbHeaddressFrameConfig, not with this table.
	/// </summary>
	protected Gm.TbGmHeaddressConfig TbGmHeaddressConfig;

	protected Map.TbWarpConfig TbWarpConfig;

	protected Map.TbWorldMapConfig TbWorldMapConfig;

	protected Map.TbWorldMapInfoConfig TbWorldMapInfoConfig;

	/// <summary>
	/// Map info, world map info and map name are three separate fields with three separate types.
	/// Each has to be assigned on its own, and none stands in for another.
	/// </summary>
	protected Map.TbMapInfoConfig TbMapInfoConfig;

	protected Map.TbMapDayNightConfig TbMapDayNightConfig;

	protected Npc.TbNpcMirrorConfig TbNpcMirrorConfig;

	/// <summary>
	/// Pefect is the spelling of the table type. Keep the field name matching the type, so a search
	/// for the type name also finds the field.
	/// </summary>
	protected Pet.TbPefectPetMatConfig TbPefectPetMatConfig;

	/// <summary>
	/// The Pefect spelling carries over to this skin table. The plain TbPetSkinConfig further down
	/// is a different field of a different type.
	/// </summary>
	protected Pet.TbPefectPetSkinConfig TbPefectPetSkinConfig;

	/// <summary>
	/// TbPetMatConfig has no Pefect prefix, and it and TbPefectPetMatConfig are two independent
	/// fields. Assigning one leaves the other unset.
	/// </summary>
	protected Pet.TbPetMatConfig TbPetMatConfig;

	protected Actor.TbSeConfig TbSeConfig;

	protected Actor.TbBgmConfig TbBgmConfig;

	protected Task.TbMissionCheckConfig TbMissionCheckConfig;

	protected Task.TbMissionInfoConfig TbMissionInfoConfig;

	protected Task.TbMissionMainConfig TbMissionMainConfig;

	protected Task.TbMissionStepInfoConfig TbMissionStepInfoConfig;

	/// <summary>
	/// TbRaceRelationshipConfig sits among the Task fields, but its type is in Pet. A field's
	/// position in this list says nothing about its namespace.
	/// </summary>
	protected Pet.TbRaceRelationshipConfig TbRaceRelationshipConfig;

	/// <summary>
	/// The three name tables, pre, mid and end, are three fields. Each must be set separately
	/// before it is read.
	/// </summary>
	protected Player.TbNamePreConfig TbNamePreConfig;

	protected Player.TbNameMidConfig TbNameMidConfig;

	protected Player.TbNameEndConfig TbNameEndConfig;

	/// <summary>
	/// HpMpPool is a different namespace from the HpFp namespace used by the pool item tables
	/// further down. Keep each qualifier exactly as written.
	/// </summary>
	protected HpMpPool.TbHpMpPoolNoticeConfig TbHpMpPoolNoticeConfig;

	protected Item.TbItemConfig TbItemConfig;

	protected Item.TbItemTypeConfig TbItemTypeConfig;

	protected Item.TbItemWearConfig TbItemWearConfig;

	protected Item.TbItemResourceConfig TbItemResourceConfig;

	protected Currency.TbCurrencyTypeConfig TbCurrencyTypeConfig;

	/// <summary>
	/// Helo is spelled the way the type spells it, and the field name keeps that spelling.
	/// </summary>
	protected Pet.TbPetMutationHeloConfig TbPetMutationHeloConfig;

	protected Pet.TbPetRandAttrRateConfig TbPetRandAttrRateConfig;

	protected Pet.TbPetMaxCrestEffectConfig TbPetMaxCrestEffectConfig;

	protected Other.TbFrameColorConfig TbFrameColorConfig;

	protected Other.TbAnimatorMirrorConfig TbAnimatorMirrorConfig;

	protected Other.TbChannelConfig TbChannelConfig;

	/// <summary>
	/// TbHaloConfig, TbRoleHaloConfig and TbRoleHaloLevelConfig are all in Other but are three
	/// distinct fields of three distinct types.
	/// </summary>
	protected Other.TbHaloConfig TbHaloConfig;

	protected Other.TbArtEffectConfig TbArtEffectConfig;

	protected Other.TbAnimWithArtEffectConfig TbAnimWithArtEffectConfig;

	protected Other.TbRoleEffectConfig TbRoleEffectConfig;

	protected Other.TbRoadLampConfig TbRoadLampConfig;

	/// <summary>
	/// Offect is the spelling of the table type. Renaming only the field would split the two names
	/// apart.
	/// </summary>
	protected Other.TbAnimationOffectConfig TbAnimationOffectConfig;

	protected Title.TbTitleBackgroundWidthConfig TbTitleBackgroundWidthConfig;

	/// <summary>
	/// The map background music table is in Actor, next to TbBgmConfig and TbSeConfig, and not in
	/// Map. The qualifier follows the type's namespace, not the table's subject.
	/// </summary>
	protected Actor.TbMapBgmConfig TbMapBgmConfig;

	protected Other.TbBeStrongerMainConfig TbBeStrongerMainConfig;

	protected Other.TbBeStrongerSubConfig TbBeStrongerSubConfig;

	/// <summary>
	/// Message also holds TbMsgConfig further down. The two are separate fields of separate types.
	/// </summary>
	protected Message.TbWindowsTipsConfig TbWindowsTipsConfig;

	/// <summary>
	/// TbBeStrongerConfig is separate from the Main and Sub tables declared just above it, even
	/// though a message table sits between them in the list.
	/// </summary>
	protected Other.TbBeStrongerConfig TbBeStrongerConfig;

	protected Other.TbStrategyMainConfig TbStrategyMainConfig;

	protected Other.TbStrategySubConfig TbStrategySubConfig;

	/// <summary>
	/// Each field has the same name as its table type. Code that looks a table up by its type name
	/// relies on this, so keep the names paired when a table is added or renamed.
	/// </summary>
	protected Battle.TbBattleInitPosConfig TbBattleInitPosConfig;

	protected Battle.TbBattlePetPosOffsetConfig TbBattlePetPosOffsetConfig;

	protected Item.TbItemEffectConfig TbItemEffectConfig;

	/// <summary>
	/// The pet equipment base and level-up tables are declared in Item, not Pet. Code reaching the
	/// type must write Item, not Pet.
	/// </summary>
	protected Item.TbPetEquipBaseConfig TbPetEquipBaseConfig;

	protected Item.TbPetEquipLevelUpConfig TbPetEquipLevelUpConfig;

	protected Trust.TbTrustBaseConfig TbTrustBaseConfig;

	protected Trust.TbTrustRandItemConfig TbTrustRandItemConfig;

	protected Trust.TbTrustRandPetConfig TbTrustRandPetConfig;

	protected Trust.TbTrustTaskNpcConfig TbTrustTaskNpcConfig;

	/// <summary>
	/// Glob is used as the type spells it, and the field name matches it.
	/// </summary>
	protected Other.TbGlobConfig TbGlobConfig;

	protected Other.TbAreaBaseConfig TbAreaBaseConfig;

	protected Other.TbHeaddressFrameConfig TbHeaddressFrameConfig;

	protected Other.TbModelChangeFrameConfig TbModelChangeFrameConfig;

	protected Other.TbRidePetSkinConfig TbRidePetSkinConfig;

	protected Other.TbRoleHaloConfig TbRoleHaloConfig;

	protected Other.TbRoleBankBaseConfig TbRoleBankBaseConfig;

	protected Other.TbRoleBankNpcListConfig TbRoleBankNpcListConfig;

	protected Other.TbAccountBankBaseConfig TbAccountBankBaseConfig;

	/// <summary>
	/// TbPetBookConfig is a different table from TbPetCollectBookListConfig and
	/// TbPetCollectBookBondConfig further down. All three are independent fields.
	/// </summary>
	protected Pet.TbPetBookConfig TbPetBookConfig;

	protected Battle.TbBattleWatchConfig TbBattleWatchConfig;

	/// <summary>
	/// Activity and Active are two separate namespaces, and both are in use here. TbActivityConfig
	/// lives in Activity, while the daily activity tables live in Active. The qualifier has to
	/// match exactly.
	/// </summary>
	protected Activity.TbActivityConfig TbActivityConfig;

	protected Other.TbRecipeInfoDescConfig TbRecipeInfoDescConfig;

	protected Other.TbRecipeBestItemConfig TbRecipeBestItemConfig;

	/// <summary>
	/// The enemy, enemy group and enemy AI tables are declared in Pet, so their qualifier is Pet
	/// even though the names mention enemies.
	/// </summary>
	protected Pet.TbCommEnemyConfig TbCommEnemyConfig;

	protected Pet.TbEnemyTalkConfig TbEnemyTalkConfig;

	protected Pet.TbCommEnemyBaseConfig TbCommEnemyBaseConfig;

	protected Pet.TbEnemyGroupConfig TbEnemyGroupConfig;

	protected Pet.TbEnemyAIConfig TbEnemyAIConfig;

	protected Pet.TbPetTypesNameConfig TbPetTypesNameConfig;

	/// <summary>
	/// TbCommTechConfig and TbCommSkillConfig are distinct from TbTechConfig and TbSkillConfig near
	/// the top of the class, so each pair needs its own assignment.
	/// </summary>
	protected Skill.TbCommTechConfig TbCommTechConfig;

	protected Skill.TbCommSkillConfig TbCommSkillConfig;

	protected Skill.TbSkillExpConfig TbSkillExpConfig;

	protected Skill.TbSkillLvConfig TbSkillLvConfig;

	protected Skill.TbTechAreaConfig TbTechAreaConfig;

	protected Skill.TbJobsConfig TbJobsConfig;

	protected Message.TbMsgConfig TbMsgConfig;

	protected Npc.TbNpcConfig TbNpcConfig;

	protected Npc.TbBossNpcConfig TbBossNpcConfig;

	protected Npc.TbLuaNpcConfig TbLuaNpcConfig;

	/// <summary>
	/// The ship and harbor tables are in Npc, not Map, even where their names mention maps.
	/// </summary>
	protected Npc.TbShipHarborBaseConfig TbShipHarborBaseConfig;

	protected Npc.TbHarborMapConfig TbHarborMapConfig;

	protected Npc.TbShipMapConfig TbShipMapConfig;

	protected Map.TbEncountConfig TbEncountConfig;

	protected Map.TbDungeonEncountConfig TbDungeonEncountConfig;

	protected Map.TbMapEffectConfig TbMapEffectConfig;

	protected Map.TbDungeonConfig TbDungeonConfig;

	protected Map.TbNewMapSetConfig TbNewMapSetConfig;

	protected Title.TbTitleMapConfig TbTitleMapConfig;

	protected Title.TbTitleGetsConfig TbTitleGetsConfig;

	protected Player.TbExpConfig TbExpConfig;

	protected Other.TbRechargeBaseConfig TbRechargeBaseConfig;

	protected Other.TbRechargeConfig TbRechargeConfig;

	protected Other.TbRechargeShopConfig TbRechargeShopConfig;

	protected Other.TbRechargeShowConfig TbRechargeShowConfig;

	/// <summary>
	/// Petsky is written as the type has it, and the field name matches it.
	/// </summary>
	protected Pet.TbPetskySonCountConfig TbPetskySonCountConfig;

	protected Pet.TbPetResetPriceConfig TbPetResetPriceConfig;

	protected Pet.TbPetResetBaseConfig TbPetResetBaseConfig;

	protected Pet.TbPetResetRateConfig TbPetResetRateConfig;

	protected Pet.TbPetDamageConfig TbPetDamageConfig;

	/// <summary>
	/// Bouns is the spelling of the table type. The field name must keep the same spelling.
	/// </summary>
	protected Pet.TbPetAttributeBounsConfig TbPetAttributeBounsConfig;

	protected Pet.TbPetAdvAttrBaseConfig TbPetAdvAttrBaseConfig;

	protected Pet.TbPetAdvAttrAListConfig TbPetAdvAttrAListConfig;

	protected Pet.TbPetAdvAttrAPoolConfig TbPetAdvAttrAPoolConfig;

	protected Pet.TbPetPotentialBaseConfig TbPetPotentialBaseConfig;

	protected Pet.TbPetPotentialAttrConfig TbPetPotentialAttrConfig;

	protected Active.TbVipCardConfig TbVipCardConfig;

	protected Active.TbAdvVipCardConfig TbAdvVipCardConfig;

	protected Active.TbNew7DayScoreAwardConfig TbNew7DayScoreAwardConfig;

	protected Active.TbNew7DayDayTaskInfoConfig TbNew7DayDayTaskInfoConfig;

	protected Active.TbDailyActivityAwardConfig TbDailyActivityAwardConfig;

	protected Active.TbDailyActivityTaskConfig TbDailyActivityTaskConfig;

	protected Active.TbDailyActivityTaskTypeBaseConfig TbDailyActivityTaskTypeBaseConfig;

	/// <summary>
	/// TbCommonRewardConfig is in Other. It is unrelated in namespace to Common.TbCommonConfig
	/// declared further down.
	/// </summary>
	protected Other.TbCommonRewardConfig TbCommonRewardConfig;

	protected Other.TbDungeonEnterConfig TbDungeonEnterConfig;

	protected Other.TbPetSacrificeBaseConfig TbPetSacrificeBaseConfig;

	/// <summary>
	/// Solt is the spelling of this type, and the field name keeps it unchanged.
	/// </summary>
	protected Other.TbPetSoltRandPoolConfig TbPetSoltRandPoolConfig;

	protected Other.TbPetJKPoolListConfig TbPetJKPoolListConfig;

	protected Other.TbPetYKPoolListConfig TbPetYKPoolListConfig;

	protected Other.TbPetPKPoolListConfig TbPetPKPoolListConfig;

	/// <summary>
	/// Drow is spelled as the type spells it. This pool list is separate from the JK, YK and PK
	/// pool lists declared just above.
	/// </summary>
	protected Other.TbPetDrowPoolListConfig TbPetDrowPoolListConfig;

	protected Active.TbFirstRechargeConfig TbFirstRechargeConfig;

	protected Active.TbTotalRechargeBaseConfig TbTotalRechargeBaseConfig;

	protected Active.TbTotalRechargeConfig TbTotalRechargeConfig;

	protected Active.TbInvestConfig TbInvestConfig;

	protected Active.TbLayerBoxBaseConfig TbLayerBoxBaseConfig;

	protected Active.TbLayerBoxLayerConfig TbLayerBoxLayerConfig;

	protected Active.TbEasterEggBaseConfig TbEasterEggBaseConfig;

	protected Active.TbEasterEggLayerConfig TbEasterEggLayerConfig;

	protected Active.TbEasterEggShopConfig TbEasterEggShopConfig;

	/// <summary>
	/// TbFamilyExpandConfig is in Other, while the family tables that follow are in Family. The
	/// qualifier must stay Other.
	/// </summary>
	protected Other.TbFamilyExpandConfig TbFamilyExpandConfig;

	protected Family.TbFamilyBaseConfig TbFamilyBaseConfig;

	protected Family.TbFamilyLevelConfig TbFamilyLevelConfig;

	protected Family.TbFamilyTrialPublicConfig TbFamilyTrialPublicConfig;

	protected Family.TbFamilyTrialMemberConfig TbFamilyTrialMemberConfig;

	protected Family.TbFamilyBrawlConfig TbFamilyBrawlConfig;

	protected Family.TbFamilyTrialBossConfig TbFamilyTrialBossConfig;

	protected Active.TbFruityBoxBaseConfig TbFruityBoxBaseConfig;

	protected Active.TbFruityBoxFruityConfig TbFruityBoxFruityConfig;

	protected Active.TbFruityBoxLuckyConfig TbFruityBoxLuckyConfig;

	protected Active.TbFruityBoxLayoutConfig TbFruityBoxLayoutConfig;

	protected Active.TbFruityBoxShopConfig TbFruityBoxShopConfig;

	protected Item.TbGemBaseConfig TbGemBaseConfig;

	protected Item.TbGemLvIdsConfig TbGemLvIdsConfig;

	protected Item.TbGemCostConfig TbGemCostConfig;

	protected Skill.TbMagicDamageBaseConfig TbMagicDamageBaseConfig;

	protected Skill.TbMagicDamageCalConfig TbMagicDamageCalConfig;

	protected Active.TbApexBaseConfig TbApexBaseConfig;

	protected Active.TbApexWeekRankConfig TbApexWeekRankConfig;

	/// <summary>
	/// Sead appears in both the Apex and Civilian rank table types. The field names keep that
	/// spelling.
	/// </summary>
	protected Active.TbApexSeadRankConfig TbApexSeadRankConfig;

	protected Active.TbApexShopConfig TbApexShopConfig;

	protected Active.TbCivilianBaseConfig TbCivilianBaseConfig;

	protected Active.TbCivilianWeekRankConfig TbCivilianWeekRankConfig;

	protected Active.TbCivilianSeadRankConfig TbCivilianSeadRankConfig;

	protected Active.TbCivilianShopConfig TbCivilianShopConfig;

	protected Active.TbCivilianPetLimitConfig TbCivilianPetLimitConfig;

	protected Active.TbShareBaseConfig TbShareBaseConfig;

	protected Active.TbShareRankConfig TbShareRankConfig;

	protected Other.TbFlashSaleConfig TbFlashSaleConfig;

	protected Other.TbFlashLimitConfig TbFlashLimitConfig;

	protected Other.TbFlashBaseConfig TbFlashBaseConfig;

	protected Pet.TbPetBondListConfig TbPetBondListConfig;

	protected Active.TbDrawBoxWishBaseConfig TbDrawBoxWishBaseConfig;

	protected Active.TbDrawBoxWishTinyPoolConfig TbDrawBoxWishTinyPoolConfig;

	protected Active.TbDrawBoxWishHopePoolConfig TbDrawBoxWishHopePoolConfig;

	protected Active.TbDrawBoxWishKeyPoolConfig TbDrawBoxWishKeyPoolConfig;

	/// <summary>
	/// The lowercase g in Wishgold is part of the type name. C# names are case sensitive, so
	/// writing Gold would refer to a type that is not declared under that name.
	/// </summary>
	protected Active.TbDrawBoxWishgoldPoolConfig TbDrawBoxWishgoldPoolConfig;

	protected Active.TbDrawBoxWishRedeemMartConfig TbDrawBoxWishRedeemMartConfig;

	protected Active.TbDrawBoxWishDiffCostBaseConfig TbDrawBoxWishDiffCostBaseConfig;

	protected Active.TbDrawBoxWishDiffCostTinyPoolConfig TbDrawBoxWishDiffCostTinyPoolConfig;

	protected Active.TbDrawBoxWishDiffCostHopePoolConfig TbDrawBoxWishDiffCostHopePoolConfig;

	protected Active.TbDrawBoxWishDiffCostKeyPoolConfig TbDrawBoxWishDiffCostKeyPoolConfig;

	/// <summary>
	/// The same lowercase g appears in this diff-cost gold pool type. The field name must match it
	/// letter for letter.
	/// </summary>
	protected Active.TbDrawBoxWishDiffCostgoldPoolConfig TbDrawBoxWishDiffCostgoldPoolConfig;

	protected Active.TbDrawBoxWishDiffCostRedeemMartConfig TbDrawBoxWishDiffCostRedeemMartConfig;

	protected Active.TbFiveCharConfig TbFiveCharConfig;

	protected Active.TbFiveCharTinyPoolConfig TbFiveCharTinyPoolConfig;

	protected Active.TbFiveCharHopePoolConfig TbFiveCharHopePoolConfig;

	protected Active.TbFiveCharKeyPoolConfig TbFiveCharKeyPoolConfig;

	protected Active.TbLegacyOfTheLostBaseConfig TbLegacyOfTheLostBaseConfig;

	protected Active.TbLegacyOfTheLostRankConfig TbLegacyOfTheLostRankConfig;

	protected Active.TbLegacyOfTheLostPoolConfig TbLegacyOfTheLostPoolConfig;

	protected Active.TbLegacyOfTheLostRandConfig TbLegacyOfTheLostRandConfig;

	protected Active.TbShovelForTreasureBaseConfig TbShovelForTreasureBaseConfig;

	protected Active.TbShovelForTreasureTreasureConfig TbShovelForTreasureTreasureConfig;

	protected Trade.TbTradeTypeConfig TbTradeTypeConfig;

	protected Trade.TbTradeSubTypeConfig TbTradeSubTypeConfig;

	protected Trade.TbTradeItemWhiteListConfig TbTradeItemWhiteListConfig;

	protected Trade.TbTradePetWhiteListConfig TbTradePetWhiteListConfig;

	protected Trade.TbTradeStreetBaseConfig TbTradeStreetBaseConfig;

	protected Trade.TbTradeStreetImageConfig TbTradeStreetImageConfig;

	protected Trade.TbTradeStreetNoStallsConfig TbTradeStreetNoStallsConfig;

	/// <summary>
	/// Common.TbCommonConfig is the only field qualified by the Common namespace.
	/// </summary>
	protected Common.TbCommonConfig TbCommonConfig;

	protected Active.TbLuckRocketsBaseConfig TbLuckRocketsBaseConfig;

	protected Active.TbLuckRocketsPoolConfig TbLuckRocketsPoolConfig;

	/// <summary>
	/// Unlike the fields around it, this type name has no Config suffix. The field follows the type
	/// name as it stands.
	/// </summary>
	protected Other.TbAnimChangeColor TbAnimChangeColor;

	protected Other.TbAcousticConfig TbAcousticConfig;

	protected Other.TbAnimSeConfig TbAnimSeConfig;

	protected Battle.TbBattleProcBaseConfig TbBattleProcBaseConfig;

	protected Battle.TbBattleProcDropConfig TbBattleProcDropConfig;

	protected Item.TbEquipForceBaseConfig TbEquipForceBaseConfig;

	protected Item.TbEquipForceLimitConfig TbEquipForceLimitConfig;

	protected Item.TbEquipForceCostConfig TbEquipForceCostConfig;

	protected Item.TbEquipForceAttrRandConfig TbEquipForceAttrRandConfig;

	protected Item.TbEquipForceAttrPoolConfig TbEquipForceAttrPoolConfig;

	/// <summary>
	/// The team map white, black and safe tables are three separate fields in the Team namespace,
	/// and none of them stands in for another.
	/// </summary>
	protected Team.TbTeamMapWhiteConfig TbTeamMapWhiteConfig;

	protected Team.TbTeamMapBlackConfig TbTeamMapBlackConfig;

	protected Team.TbTeamMapSafeConfig TbTeamMapSafeConfig;

	protected Active.TbFamilyBattleBaseConfig TbFamilyBattleBaseConfig;

	protected Active.TbFamilyBattleNewBaseConfig TbFamilyBattleNewBaseConfig;

	protected Active.TbFamilyBattleLandsListConfig TbFamilyBattleLandsListConfig;

	protected Active.TbFamilyBattleTimerListConfig TbFamilyBattleTimerListConfig;

	protected Active.TbFamilyBattleTalkListConfig TbFamilyBattleTalkListConfig;

	protected Active.TbBlindBoxBaseConfig TbBlindBoxBaseConfig;

	protected Active.TbBlindBoxPoolConfig TbBlindBoxPoolConfig;

	protected Pet.TbPetRideConfig TbPetRideConfig;

	protected Pet.TbPrayBaseConfig TbPrayBaseConfig;

	protected Pet.TbPrayLevelConfig TbPrayLevelConfig;

	protected Pet.TbPrayCostConfig TbPrayCostConfig;

	protected Pet.TbPrayLevelupCostConfig TbPrayLevelupCostConfig;

	/// <summary>
	/// TbPrayPointConfig is in Player, while the other pray tables around it are in Pet. Keep the
	/// differing qualifier.
	/// </summary>
	protected Player.TbPrayPointConfig TbPrayPointConfig;

	protected Pet.TbPrayBonusConfig TbPrayBonusConfig;

	/// <summary>
	/// The monster tower tables are qualified by Activity, not Active. The two namespace names
	/// differ by only a few letters.
	/// </summary>
	protected Activity.TbMonsterTowerBaseConfig TbMonsterTowerBaseConfig;

	protected Activity.TbMonsterTowerGoldRewardConfig TbMonsterTowerGoldRewardConfig;

	protected Activity.TbMonsterTowerCrystalRewardConfig TbMonsterTowerCrystalRewardConfig;

	protected Activity.TbMonsterTowerMonsterConfig TbMonsterTowerMonsterConfig;

	protected Activity.TbMonsterTowerAttrCycleConfig TbMonsterTowerAttrCycleConfig;

	protected Activity.TbMonsterTowerPetAttrConfig TbMonsterTowerPetAttrConfig;

	protected Activity.TbMonsterTowerLayerConfig TbMonsterTowerLayerConfig;

	protected Map.TbRaidFloorConfig TbRaidFloorConfig;

	protected Family.TbFamilyCommunityLevelConfig TbFamilyCommunityLevelConfig;

	protected Family.TbFamilyBankLevelConfig TbFamilyBankLevelConfig;

	protected Family.TbFamilyTrainLevelConfig TbFamilyTrainLevelConfig;

	protected Family.TbFamilyInstituteLevelConfig TbFamilyInstituteLevelConfig;

	protected Family.TbFamilyDonateExpAwardConfig TbFamilyDonateExpAwardConfig;

	protected Family.TbFamilyExperienceConfig TbFamilyExperienceConfig;

	protected Family.TbFamilyTechConfig TbFamilyTechConfig;

	protected Family.TbFamilyTaskConfig TbFamilyTaskConfig;

	protected Family.TbFamilyActivityConfig TbFamilyActivityConfig;

	protected Family.TbFamilyBossConfig TbFamilyBossConfig;

	protected Other.TbModelFlurryPkConfig TbModelFlurryPkConfig;

	/// <summary>
	/// The HP and FP pool item tables use the HpFp namespace, which is separate from HpMpPool used
	/// by TbHpMpPoolNoticeConfig.
	/// </summary>
	protected HpFp.TbHpPoolItemConfig TbHpPoolItemConfig;

	protected HpFp.TbFpPoolItemConfig TbFpPoolItemConfig;

	protected Other.TbOfflineTradeConfig TbOfflineTradeConfig;

	protected Player.TbChoosePetConfig TbChoosePetConfig;

	protected Battle.TbAutoBattleNavigationConfig TbAutoBattleNavigationConfig;

	protected Battle.TbFlurryPkBaseConfig TbFlurryPkBaseConfig;

	protected Battle.TbFlurryPkTalkMapConfig TbFlurryPkTalkMapConfig;

	protected Battle.TbFlurryPkTimerListConfig TbFlurryPkTimerListConfig;

	protected Battle.TbFlurryPkRankListConfig TbFlurryPkRankListConfig;

	/// <summary>
	/// These three battle tables also have no Config suffix. Their field names match their type
	/// names exactly, like every other field here.
	/// </summary>
	protected Battle.TbBaseBetaTestBossBattle TbBaseBetaTestBossBattle;

	protected Battle.TbBossBetaTestBossBattle TbBossBetaTestBossBattle;

	protected Battle.TbBattleBetaTestBossBattle TbBattleBetaTestBossBattle;

	protected Skill.TbJobsAncestryConfig TbJobsAncestryConfig;

	protected Map.TbGenBoxRateConfig TbGenBoxRateConfig;

	protected Active.TbCollectActivityCardAwardConfig TbCollectActivityCardAwardConfig;

	protected Active.TbCollectActivityCardOtherAwardConfig TbCollectActivityCardOtherAwardConfig;

	protected Skill.TbRebirthConfig TbRebirthConfig;

	protected Skill.TbBattleRebirthConfig TbBattleRebirthConfig;

	protected Other.TbRoleHeadImageConfig TbRoleHeadImageConfig;

	protected Other.TbGeneralPointPathConfig TbGeneralPointPathConfig;

	protected Item.TbItemMaterialConfig TbItemMaterialConfig;

	protected Active.TbHundredLayerBattleBaseConfig TbHundredLayerBattleBaseConfig;

	protected Active.TbHundredLayerBattleLayerConfig TbHundredLayerBattleLayerConfig;

	protected Active.TbHundredLayerDayStrPrizeConfig TbHundredLayerDayStrPrizeConfig;

	protected Active.TbHundredLayerWeekStrPrizeConfig TbHundredLayerWeekStrPrizeConfig;

	protected Other.TbSkinCollectConfig TbSkinCollectConfig;

	protected Map.TbMapNameConfig TbMapNameConfig;

	protected Active.TbCrystalHouseBaseConfig TbCrystalHouseBaseConfig;

	protected Active.TbCrystalHousePoolConfig TbCrystalHousePoolConfig;

	protected Activity.TbLoopyTrialBaseConfig TbLoopyTrialBaseConfig;

	protected Pet.TbPetExchangeConfig TbPetExchangeConfig;

	protected Pet.TbPetExchangeGearPartConfig TbPetExchangeGearPartConfig;

	protected Pet.TbPetExchangeGearNpcConfig TbPetExchangeGearNpcConfig;

	/// <summary>
	/// Maby is the spelling of the table type. The field name keeps it unchanged.
	/// </summary>
	protected Pet.TbPetMergeMabyConfig TbPetMergeMabyConfig;

	protected Pet.TbPetMergeGearPartConfig TbPetMergeGearPartConfig;

	protected Player.TbSoldierOfHonorConfig TbSoldierOfHonorConfig;

	protected Item.TbJewelryMergeListConfig TbJewelryMergeListConfig;

	protected Item.TbJewelryItemHashConfig TbJewelryItemHashConfig;

	protected Active.TbChristmas2025BaseConfig TbChristmas2025BaseConfig;

	protected Active.TbChristmas2025TimesConfig TbChristmas2025TimesConfig;

	protected Active.TbNewYearDropExchangeBaseConfig TbNewYearDropExchangeBaseConfig;

	protected Active.TbNewYearDropExchangeDropConfig TbNewYearDropExchangeDropConfig;

	protected Active.TbNewYearDropExchangePoolConfig TbNewYearDropExchangePoolConfig;

	protected Active.TbMonthCardAutoDestroyConfig TbMonthCardAutoDestroyConfig;

	protected Activity.TbBossSuppressTokenBaseConfig TbBossSuppressTokenBaseConfig;

	protected Activity.TbBossSuppressTokenMonsterConfig TbBossSuppressTokenMonsterConfig;

	protected Activity.TbHeroTrialsBaseConfig TbHeroTrialsBaseConfig;

	protected Activity.TbHeroTrialsMonsterConfig TbHeroTrialsMonsterConfig;

	/// <summary>
	/// Adventrue is the spelling used by all four of these table types. Changing it in one place
	/// breaks the pairing with the other three.
	/// </summary>
	protected Active.TbZLAdventrueBaseConfig TbZLAdventrueBaseConfig;

	protected Active.TbZLAdventrueLevelConfig TbZLAdventrueLevelConfig;

	protected Active.TbZLAdventruePrizeConfig TbZLAdventruePrizeConfig;

	protected Active.TbZLAdventrueTaskConfig TbZLAdventrueTaskConfig;

	protected Item.TbEquipScoreWeightConfig TbEquipScoreWeightConfig;

	protected Item.TbEquipScoreLevelConfig TbEquipScoreLevelConfig;

	protected Item.TbGemNameFindIdConfig TbGemNameFindIdConfig;

	protected Pet.TbPetRecycleExchangeBaseConfig TbPetRecycleExchangeBaseConfig;

	protected Pet.TbPetRecycleExchangeRecyConfig TbPetRecycleExchangeRecyConfig;

	protected Pet.TbBadgeNormalShopConfig TbBadgeNormalShopConfig;

	/// <summary>
	/// The doubled badge in this type name is kept in the field name exactly as the type has it.
	/// </summary>
	protected Pet.TbBadgebadgeAdvancedShopConfig TbBadgebadgeAdvancedShopConfig;

	protected Activity.TbEarthMouseLotteryConfig TbEarthMouseLotteryConfig;

	protected Activity.TbWorldBossBaseConfig TbWorldBossBaseConfig;

	protected Activity.TbSkyDropRedPackListConfig TbSkyDropRedPackListConfig;

	protected Activity.TbSkyDropRedPackPoolConfig TbSkyDropRedPackPoolConfig;

	protected Item.TbBaseRuneConfig TbBaseRuneConfig;

	protected Item.TbBlockDropItemConfig TbBlockDropItemConfig;

	/// <summary>
	/// Boos is the spelling of both the namespace and the type names in these two fields. All three
	/// must stay as written to resolve.
	/// </summary>
	protected Boos.TbCSLandBoosFighterConfig TbCSLandBoosFighterConfig;

	protected Boos.TbCSLandBoosNpcConfig TbCSLandBoosNpcConfig;

	protected Item.TbDismantleEquipmentConfig TbDismantleEquipmentConfig;

	protected Item.TbEquipGroupTierUpConfig TbEquipGroupTierUpConfig;

	/// <summary>
	/// Typename is written with a lowercase n in this type. The same form appears in
	/// TbUniversalWarpTypenameConfig at the end of the tables.
	/// </summary>
	protected Item.TbEquipPowerUpTypenameConfig TbEquipPowerUpTypenameConfig;

	protected Item.TbEquipSuitBlackConfig TbEquipSuitBlackConfig;

	protected Item.TbEquipSuitConfig TbEquipSuitConfig;

	protected Pet.TbPetCollectBookBondConfig TbPetCollectBookBondConfig;

	protected Pet.TbPetCollectBookListConfig TbPetCollectBookListConfig;
	/// <summary>
	/// TbPetSkinConfig and TbPetCompoundConfig are declared without a blank line between them, but
	/// they are ordinary separate fields like the rest.
	/// </summary>
	protected Pet.TbPetSkinConfig TbPetSkinConfig;
	protected Pet.TbPetCompoundConfig TbPetCompoundConfig;

	/// <summary>
	/// Activit is the spelling of this type, and the field name keeps it unchanged.
	/// </summary>
	protected Pet.TbPetRideActivitConfig TbPetRideActivitConfig;

	protected Pet.TbPetRideUpgradeConfig TbPetRideUpgradeConfig;

	protected Pet.TbPetUpStarBaseConfig TbPetUpStarBaseConfig;

	protected Pet.TbPetUpStarCountConfig TbPetUpStarCountConfig;

	/// <summary>
	/// Maby appears again in this up-star type. It is separate from TbPetMergeMabyConfig further
	/// up.
	/// </summary>
	protected Pet.TbPetUpStarMabyConfig TbPetUpStarMabyConfig;

	protected Other.TbRoleHaloLevelConfig TbRoleHaloLevelConfig;

	protected Item.TbRuneConfig TbRuneConfig;

	protected Item.TbRunePowerConfig TbRunePowerConfig;

	/// <summary>
	/// TbRuneTypeGroup has no Config suffix. It sits in Item with TbRuneConfig, TbRunePowerConfig
	/// and TbBaseRuneConfig, which are all independent fields.
	/// </summary>
	protected Item.TbRuneTypeGroup TbRuneTypeGroup;

	protected Activity.TbSkyDropGiftBaseConfig TbSkyDropGiftBaseConfig;

	/// <summary>
	/// This is the last table field. The lowercase n in Typename matches the type exactly.
	/// </summary>
	protected Other.TbUniversalWarpTypenameConfig TbUniversalWarpTypenameConfig;

        /// <summary>
        /// Loader state is private, unlike the tables, so only this class can change how and where
        /// the tables are read. The field starts as null until it is assigned.
        /// </summary>
        private Resource res;
        /// <summary>
        /// This flag starts as false, so the default read path is the one taken when this flag is
        /// not set. It must be set before any table is read for the choice to apply to that read.
        /// </summary>
        private bool isDirectRead;
        /// <summary>
        /// This root path starts as null. Any path built from it before it is assigned would have
        /// null as its base.
        /// </summary>
        private string directReadPathRoot;
        /// <summary>
        /// The resource path and the bundle name below are kept separately. Both start as null
        /// until they are assigned.
        /// </summary>
        private string excelConfigResPath;
        /// <summary>
        /// The private loader fields can be reached from every part of this partial class, because
        /// the parts form one class. Unlike the protected tables, derived classes cannot reach
        /// them.
        /// </summary>
        private string excelConfigABName;
        #endregion

        /// <summary>
        /// 头像框缓存Key=id,V=头像配置表对象
        /// </summary>
        private Dictionary<uint, cfg.Other.HeaddressFrameConfig> dicHeaddressConfig = new Dictionary<uint, cfg.Other.HeaddressFrameConfig>();
    }
}
