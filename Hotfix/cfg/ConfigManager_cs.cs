/*
 * Gives lazy, cached access to the generated configuration tables, with one getter per table. Each
 * getter first returns its table field if that field is already set. Otherwise it asks
 * loadConfigByte for a Bright.Serialization.ByteBuf under a lowercase key, which is the table's
 * sub-namespace and type name joined by an underscore. It builds the table by passing that buffer
 * to the table's constructor, stores the result in the field and returns it. A null buffer makes
 * the getter return null and leaves the field unset, so a later call tries again. The fields are
 * the only shared state, and any getter may be the first call for its table.
 */
namespace cfg
{
    public partial class ConfigManager : Manager<ConfigManager>
    {
        // ---- TbFamilyBattleLandsListConfig ----

        /// <summary>获取 TbFamilyBattleLandsListConfig 配置</summary>
        public cfg.Active.TbFamilyBattleLandsListConfig GetTbFamilyBattleLandsListConfig()
        {
            // A non-null field means an earlier call already decoded this table. Returning it here
            // skips both the byte load and the decode, and every later caller receives that same
            // instance.
            if (TbFamilyBattleLandsListConfig != null)
            {
                return TbFamilyBattleLandsListConfig;
            }
            // The key is the namespace segment and the type name, both lowercased and joined by an
            // underscore. For cfg.Active.TbFamilyBattleLandsListConfig that gives "active" + "_" +
            // "tbfamilybattlelandslistconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbfamilybattlelandslistconfig");
            if (buf == null)
            {
                // A null buffer returns null without touching the field, so the field stays null
                // and the next call repeats the whole load. Callers therefore have to check the
                // result for null.
                return null;
            }
            // The field is assigned only after the constructor returns. If decoding throws on a
            // malformed buffer, the exception leaves this method and the field is still null, so
            // the next call starts over from loadConfigByte.
            TbFamilyBattleLandsListConfig = new cfg.Active.TbFamilyBattleLandsListConfig(buf);
            // This returns the stored field rather than a separate object, so the first caller and
            // every later caller share one table.
            return TbFamilyBattleLandsListConfig;
        }
        // ---- TbFamilyBattleTimerListConfig ----

        /// <summary>获取 TbFamilyBattleTimerListConfig 配置</summary>
        public cfg.Active.TbFamilyBattleTimerListConfig GetTbFamilyBattleTimerListConfig()
        {
            // The timer list table follows the same cache-first rule, so the byte load below runs
            // only until one call decodes the table successfully.
            if (TbFamilyBattleTimerListConfig != null)
            {
                return TbFamilyBattleTimerListConfig;
            }
            // The key is built the same way: cfg.Active plus TbFamilyBattleTimerListConfig becomes
            // "active_tbfamilybattletimerlistconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbfamilybattletimerlistconfig");
            if (buf == null)
            {
                // Returning null here, instead of caching an empty table, is what allows a retry.
                // A later call whose load yields a buffer will decode and cache it.
                return null;
            }
            // The buffer is handed straight to the constructor, so the table reads its own rows
            // out of it. This getter does no parsing of its own.
            TbFamilyBattleTimerListConfig = new cfg.Active.TbFamilyBattleTimerListConfig(buf);
            return TbFamilyBattleTimerListConfig;
        }
        // ---- TbFamilyBattleTalkListConfig ----

        /// <summary>获取 TbFamilyBattleTalkListConfig 配置</summary>
        public cfg.Active.TbFamilyBattleTalkListConfig GetTbFamilyBattleTalkListConfig()
        {
            // The talk list table is decoded at most once per successful load. After that, the
            // field is the single copy that all callers read.
            if (TbFamilyBattleTalkListConfig != null)
            {
                return TbFamilyBattleTalkListConfig;
            }
            // The key here is "active_tbfamilybattletalklistconfig". Only this string chooses
            // which bytes are read, so renaming the class does not change the data that loads
            // unless the string is edited as well.
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbfamilybattletalklistconfig");
            if (buf == null)
            {
                return null;
            }
            // Construction comes before assignment. A half-built table is therefore never visible
            // through the field, even when the constructor fails partway through.
            TbFamilyBattleTalkListConfig = new cfg.Active.TbFamilyBattleTalkListConfig(buf);
            return TbFamilyBattleTalkListConfig;
        }
        // ---- TbBlindBoxBaseConfig ----

        /// <summary>获取 TbBlindBoxBaseConfig 配置</summary>
        public cfg.Active.TbBlindBoxBaseConfig GetTbBlindBoxBaseConfig()
        {
            // Once the blind box base table is built, this check returns it straight away without
            // another call to loadConfigByte.
            if (TbBlindBoxBaseConfig != null)
            {
                return TbBlindBoxBaseConfig;
            }
            // Same naming scheme again: "active" + "_" + "tbblindboxbaseconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbblindboxbaseconfig");
            if (buf == null)
            {
                // A missing base table gives null to callers and leaves the pool getter below
                // unaffected. Each table is loaded and cached on its own.
                return null;
            }
            TbBlindBoxBaseConfig = new cfg.Active.TbBlindBoxBaseConfig(buf);
            return TbBlindBoxBaseConfig;
        }
        // ---- TbBlindBoxPoolConfig ----

        /// <summary>获取 TbBlindBoxPoolConfig 配置</summary>
        public cfg.Active.TbBlindBoxPoolConfig GetTbBlindBoxPoolConfig()
        {
            // The pool table is cached independently of the base table, so either can be requested
            // first with no required call order.
            if (TbBlindBoxPoolConfig != null)
            {
                return TbBlindBoxPoolConfig;
            }
            // The key "active_tbblindboxpoolconfig" differs from the base table's key only in the
            // type name part.
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbblindboxpoolconfig");
            if (buf == null)
            {
                return null;
            }
            // If the constructor throws here, the field stays unset and the exception reaches the
            // caller.
            TbBlindBoxPoolConfig = new cfg.Active.TbBlindBoxPoolConfig(buf);
            return TbBlindBoxPoolConfig;
        }
        // ---- TbPetRideConfig ----

        /// <summary>获取 TbPetRideConfig 配置</summary>
        public cfg.Pet.TbPetRideConfig GetTbPetRideConfig()
        {
            // This is the first getter for the cfg.Pet group. Its cache test is the same as in the
            // Active group.
            if (TbPetRideConfig != null)
            {
                return TbPetRideConfig;
            }
            // The namespace segment Pet gives the prefix "pet_", so the key is
            // "pet_tbpetrideconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetrideconfig");
            if (buf == null)
            {
                // Null means loadConfigByte produced no buffer for this key, and nothing is
                // remembered about that failure. The next call asks again.
                return null;
            }
            TbPetRideConfig = new cfg.Pet.TbPetRideConfig(buf);
            return TbPetRideConfig;
        }
        // ---- TbPrayBaseConfig ----

        /// <summary>获取 TbPrayBaseConfig 配置</summary>
        public cfg.Pet.TbPrayBaseConfig GetTbPrayBaseConfig()
        {
            // The pray base table is held in its own field, separate from the other pray tables.
            // Loading one of them does not load the others.
            if (TbPrayBaseConfig != null)
            {
                return TbPrayBaseConfig;
            }
            // The key is "pet_tbpraybaseconfig", built with the pet prefix like the rest of this
            // group.
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpraybaseconfig");
            if (buf == null)
            {
                return null;
            }
            // The decoded table replaces the null field. From now on the early return above serves
            // every call.
            TbPrayBaseConfig = new cfg.Pet.TbPrayBaseConfig(buf);
            return TbPrayBaseConfig;
        }
        // ---- TbPrayLevelConfig ----

        /// <summary>获取 TbPrayLevelConfig 配置</summary>
        public cfg.Pet.TbPrayLevelConfig GetTbPrayLevelConfig()
        {
            // The level table's cache check. A second call after a successful load performs no I/O
            // and no decoding.
            if (TbPrayLevelConfig != null)
            {
                return TbPrayLevelConfig;
            }
            // The key is "pet_tbpraylevelconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpraylevelconfig");
            if (buf == null)
            {
                // The load can fail on one call and succeed on a later one, because a failure
                // leaves no cached state behind.
                return null;
            }
            TbPrayLevelConfig = new cfg.Pet.TbPrayLevelConfig(buf);
            return TbPrayLevelConfig;
        }
        // ---- TbPrayCostConfig ----

        /// <summary>获取 TbPrayCostConfig 配置</summary>
        public cfg.Pet.TbPrayCostConfig GetTbPrayCostConfig()
        {
            // The cost table is served from its field once it has been built.
            if (TbPrayCostConfig != null)
            {
                return TbPrayCostConfig;
            }
            // The key is "pet_tbpraycostconfig". The type name TbPrayCostConfig is lowercased to
            // form the part after the underscore.
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpraycostconfig");
            if (buf == null)
            {
                return null;
            }
            // Construction and caching happen together in this one assignment. No other step sits
            // between decoding and storing.
            TbPrayCostConfig = new cfg.Pet.TbPrayCostConfig(buf);
            return TbPrayCostConfig;
        }
        // ---- TbPrayLevelupCostConfig ----

        /// <summary>获取 TbPrayLevelupCostConfig 配置</summary>
        public cfg.Pet.TbPrayLevelupCostConfig GetTbPrayLevelupCostConfig()
        {
            // The level-up cost table follows the same once-built, always-returned pattern as the
            // other getters in this group.
            if (TbPrayLevelupCostConfig != null)
            {
                return TbPrayLevelupCostConfig;
            }
            // The key is "pet_tbpraylevelupcostconfig". Mixed case such as LevelupCost simply
            // collapses to lowercase.
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpraylevelupcostconfig");
            if (buf == null)
            {
                return null;
            }
            // After this assignment, later calls return the same TbPrayLevelupCostConfig object by
            // reference.
            TbPrayLevelupCostConfig = new cfg.Pet.TbPrayLevelupCostConfig(buf);
            return TbPrayLevelupCostConfig;
        }
        // ---- TbPrayPointConfig ----

        /// <summary>获取 TbPrayPointConfig 配置</summary>
        public cfg.Player.TbPrayPointConfig GetTbPrayPointConfig()
        {
            // This pray table sits in cfg.Player rather than cfg.Pet. That does not affect its
            // caching, which is the same as for its neighbours.
            if (TbPrayPointConfig != null)
            {
                return TbPrayPointConfig;
            }
            // Because the type is in cfg.Player, the key starts with "player_" instead of the
            // "pet_" used by the surrounding pray tables: "player_tbpraypointconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("player_tbpraypointconfig");
            if (buf == null)
            {
                // Null is returned with the field left unset, exactly as in the Pet-group getters.
                return null;
            }
            TbPrayPointConfig = new cfg.Player.TbPrayPointConfig(buf);
            return TbPrayPointConfig;
        }
        // ---- TbPrayBonusConfig ----

        /// <summary>获取 TbPrayBonusConfig 配置</summary>
        public cfg.Pet.TbPrayBonusConfig GetTbPrayBonusConfig()
        {
            // Back in cfg.Pet: the bonus table's field is checked before any load is attempted.
            if (TbPrayBonusConfig != null)
            {
                return TbPrayBonusConfig;
            }
            // The key is "pet_tbpraybonusconfig", with the pet prefix because the type is
            // cfg.Pet.TbPrayBonusConfig.
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpraybonusconfig");
            if (buf == null)
            {
                return null;
            }
            TbPrayBonusConfig = new cfg.Pet.TbPrayBonusConfig(buf);
            return TbPrayBonusConfig;
        }
        // ---- TbMonsterTowerBaseConfig ----

        /// <summary>获取 TbMonsterTowerBaseConfig 配置</summary>
        public cfg.Activity.TbMonsterTowerBaseConfig GetTbMonsterTowerBaseConfig()
        {
            // This starts the cfg.Activity group, which is separate from cfg.Active above. Each
            // namespace produces its own key prefix.
            if (TbMonsterTowerBaseConfig != null)
            {
                return TbMonsterTowerBaseConfig;
            }
            // The segment Activity lowercases to "activity", giving
            // "activity_tbmonstertowerbaseconfig". Active tables use "active_" instead, so the two
            // prefixes must not be mixed up.
            Bright.Serialization.ByteBuf buf = loadConfigByte("activity_tbmonstertowerbaseconfig");
            if (buf == null)
            {
                return null;
            }
            // The tower base table is built from its own buffer only. The other tower tables below
            // are not loaded as a side effect.
            TbMonsterTowerBaseConfig = new cfg.Activity.TbMonsterTowerBaseConfig(buf);
            return TbMonsterTowerBaseConfig;
        }
        // ---- TbMonsterTowerGoldRewardConfig ----

        /// <summary>获取 TbMonsterTowerGoldRewardConfig 配置</summary>
        public cfg.Activity.TbMonsterTowerGoldRewardConfig GetTbMonsterTowerGoldRewardConfig()
        {
            // The gold reward table is returned from its field once it has been decoded.
            if (TbMonsterTowerGoldRewardConfig != null)
            {
                return TbMonsterTowerGoldRewardConfig;
            }
            // The key is "activity_tbmonstertowergoldrewardconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("activity_tbmonstertowergoldrewardconfig");
            if (buf == null)
            {
                // Null returns leave this field unset; the crystal reward getter below has its own
                // field and its own load.
                return null;
            }
            TbMonsterTowerGoldRewardConfig = new cfg.Activity.TbMonsterTowerGoldRewardConfig(buf);
            return TbMonsterTowerGoldRewardConfig;
        }
        // ---- TbMonsterTowerCrystalRewardConfig ----

        /// <summary>获取 TbMonsterTowerCrystalRewardConfig 配置</summary>
        public cfg.Activity.TbMonsterTowerCrystalRewardConfig GetTbMonsterTowerCrystalRewardConfig()
        {
            // The crystal reward table's cache check. It is independent of the gold reward table.
            if (TbMonsterTowerCrystalRewardConfig != null)
            {
                return TbMonsterTowerCrystalRewardConfig;
            }
            // The key is "activity_tbmonstertowercrystalrewardconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("activity_tbmonstertowercrystalrewardconfig");
            if (buf == null)
            {
                return null;
            }
            TbMonsterTowerCrystalRewardConfig = new cfg.Activity.TbMonsterTowerCrystalRewardConfig(buf);
            return TbMonsterTowerCrystalRewardConfig;
        }
        // ---- TbMonsterTowerMonsterConfig ----

        /// <summary>获取 TbMonsterTowerMonsterConfig 配置</summary>
        public cfg.Activity.TbMonsterTowerMonsterConfig GetTbMonsterTowerMonsterConfig()
        {
            // The tower monster table is decoded once and then shared by every caller.
            if (TbMonsterTowerMonsterConfig != null)
            {
                return TbMonsterTowerMonsterConfig;
            }
            // The key is "activity_tbmonstertowermonsterconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("activity_tbmonstertowermonsterconfig");
            if (buf == null)
            {
                return null;
            }
            // If this constructor throws, nothing is cached and the caller sees the exception.
            TbMonsterTowerMonsterConfig = new cfg.Activity.TbMonsterTowerMonsterConfig(buf);
            return TbMonsterTowerMonsterConfig;
        }
        // ---- TbMonsterTowerAttrCycleConfig ----

        /// <summary>获取 TbMonsterTowerAttrCycleConfig 配置</summary>
        public cfg.Activity.TbMonsterTowerAttrCycleConfig GetTbMonsterTowerAttrCycleConfig()
        {
            // The attribute cycle table uses the same lazy cache as the other tower tables.
            if (TbMonsterTowerAttrCycleConfig != null)
            {
                return TbMonsterTowerAttrCycleConfig;
            }
            // The key is "activity_tbmonstertowerattrcycleconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("activity_tbmonstertowerattrcycleconfig");
            if (buf == null)
            {
                return null;
            }
            TbMonsterTowerAttrCycleConfig = new cfg.Activity.TbMonsterTowerAttrCycleConfig(buf);
            return TbMonsterTowerAttrCycleConfig;
        }
        // ---- TbMonsterTowerPetAttrConfig ----

        /// <summary>获取 TbMonsterTowerPetAttrConfig 配置</summary>
        public cfg.Activity.TbMonsterTowerPetAttrConfig GetTbMonsterTowerPetAttrConfig()
        {
            // The pet attribute table for the tower is cached in its own field.
            if (TbMonsterTowerPetAttrConfig != null)
            {
                return TbMonsterTowerPetAttrConfig;
            }
            // The key is "activity_tbmonstertowerpetattrconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("activity_tbmonstertowerpetattrconfig");
            if (buf == null)
            {
                return null;
            }
            TbMonsterTowerPetAttrConfig = new cfg.Activity.TbMonsterTowerPetAttrConfig(buf);
            return TbMonsterTowerPetAttrConfig;
        }
        // ---- TbMonsterTowerLayerConfig ----

        /// <summary>获取 TbMonsterTowerLayerConfig 配置</summary>
        public cfg.Activity.TbMonsterTowerLayerConfig GetTbMonsterTowerLayerConfig()
        {
            // The tower layer table is the last cfg.Activity table in this run. The same cache
            // rule applies to it.
            if (TbMonsterTowerLayerConfig != null)
            {
                return TbMonsterTowerLayerConfig;
            }
            // The key is "activity_tbmonstertowerlayerconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("activity_tbmonstertowerlayerconfig");
            if (buf == null)
            {
                return null;
            }
            // The assignment makes the layer table visible to the early return on every later
            // call.
            TbMonsterTowerLayerConfig = new cfg.Activity.TbMonsterTowerLayerConfig(buf);
            return TbMonsterTowerLayerConfig;
        }
        // ---- TbRaidFloorConfig ----

        /// <summary>获取 TbRaidFloorConfig 配置</summary>
        public cfg.Map.TbRaidFloorConfig GetTbRaidFloorConfig()
        {
            // This starts the cfg.Map tables. The raid floor table is served from its field once
            // it has been built.
            if (TbRaidFloorConfig != null)
            {
                return TbRaidFloorConfig;
            }
            // The Map segment gives the prefix "map_": "map_tbraidfloorconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("map_tbraidfloorconfig");
            if (buf == null)
            {
                return null;
            }
            TbRaidFloorConfig = new cfg.Map.TbRaidFloorConfig(buf);
            return TbRaidFloorConfig;
        }
        // ---- TbFamilyCommunityLevelConfig ----

        /// <summary>获取 TbFamilyCommunityLevelConfig 配置</summary>
        public cfg.Family.TbFamilyCommunityLevelConfig GetTbFamilyCommunityLevelConfig()
        {
            // This starts the cfg.Family tables. The community level table is checked in its field
            // first.
            if (TbFamilyCommunityLevelConfig != null)
            {
                return TbFamilyCommunityLevelConfig;
            }
            // The Family segment gives the prefix "family_", so the key is
            // "family_tbfamilycommunitylevelconfig". Because the type name also begins with
            // TbFamily, "family" appears twice.
            Bright.Serialization.ByteBuf buf = loadConfigByte("family_tbfamilycommunitylevelconfig");
            if (buf == null)
            {
                // A failed load here affects only this table. The other family level tables keep
                // whatever they have already cached.
                return null;
            }
            TbFamilyCommunityLevelConfig = new cfg.Family.TbFamilyCommunityLevelConfig(buf);
            return TbFamilyCommunityLevelConfig;
        }
        // ---- TbFamilyBankLevelConfig ----

        /// <summary>获取 TbFamilyBankLevelConfig 配置</summary>
        public cfg.Family.TbFamilyBankLevelConfig GetTbFamilyBankLevelConfig()
        {
            // The bank level table returns its cached instance when one is present.
            if (TbFamilyBankLevelConfig != null)
            {
                return TbFamilyBankLevelConfig;
            }
            // The key is "family_tbfamilybanklevelconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("family_tbfamilybanklevelconfig");
            if (buf == null)
            {
                return null;
            }
            TbFamilyBankLevelConfig = new cfg.Family.TbFamilyBankLevelConfig(buf);
            return TbFamilyBankLevelConfig;
        }
        // ---- TbFamilyTrainLevelConfig ----

        /// <summary>获取 TbFamilyTrainLevelConfig 配置</summary>
        public cfg.Family.TbFamilyTrainLevelConfig GetTbFamilyTrainLevelConfig()
        {
            // The train level table is decoded once per successful load.
            if (TbFamilyTrainLevelConfig != null)
            {
                return TbFamilyTrainLevelConfig;
            }
            // The key is "family_tbfamilytrainlevelconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("family_tbfamilytrainlevelconfig");
            if (buf == null)
            {
                return null;
            }
            TbFamilyTrainLevelConfig = new cfg.Family.TbFamilyTrainLevelConfig(buf);
            return TbFamilyTrainLevelConfig;
        }
        // ---- TbFamilyInstituteLevelConfig ----

        /// <summary>获取 TbFamilyInstituteLevelConfig 配置</summary>
        public cfg.Family.TbFamilyInstituteLevelConfig GetTbFamilyInstituteLevelConfig()
        {
            // The institute level table is served from its field after the first successful build.
            if (TbFamilyInstituteLevelConfig != null)
            {
                return TbFamilyInstituteLevelConfig;
            }
            // The key is "family_tbfamilyinstitutelevelconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("family_tbfamilyinstitutelevelconfig");
            if (buf == null)
            {
                return null;
            }
            TbFamilyInstituteLevelConfig = new cfg.Family.TbFamilyInstituteLevelConfig(buf);
            return TbFamilyInstituteLevelConfig;
        }
        // ---- TbFamilyDonateExpAwardConfig ----

        /// <summary>获取 TbFamilyDonateExpAwardConfig 配置</summary>
        public cfg.Family.TbFamilyDonateExpAwardConfig GetTbFamilyDonateExpAwardConfig()
        {
            // The donate experience award table is cached like the others.
            if (TbFamilyDonateExpAwardConfig != null)
            {
                return TbFamilyDonateExpAwardConfig;
            }
            // The key is "family_tbfamilydonateexpawardconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("family_tbfamilydonateexpawardconfig");
            if (buf == null)
            {
                return null;
            }
            TbFamilyDonateExpAwardConfig = new cfg.Family.TbFamilyDonateExpAwardConfig(buf);
            return TbFamilyDonateExpAwardConfig;
        }
        // ---- TbFamilyExperienceConfig ----

        /// <summary>获取 TbFamilyExperienceConfig 配置</summary>
        public cfg.Family.TbFamilyExperienceConfig GetTbFamilyExperienceConfig()
        {
            // The family experience table's cache check.
            if (TbFamilyExperienceConfig != null)
            {
                return TbFamilyExperienceConfig;
            }
            // The key is "family_tbfamilyexperienceconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("family_tbfamilyexperienceconfig");
            if (buf == null)
            {
                return null;
            }
            TbFamilyExperienceConfig = new cfg.Family.TbFamilyExperienceConfig(buf);
            return TbFamilyExperienceConfig;
        }
        // ---- TbFamilyTechConfig ----

        /// <summary>获取 TbFamilyTechConfig 配置</summary>
        public cfg.Family.TbFamilyTechConfig GetTbFamilyTechConfig()
        {
            // The family tech table is returned from its field once it has been built.
            if (TbFamilyTechConfig != null)
            {
                return TbFamilyTechConfig;
            }
            // The key is "family_tbfamilytechconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("family_tbfamilytechconfig");
            if (buf == null)
            {
                return null;
            }
            TbFamilyTechConfig = new cfg.Family.TbFamilyTechConfig(buf);
            return TbFamilyTechConfig;
        }
        // ---- TbFamilyTaskConfig ----

        /// <summary>获取 TbFamilyTaskConfig 配置</summary>
        public cfg.Family.TbFamilyTaskConfig GetTbFamilyTaskConfig()
        {
            // The family task table follows the same lazy load.
            if (TbFamilyTaskConfig != null)
            {
                return TbFamilyTaskConfig;
            }
            // The key is "family_tbfamilytaskconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("family_tbfamilytaskconfig");
            if (buf == null)
            {
                return null;
            }
            TbFamilyTaskConfig = new cfg.Family.TbFamilyTaskConfig(buf);
            return TbFamilyTaskConfig;
        }
        // ---- TbFamilyActivityConfig ----

        /// <summary>获取 TbFamilyActivityConfig 配置</summary>
        public cfg.Family.TbFamilyActivityConfig GetTbFamilyActivityConfig()
        {
            // The family activity table is in cfg.Family, not cfg.Activity, so its prefix comes
            // from Family.
            if (TbFamilyActivityConfig != null)
            {
                return TbFamilyActivityConfig;
            }
            // The key is "family_tbfamilyactivityconfig", not "activity_…". The prefix comes from
            // the namespace, not from any word in the type name.
            Bright.Serialization.ByteBuf buf = loadConfigByte("family_tbfamilyactivityconfig");
            if (buf == null)
            {
                return null;
            }
            TbFamilyActivityConfig = new cfg.Family.TbFamilyActivityConfig(buf);
            return TbFamilyActivityConfig;
        }
        // ---- TbFamilyBossConfig ----

        /// <summary>获取 TbFamilyBossConfig 配置</summary>
        public cfg.Family.TbFamilyBossConfig GetTbFamilyBossConfig()
        {
            // The family boss table is the last cfg.Family getter in this run.
            if (TbFamilyBossConfig != null)
            {
                return TbFamilyBossConfig;
            }
            // The key is "family_tbfamilybossconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("family_tbfamilybossconfig");
            if (buf == null)
            {
                return null;
            }
            TbFamilyBossConfig = new cfg.Family.TbFamilyBossConfig(buf);
            return TbFamilyBossConfig;
        }
        // ---- TbModelFlurryPkConfig ----

        /// <summary>获取 TbModelFlurryPkConfig 配置</summary>
        public cfg.Other.TbModelFlurryPkConfig GetTbModelFlurryPkConfig()
        {
            // This is a cfg.Other table. Its field is checked before loading, as everywhere else.
            if (TbModelFlurryPkConfig != null)
            {
                return TbModelFlurryPkConfig;
            }
            // The Other segment gives "other_", so the key is "other_tbmodelflurrypkconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("other_tbmodelflurrypkconfig");
            if (buf == null)
            {
                return null;
            }
            TbModelFlurryPkConfig = new cfg.Other.TbModelFlurryPkConfig(buf);
            return TbModelFlurryPkConfig;
        }
        // ---- TbHpPoolItemConfig ----

        /// <summary>获取 TbHpPoolItemConfig 配置</summary>
        public cfg.HpFp.TbHpPoolItemConfig GetTbHpPoolItemConfig()
        {
            // The HpFp namespace segment keeps its internal capitals in the type path but is fully
            // lowercased in the key.
            if (TbHpPoolItemConfig != null)
            {
                return TbHpPoolItemConfig;
            }
            // HpFp becomes "hpfp", so the key is "hpfp_tbhppoolitemconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("hpfp_tbhppoolitemconfig");
            if (buf == null)
            {
                return null;
            }
            TbHpPoolItemConfig = new cfg.HpFp.TbHpPoolItemConfig(buf);
            return TbHpPoolItemConfig;
        }
        // ---- TbFpPoolItemConfig ----

        /// <summary>获取 TbFpPoolItemConfig 配置</summary>
        public cfg.HpFp.TbFpPoolItemConfig GetTbFpPoolItemConfig()
        {
            // The Fp pool table has its own field, separate from the Hp pool table.
            if (TbFpPoolItemConfig != null)
            {
                return TbFpPoolItemConfig;
            }
            // The key is "hpfp_tbfppoolitemconfig". It differs from the Hp table's key only in the
            // type name part.
            Bright.Serialization.ByteBuf buf = loadConfigByte("hpfp_tbfppoolitemconfig");
            if (buf == null)
            {
                return null;
            }
            TbFpPoolItemConfig = new cfg.HpFp.TbFpPoolItemConfig(buf);
            return TbFpPoolItemConfig;
        }
        // ---- TbOfflineTradeConfig ----

        /// <summary>获取 TbOfflineTradeConfig 配置</summary>
        public cfg.Other.TbOfflineTradeConfig GetTbOfflineTradeConfig()
        {
            // The offline trade table is cached like the other cfg.Other tables.
            if (TbOfflineTradeConfig != null)
            {
                return TbOfflineTradeConfig;
            }
            // The key is "other_tbofflinetradeconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("other_tbofflinetradeconfig");
            if (buf == null)
            {
                return null;
            }
            TbOfflineTradeConfig = new cfg.Other.TbOfflineTradeConfig(buf);
            return TbOfflineTradeConfig;
        }
        // ---- TbChoosePetConfig ----

        /// <summary>获取 TbChoosePetConfig 配置</summary>
        public cfg.Player.TbChoosePetConfig GetTbChoosePetConfig()
        {
            // The choose-pet table lives in cfg.Player, so its prefix is "player_" even though the
            // name mentions Pet.
            if (TbChoosePetConfig != null)
            {
                return TbChoosePetConfig;
            }
            // The key is "player_tbchoosepetconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("player_tbchoosepetconfig");
            if (buf == null)
            {
                return null;
            }
            TbChoosePetConfig = new cfg.Player.TbChoosePetConfig(buf);
            return TbChoosePetConfig;
        }
        // ---- TbAutoBattleNavigationConfig ----

        /// <summary>获取 TbAutoBattleNavigationConfig 配置</summary>
        public cfg.Battle.TbAutoBattleNavigationConfig GetTbAutoBattleNavigationConfig()
        {
            // This starts the cfg.Battle tables. The navigation table is served from its field
            // once built.
            if (TbAutoBattleNavigationConfig != null)
            {
                return TbAutoBattleNavigationConfig;
            }
            // The Battle segment gives "battle_", so the key is
            // "battle_tbautobattlenavigationconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("battle_tbautobattlenavigationconfig");
            if (buf == null)
            {
                return null;
            }
            TbAutoBattleNavigationConfig = new cfg.Battle.TbAutoBattleNavigationConfig(buf);
            return TbAutoBattleNavigationConfig;
        }
        // ---- TbFlurryPkBaseConfig ----

        /// <summary>获取 TbFlurryPkBaseConfig 配置</summary>
        public cfg.Battle.TbFlurryPkBaseConfig GetTbFlurryPkBaseConfig()
        {
            // The flurry PK base table is checked in its own field. This table belongs to
            // cfg.Battle.
            if (TbFlurryPkBaseConfig != null)
            {
                return TbFlurryPkBaseConfig;
            }
            // The key is "battle_tbflurrypkbaseconfig". The similarly named TbModelFlurryPkConfig
            // above is a separate table in cfg.Other with its own key.
            Bright.Serialization.ByteBuf buf = loadConfigByte("battle_tbflurrypkbaseconfig");
            if (buf == null)
            {
                return null;
            }
            TbFlurryPkBaseConfig = new cfg.Battle.TbFlurryPkBaseConfig(buf);
            return TbFlurryPkBaseConfig;
        }
        // ---- TbFlurryPkTalkMapConfig ----

        /// <summary>获取 TbFlurryPkTalkMapConfig 配置</summary>
        public cfg.Battle.TbFlurryPkTalkMapConfig GetTbFlurryPkTalkMapConfig()
        {
            // The talk map table is cached independently of the other flurry PK tables.
            if (TbFlurryPkTalkMapConfig != null)
            {
                return TbFlurryPkTalkMapConfig;
            }
            // The key is "battle_tbflurrypktalkmapconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("battle_tbflurrypktalkmapconfig");
            if (buf == null)
            {
                return null;
            }
            TbFlurryPkTalkMapConfig = new cfg.Battle.TbFlurryPkTalkMapConfig(buf);
            return TbFlurryPkTalkMapConfig;
        }
        // ---- TbFlurryPkTimerListConfig ----

        /// <summary>获取 TbFlurryPkTimerListConfig 配置</summary>
        public cfg.Battle.TbFlurryPkTimerListConfig GetTbFlurryPkTimerListConfig()
        {
            // The timer list table for flurry PK follows the same lazy cache.
            if (TbFlurryPkTimerListConfig != null)
            {
                return TbFlurryPkTimerListConfig;
            }
            // The key is "battle_tbflurrypktimerlistconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("battle_tbflurrypktimerlistconfig");
            if (buf == null)
            {
                return null;
            }
            TbFlurryPkTimerListConfig = new cfg.Battle.TbFlurryPkTimerListConfig(buf);
            return TbFlurryPkTimerListConfig;
        }
        // ---- TbFlurryPkRankListConfig ----

        /// <summary>获取 TbFlurryPkRankListConfig 配置</summary>
        public cfg.Battle.TbFlurryPkRankListConfig GetTbFlurryPkRankListConfig()
        {
            // The rank list table returns its cached instance when one is present.
            if (TbFlurryPkRankListConfig != null)
            {
                return TbFlurryPkRankListConfig;
            }
            // The key is "battle_tbflurrypkranklistconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("battle_tbflurrypkranklistconfig");
            if (buf == null)
            {
                return null;
            }
            TbFlurryPkRankListConfig = new cfg.Battle.TbFlurryPkRankListConfig(buf);
            return TbFlurryPkRankListConfig;
        }
        // ---- TbBaseBetaTestBossBattle ----

        /// <summary>获取 TbBaseBetaTestBossBattle 配置</summary>
        public cfg.Battle.TbBaseBetaTestBossBattle GetTbBaseBetaTestBossBattle()
        {
            // This table's type name has no Config suffix. The caching is unchanged.
            if (TbBaseBetaTestBossBattle != null)
            {
                return TbBaseBetaTestBossBattle;
            }
            // The key is the type name as it stands, lowercased, so it too has no "config" suffix:
            // "battle_tbbasebetatestbossbattle".
            Bright.Serialization.ByteBuf buf = loadConfigByte("battle_tbbasebetatestbossbattle");
            if (buf == null)
            {
                return null;
            }
            TbBaseBetaTestBossBattle = new cfg.Battle.TbBaseBetaTestBossBattle(buf);
            return TbBaseBetaTestBossBattle;
        }
        // ---- TbBossBetaTestBossBattle ----

        /// <summary>获取 TbBossBetaTestBossBattle 配置</summary>
        public cfg.Battle.TbBossBetaTestBossBattle GetTbBossBetaTestBossBattle()
        {
            // The second table with a suffix-free name. It has its own field and its own load.
            if (TbBossBetaTestBossBattle != null)
            {
                return TbBossBetaTestBossBattle;
            }
            // The key is "battle_tbbossbetatestbossbattle".
            Bright.Serialization.ByteBuf buf = loadConfigByte("battle_tbbossbetatestbossbattle");
            if (buf == null)
            {
                return null;
            }
            TbBossBetaTestBossBattle = new cfg.Battle.TbBossBetaTestBossBattle(buf);
            return TbBossBetaTestBossBattle;
        }
        // ---- TbBattleBetaTestBossBattle ----

        /// <summary>获取 TbBattleBetaTestBossBattle 配置</summary>
        public cfg.Battle.TbBattleBetaTestBossBattle GetTbBattleBetaTestBossBattle()
        {
            // The third suffix-free Battle table, cached the same way.
            if (TbBattleBetaTestBossBattle != null)
            {
                return TbBattleBetaTestBossBattle;
            }
            // The key is "battle_tbbattlebetatestbossbattle". "battle" appears twice because the
            // prefix and the type name both contain it.
            Bright.Serialization.ByteBuf buf = loadConfigByte("battle_tbbattlebetatestbossbattle");
            if (buf == null)
            {
                return null;
            }
            TbBattleBetaTestBossBattle = new cfg.Battle.TbBattleBetaTestBossBattle(buf);
            return TbBattleBetaTestBossBattle;
        }
        // ---- TbJobsAncestryConfig ----

        /// <summary>获取 TbJobsAncestryConfig 配置</summary>
        public cfg.Skill.TbJobsAncestryConfig GetTbJobsAncestryConfig()
        {
            // This starts the cfg.Skill tables. The jobs ancestry table is checked in its field
            // first.
            if (TbJobsAncestryConfig != null)
            {
                return TbJobsAncestryConfig;
            }
            // The Skill segment gives "skill_", so the key is "skill_tbjobsancestryconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("skill_tbjobsancestryconfig");
            if (buf == null)
            {
                return null;
            }
            TbJobsAncestryConfig = new cfg.Skill.TbJobsAncestryConfig(buf);
            return TbJobsAncestryConfig;
        }
        // ---- TbGenBoxRateConfig ----

        /// <summary>获取 TbGenBoxRateConfig 配置</summary>
        public cfg.Map.TbGenBoxRateConfig GetTbGenBoxRateConfig()
        {
            // A cfg.Map table again. The box rate table is cached in its own field.
            if (TbGenBoxRateConfig != null)
            {
                return TbGenBoxRateConfig;
            }
            // The key is "map_tbgenboxrateconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("map_tbgenboxrateconfig");
            if (buf == null)
            {
                return null;
            }
            TbGenBoxRateConfig = new cfg.Map.TbGenBoxRateConfig(buf);
            return TbGenBoxRateConfig;
        }
        // ---- TbCollectActivityCardAwardConfig ----

        /// <summary>获取 TbCollectActivityCardAwardConfig 配置</summary>
        public cfg.Active.TbCollectActivityCardAwardConfig GetTbCollectActivityCardAwardConfig()
        {
            // The card award table is in cfg.Active and is cached independently of the "other
            // award" table below.
            if (TbCollectActivityCardAwardConfig != null)
            {
                return TbCollectActivityCardAwardConfig;
            }
            // The key is "active_tbcollectactivitycardawardconfig". It contains both "active" as
            // the prefix and "activity" inside the type name.
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbcollectactivitycardawardconfig");
            if (buf == null)
            {
                return null;
            }
            TbCollectActivityCardAwardConfig = new cfg.Active.TbCollectActivityCardAwardConfig(buf);
            return TbCollectActivityCardAwardConfig;
        }
        // ---- TbCollectActivityCardOtherAwardConfig ----

        /// <summary>获取 TbCollectActivityCardOtherAwardConfig 配置</summary>
        public cfg.Active.TbCollectActivityCardOtherAwardConfig GetTbCollectActivityCardOtherAwardConfig()
        {
            // The other-award card table has its own field.
            if (TbCollectActivityCardOtherAwardConfig != null)
            {
                return TbCollectActivityCardOtherAwardConfig;
            }
            // The key is "active_tbcollectactivitycardotherawardconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbcollectactivitycardotherawardconfig");
            if (buf == null)
            {
                return null;
            }
            TbCollectActivityCardOtherAwardConfig = new cfg.Active.TbCollectActivityCardOtherAwardConfig(buf);
            return TbCollectActivityCardOtherAwardConfig;
        }
        // ---- TbRebirthConfig ----

        /// <summary>获取 TbRebirthConfig 配置</summary>
        public cfg.Skill.TbRebirthConfig GetTbRebirthConfig()
        {
            // The rebirth table in cfg.Skill is served from its field once built.
            if (TbRebirthConfig != null)
            {
                return TbRebirthConfig;
            }
            // The key is "skill_tbrebirthconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("skill_tbrebirthconfig");
            if (buf == null)
            {
                return null;
            }
            TbRebirthConfig = new cfg.Skill.TbRebirthConfig(buf);
            return TbRebirthConfig;
        }
        // ---- TbBattleRebirthConfig ----

        /// <summary>获取 TbBattleRebirthConfig 配置</summary>
        public cfg.Skill.TbBattleRebirthConfig GetTbBattleRebirthConfig()
        {
            // The battle rebirth table is separate from the rebirth table above. Each has its own
            // field and key.
            if (TbBattleRebirthConfig != null)
            {
                return TbBattleRebirthConfig;
            }
            // The key is "skill_tbbattlerebirthconfig". The prefix is "skill_" because of the
            // namespace, even though the name starts with Battle.
            Bright.Serialization.ByteBuf buf = loadConfigByte("skill_tbbattlerebirthconfig");
            if (buf == null)
            {
                return null;
            }
            TbBattleRebirthConfig = new cfg.Skill.TbBattleRebirthConfig(buf);
            return TbBattleRebirthConfig;
        }
        // ---- TbRoleHeadImageConfig ----

        /// <summary>获取 TbRoleHeadImageConfig 配置</summary>
        public cfg.Other.TbRoleHeadImageConfig GetTbRoleHeadImageConfig()
        {
            // The head image table in cfg.Other is cached like its neighbours.
            if (TbRoleHeadImageConfig != null)
            {
                return TbRoleHeadImageConfig;
            }
            // The key is "other_tbroleheadimageconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("other_tbroleheadimageconfig");
            if (buf == null)
            {
                return null;
            }
            TbRoleHeadImageConfig = new cfg.Other.TbRoleHeadImageConfig(buf);
            return TbRoleHeadImageConfig;
        }
        // ---- TbGeneralPointPathConfig ----

        /// <summary>获取 TbGeneralPointPathConfig 配置</summary>
        public cfg.Other.TbGeneralPointPathConfig GetTbGeneralPointPathConfig()
        {
            // The point path table's cache check.
            if (TbGeneralPointPathConfig != null)
            {
                return TbGeneralPointPathConfig;
            }
            // The key is "other_tbgeneralpointpathconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("other_tbgeneralpointpathconfig");
            if (buf == null)
            {
                return null;
            }
            TbGeneralPointPathConfig = new cfg.Other.TbGeneralPointPathConfig(buf);
            return TbGeneralPointPathConfig;
        }
        // ---- TbItemMaterialConfig ----

        /// <summary>获取 TbItemMaterialConfig 配置</summary>
        public cfg.Item.TbItemMaterialConfig GetTbItemMaterialConfig()
        {
            // This starts the cfg.Item tables. The material table is checked in its field first.
            if (TbItemMaterialConfig != null)
            {
                return TbItemMaterialConfig;
            }
            // The Item segment gives "item_", so the key is "item_tbitemmaterialconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbitemmaterialconfig");
            if (buf == null)
            {
                return null;
            }
            TbItemMaterialConfig = new cfg.Item.TbItemMaterialConfig(buf);
            return TbItemMaterialConfig;
        }
        // ---- TbHundredLayerBattleBaseConfig ----

        /// <summary>获取 TbHundredLayerBattleBaseConfig 配置</summary>
        public cfg.Active.TbHundredLayerBattleBaseConfig GetTbHundredLayerBattleBaseConfig()
        {
            // The hundred-layer base table in cfg.Active uses the same lazy cache.
            if (TbHundredLayerBattleBaseConfig != null)
            {
                return TbHundredLayerBattleBaseConfig;
            }
            // The key is "active_tbhundredlayerbattlebaseconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbhundredlayerbattlebaseconfig");
            if (buf == null)
            {
                return null;
            }
            TbHundredLayerBattleBaseConfig = new cfg.Active.TbHundredLayerBattleBaseConfig(buf);
            return TbHundredLayerBattleBaseConfig;
        }
        // ---- TbHundredLayerBattleLayerConfig ----

        /// <summary>获取 TbHundredLayerBattleLayerConfig 配置</summary>
        public cfg.Active.TbHundredLayerBattleLayerConfig GetTbHundredLayerBattleLayerConfig()
        {
            // The hundred-layer layer table is cached separately from the base table.
            if (TbHundredLayerBattleLayerConfig != null)
            {
                return TbHundredLayerBattleLayerConfig;
            }
            // The key is "active_tbhundredlayerbattlelayerconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbhundredlayerbattlelayerconfig");
            if (buf == null)
            {
                return null;
            }
            TbHundredLayerBattleLayerConfig = new cfg.Active.TbHundredLayerBattleLayerConfig(buf);
            return TbHundredLayerBattleLayerConfig;
        }
        // ---- TbHundredLayerDayStrPrizeConfig ----

        /// <summary>获取 TbHundredLayerDayStrPrizeConfig 配置</summary>
        public cfg.Active.TbHundredLayerDayStrPrizeConfig GetTbHundredLayerDayStrPrizeConfig()
        {
            // The daily prize table has its own field, apart from the weekly one below.
            if (TbHundredLayerDayStrPrizeConfig != null)
            {
                return TbHundredLayerDayStrPrizeConfig;
            }
            // The key is "active_tbhundredlayerdaystrprizeconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbhundredlayerdaystrprizeconfig");
            if (buf == null)
            {
                return null;
            }
            TbHundredLayerDayStrPrizeConfig = new cfg.Active.TbHundredLayerDayStrPrizeConfig(buf);
            return TbHundredLayerDayStrPrizeConfig;
        }
        // ---- TbHundredLayerWeekStrPrizeConfig ----

        /// <summary>获取 TbHundredLayerWeekStrPrizeConfig 配置</summary>
        public cfg.Active.TbHundredLayerWeekStrPrizeConfig GetTbHundredLayerWeekStrPrizeConfig()
        {
            // The weekly prize table's cache check.
            if (TbHundredLayerWeekStrPrizeConfig != null)
            {
                return TbHundredLayerWeekStrPrizeConfig;
            }
            // The key is "active_tbhundredlayerweekstrprizeconfig". It differs from the daily key
            // only in "week" versus "day".
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbhundredlayerweekstrprizeconfig");
            if (buf == null)
            {
                return null;
            }
            TbHundredLayerWeekStrPrizeConfig = new cfg.Active.TbHundredLayerWeekStrPrizeConfig(buf);
            return TbHundredLayerWeekStrPrizeConfig;
        }
        // ---- TbSkinCollectConfig ----

        /// <summary>获取 TbSkinCollectConfig 配置</summary>
        public cfg.Other.TbSkinCollectConfig GetTbSkinCollectConfig()
        {
            // The skin collect table in cfg.Other is served from its field once built.
            if (TbSkinCollectConfig != null)
            {
                return TbSkinCollectConfig;
            }
            // The key is "other_tbskincollectconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("other_tbskincollectconfig");
            if (buf == null)
            {
                return null;
            }
            TbSkinCollectConfig = new cfg.Other.TbSkinCollectConfig(buf);
            return TbSkinCollectConfig;
        }
        // ---- TbMapNameConfig ----

        /// <summary>获取 TbMapNameConfig 配置</summary>
        public cfg.Map.TbMapNameConfig GetTbMapNameConfig()
        {
            // The map name table is cached like the other cfg.Map tables.
            if (TbMapNameConfig != null)
            {
                return TbMapNameConfig;
            }
            // The key is "map_tbmapnameconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("map_tbmapnameconfig");
            if (buf == null)
            {
                return null;
            }
            TbMapNameConfig = new cfg.Map.TbMapNameConfig(buf);
            return TbMapNameConfig;
        }
        // ---- TbCrystalHouseBaseConfig ----

        /// <summary>获取 TbCrystalHouseBaseConfig 配置</summary>
        public cfg.Active.TbCrystalHouseBaseConfig GetTbCrystalHouseBaseConfig()
        {
            // The crystal house base table is in cfg.Active. It is distinct from the tower crystal
            // reward table in cfg.Activity.
            if (TbCrystalHouseBaseConfig != null)
            {
                return TbCrystalHouseBaseConfig;
            }
            // The key is "active_tbcrystalhousebaseconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbcrystalhousebaseconfig");
            if (buf == null)
            {
                return null;
            }
            TbCrystalHouseBaseConfig = new cfg.Active.TbCrystalHouseBaseConfig(buf);
            return TbCrystalHouseBaseConfig;
        }
        // ---- TbCrystalHousePoolConfig ----

        /// <summary>获取 TbCrystalHousePoolConfig 配置</summary>
        public cfg.Active.TbCrystalHousePoolConfig GetTbCrystalHousePoolConfig()
        {
            // The crystal house pool table has its own field and can be loaded before or after the
            // base table.
            if (TbCrystalHousePoolConfig != null)
            {
                return TbCrystalHousePoolConfig;
            }
            // The key is "active_tbcrystalhousepoolconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("active_tbcrystalhousepoolconfig");
            if (buf == null)
            {
                return null;
            }
            TbCrystalHousePoolConfig = new cfg.Active.TbCrystalHousePoolConfig(buf);
            return TbCrystalHousePoolConfig;
        }
        // ---- TbLoopyTrialBaseConfig ----

        /// <summary>获取 TbLoopyTrialBaseConfig 配置</summary>
        public cfg.Activity.TbLoopyTrialBaseConfig GetTbLoopyTrialBaseConfig()
        {
            // The loopy trial base table in cfg.Activity uses the same cache rule.
            if (TbLoopyTrialBaseConfig != null)
            {
                return TbLoopyTrialBaseConfig;
            }
            // The key is "activity_tbloopytrialbaseconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("activity_tbloopytrialbaseconfig");
            if (buf == null)
            {
                return null;
            }
            TbLoopyTrialBaseConfig = new cfg.Activity.TbLoopyTrialBaseConfig(buf);
            return TbLoopyTrialBaseConfig;
        }
        // ---- TbPetExchangeConfig ----

        /// <summary>获取 TbPetExchangeConfig 配置</summary>
        public cfg.Pet.TbPetExchangeConfig GetTbPetExchangeConfig()
        {
            // The pet exchange table's cache check, in cfg.Pet.
            if (TbPetExchangeConfig != null)
            {
                return TbPetExchangeConfig;
            }
            // The key is "pet_tbpetexchangeconfig". "pet" appears twice because the prefix and the
            // type name both contain it.
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetexchangeconfig");
            if (buf == null)
            {
                return null;
            }
            TbPetExchangeConfig = new cfg.Pet.TbPetExchangeConfig(buf);
            return TbPetExchangeConfig;
        }
        // ---- TbBaseRuneConfig ----

        /// <summary>获取 TbBaseRuneConfig 配置</summary>
        public cfg.Item.TbBaseRuneConfig GetTbBaseRuneConfig()
        {
            // The base rune table is cached separately from the rune table and the rune power
            // table further down.
            if (TbBaseRuneConfig != null)
            {
                return TbBaseRuneConfig;
            }
            // The key is "item_tbbaseruneconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbbaseruneconfig");
            if (buf == null)
            {
                return null;
            }
            TbBaseRuneConfig = new cfg.Item.TbBaseRuneConfig(buf);
            return TbBaseRuneConfig;
        }
        // ---- TbBlockDropItemConfig ----

        /// <summary>获取 TbBlockDropItemConfig 配置</summary>
        public cfg.Item.TbBlockDropItemConfig GetTbBlockDropItemConfig()
        {
            // The block drop table is served from its field once built.
            if (TbBlockDropItemConfig != null)
            {
                return TbBlockDropItemConfig;
            }
            // The key is "item_tbblockdropitemconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbblockdropitemconfig");
            if (buf == null)
            {
                return null;
            }
            TbBlockDropItemConfig = new cfg.Item.TbBlockDropItemConfig(buf);
            return TbBlockDropItemConfig;
        }
        // ---- TbCSLandBoosFighterConfig ----

        /// <summary>获取 TbCSLandBoosFighterConfig 配置</summary>
        public cfg.Boos.TbCSLandBoosFighterConfig GetTbCSLandBoosFighterConfig()
        {
            // This starts the cfg.Boos tables. The fighter table's field is checked first.
            if (TbCSLandBoosFighterConfig != null)
            {
                return TbCSLandBoosFighterConfig;
            }
            // The Boos segment lowercases to "boos", so the key is
            // "boos_tbcslandboosfighterconfig". The CSLand part of the type name becomes "csland".
            Bright.Serialization.ByteBuf buf = loadConfigByte("boos_tbcslandboosfighterconfig");
            if (buf == null)
            {
                return null;
            }
            TbCSLandBoosFighterConfig = new cfg.Boos.TbCSLandBoosFighterConfig(buf);
            return TbCSLandBoosFighterConfig;
        }
        // ---- TbCSLandBoosNpcConfig ----

        /// <summary>获取 TbCSLandBoosNpcConfig 配置</summary>
        public cfg.Boos.TbCSLandBoosNpcConfig GetTbCSLandBoosNpcConfig()
        {
            // The NPC table in cfg.Boos has its own field, independent of the fighter table.
            if (TbCSLandBoosNpcConfig != null)
            {
                return TbCSLandBoosNpcConfig;
            }
            // The key is "boos_tbcslandboosnpcconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("boos_tbcslandboosnpcconfig");
            if (buf == null)
            {
                return null;
            }
            TbCSLandBoosNpcConfig = new cfg.Boos.TbCSLandBoosNpcConfig(buf);
            return TbCSLandBoosNpcConfig;
        }
        // ---- TbDismantleEquipmentConfig ----

        /// <summary>获取 TbDismantleEquipmentConfig 配置</summary>
        public cfg.Item.TbDismantleEquipmentConfig GetTbDismantleEquipmentConfig()
        {
            // The dismantle equipment table in cfg.Item is cached like the rest.
            if (TbDismantleEquipmentConfig != null)
            {
                return TbDismantleEquipmentConfig;
            }
            // The key is "item_tbdismantleequipmentconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbdismantleequipmentconfig");
            if (buf == null)
            {
                return null;
            }
            TbDismantleEquipmentConfig = new cfg.Item.TbDismantleEquipmentConfig(buf);
            return TbDismantleEquipmentConfig;
        }
        // ---- TbEquipGroupTierUpConfig ----

        /// <summary>获取 TbEquipGroupTierUpConfig 配置</summary>
        public cfg.Item.TbEquipGroupTierUpConfig GetTbEquipGroupTierUpConfig()
        {
            // The group tier-up table is separate from TbEquipTierUpConfig at the end of this
            // class, with a different field and key.
            if (TbEquipGroupTierUpConfig != null)
            {
                return TbEquipGroupTierUpConfig;
            }
            // The key is "item_tbequipgrouptierupconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbequipgrouptierupconfig");
            if (buf == null)
            {
                return null;
            }
            TbEquipGroupTierUpConfig = new cfg.Item.TbEquipGroupTierUpConfig(buf);
            return TbEquipGroupTierUpConfig;
        }
        // ---- TbEquipPowerUpTypenameConfig ----

        /// <summary>获取 TbEquipPowerUpTypenameConfig 配置</summary>
        public cfg.Item.TbEquipPowerUpTypenameConfig GetTbEquipPowerUpTypenameConfig()
        {
            // The power-up typename table is distinct from TbEquipPowerUpConfig near the end. Each
            // caches on its own.
            if (TbEquipPowerUpTypenameConfig != null)
            {
                return TbEquipPowerUpTypenameConfig;
            }
            // The key is "item_tbequippoweruptypenameconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbequippoweruptypenameconfig");
            if (buf == null)
            {
                return null;
            }
            TbEquipPowerUpTypenameConfig = new cfg.Item.TbEquipPowerUpTypenameConfig(buf);
            return TbEquipPowerUpTypenameConfig;
        }
        // ---- TbEquipSuitBlackConfig ----

        /// <summary>获取 TbEquipSuitBlackConfig 配置</summary>
        public cfg.Item.TbEquipSuitBlackConfig GetTbEquipSuitBlackConfig()
        {
            // The black suit table has its own field, apart from the suit table below.
            if (TbEquipSuitBlackConfig != null)
            {
                return TbEquipSuitBlackConfig;
            }
            // The key is "item_tbequipsuitblackconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbequipsuitblackconfig");
            if (buf == null)
            {
                return null;
            }
            TbEquipSuitBlackConfig = new cfg.Item.TbEquipSuitBlackConfig(buf);
            return TbEquipSuitBlackConfig;
        }
        // ---- TbEquipSuitConfig ----

        /// <summary>获取 TbEquipSuitConfig 配置</summary>
        public cfg.Item.TbEquipSuitConfig GetTbEquipSuitConfig()
        {
            // The suit table's cache check.
            if (TbEquipSuitConfig != null)
            {
                return TbEquipSuitConfig;
            }
            // The key is "item_tbequipsuitconfig". It is a prefix of the black suit key above but
            // a different string, so the two load different data.
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbequipsuitconfig");
            if (buf == null)
            {
                return null;
            }
            TbEquipSuitConfig = new cfg.Item.TbEquipSuitConfig(buf);
            return TbEquipSuitConfig;
        }
        // ---- TbPetSkinConfig ----

        /// <summary>获取 TbPetSkinConfig 配置</summary>
        public cfg.Pet.TbPetSkinConfig GetTbPetSkinConfig()
        {
            // The pet skin table in cfg.Pet is served from its field once built.
            if (TbPetSkinConfig != null)
            {
                return TbPetSkinConfig;
            }
            // The key is "pet_tbpetskinconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetskinconfig");
            if (buf == null)
            {
                return null;
            }
            TbPetSkinConfig = new cfg.Pet.TbPetSkinConfig(buf);
            return TbPetSkinConfig;
        }
        // ---- TbPetCompoundConfig ----

        /// <summary>获取 TbPetCompoundConfig 配置</summary>
        public cfg.Pet.TbPetCompoundConfig GetTbPetCompoundConfig()
        {
            // The pet compound table uses the same lazy cache.
            if (TbPetCompoundConfig != null)
            {
                return TbPetCompoundConfig;
            }
            // The key is "pet_tbpetcompoundconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetcompoundconfig");
            if (buf == null)
            {
                return null;
            }
            TbPetCompoundConfig = new cfg.Pet.TbPetCompoundConfig(buf);
            return TbPetCompoundConfig;
        }
        // ---- TbPetCollectBookBondConfig ----

        /// <summary>获取 TbPetCollectBookBondConfig 配置</summary>
        public cfg.Pet.TbPetCollectBookBondConfig GetTbPetCollectBookBondConfig()
        {
            // The collect book bond table is cached apart from the collect book list table.
            if (TbPetCollectBookBondConfig != null)
            {
                return TbPetCollectBookBondConfig;
            }
            // The key is "pet_tbpetcollectbookbondconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetcollectbookbondconfig");
            if (buf == null)
            {
                return null;
            }
            TbPetCollectBookBondConfig = new cfg.Pet.TbPetCollectBookBondConfig(buf);
            return TbPetCollectBookBondConfig;
        }
        // ---- TbPetCollectBookListConfig ----

        /// <summary>获取 TbPetCollectBookListConfig 配置</summary>
        public cfg.Pet.TbPetCollectBookListConfig GetTbPetCollectBookListConfig()
        {
            // The collect book list table's cache check.
            if (TbPetCollectBookListConfig != null)
            {
                return TbPetCollectBookListConfig;
            }
            // The key is "pet_tbpetcollectbooklistconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetcollectbooklistconfig");
            if (buf == null)
            {
                return null;
            }
            TbPetCollectBookListConfig = new cfg.Pet.TbPetCollectBookListConfig(buf);
            return TbPetCollectBookListConfig;
        }
        // ---- TbPetRideActivitConfig ----

        /// <summary>获取 TbPetRideActivitConfig 配置</summary>
        public cfg.Pet.TbPetRideActivitConfig GetTbPetRideActivitConfig()
        {
            // The ride activity table has its own field, independent of TbPetRideConfig above.
            if (TbPetRideActivitConfig != null)
            {
                return TbPetRideActivitConfig;
            }
            // The key uses the type name exactly as spelled: "pet_tbpetrideactivitconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetrideactivitconfig");
            if (buf == null)
            {
                return null;
            }
            TbPetRideActivitConfig = new cfg.Pet.TbPetRideActivitConfig(buf);
            return TbPetRideActivitConfig;
        }
        // ---- TbPetRideUpgradeConfig ----

        /// <summary>获取 TbPetRideUpgradeConfig 配置</summary>
        public cfg.Pet.TbPetRideUpgradeConfig GetTbPetRideUpgradeConfig()
        {
            // The ride upgrade table is served from its field after the first successful build.
            if (TbPetRideUpgradeConfig != null)
            {
                return TbPetRideUpgradeConfig;
            }
            // The key is "pet_tbpetrideupgradeconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetrideupgradeconfig");
            if (buf == null)
            {
                return null;
            }
            TbPetRideUpgradeConfig = new cfg.Pet.TbPetRideUpgradeConfig(buf);
            return TbPetRideUpgradeConfig;
        }
        // ---- TbPetUpStarBaseConfig ----

        /// <summary>获取 TbPetUpStarBaseConfig 配置</summary>
        public cfg.Pet.TbPetUpStarBaseConfig GetTbPetUpStarBaseConfig()
        {
            // The up-star base table is one of three up-star tables. Each has its own field.
            if (TbPetUpStarBaseConfig != null)
            {
                return TbPetUpStarBaseConfig;
            }
            // The key is "pet_tbpetupstarbaseconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetupstarbaseconfig");
            if (buf == null)
            {
                return null;
            }
            TbPetUpStarBaseConfig = new cfg.Pet.TbPetUpStarBaseConfig(buf);
            return TbPetUpStarBaseConfig;
        }
        // ---- TbPetUpStarCountConfig ----

        /// <summary>获取 TbPetUpStarCountConfig 配置</summary>
        public cfg.Pet.TbPetUpStarCountConfig GetTbPetUpStarCountConfig()
        {
            // The up-star count table's cache check.
            if (TbPetUpStarCountConfig != null)
            {
                return TbPetUpStarCountConfig;
            }
            // The key is "pet_tbpetupstarcountconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetupstarcountconfig");
            if (buf == null)
            {
                return null;
            }
            TbPetUpStarCountConfig = new cfg.Pet.TbPetUpStarCountConfig(buf);
            return TbPetUpStarCountConfig;
        }
        // ---- TbPetUpStarMabyConfig ----

        /// <summary>获取 TbPetUpStarMabyConfig 配置</summary>
        public cfg.Pet.TbPetUpStarMabyConfig GetTbPetUpStarMabyConfig()
        {
            // The third up-star table, cached independently.
            if (TbPetUpStarMabyConfig != null)
            {
                return TbPetUpStarMabyConfig;
            }
            // The key follows the type name as it stands, giving "pet_tbpetupstarmabyconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("pet_tbpetupstarmabyconfig");
            if (buf == null)
            {
                return null;
            }
            TbPetUpStarMabyConfig = new cfg.Pet.TbPetUpStarMabyConfig(buf);
            return TbPetUpStarMabyConfig;
        }
        // ---- TbRoleHaloLevelConfig ----

        /// <summary>获取 TbRoleHaloLevelConfig 配置</summary>
        public cfg.Other.TbRoleHaloLevelConfig GetTbRoleHaloLevelConfig()
        {
            // The halo level table in cfg.Other uses the same lazy cache.
            if (TbRoleHaloLevelConfig != null)
            {
                return TbRoleHaloLevelConfig;
            }
            // The key is "other_tbrolehalolevelconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("other_tbrolehalolevelconfig");
            if (buf == null)
            {
                return null;
            }
            TbRoleHaloLevelConfig = new cfg.Other.TbRoleHaloLevelConfig(buf);
            return TbRoleHaloLevelConfig;
        }
        // ---- TbRuneConfig ----

        /// <summary>获取 TbRuneConfig 配置</summary>
        public cfg.Item.TbRuneConfig GetTbRuneConfig()
        {
            // The rune table in cfg.Item is separate from TbBaseRuneConfig, with a different field
            // and key.
            if (TbRuneConfig != null)
            {
                return TbRuneConfig;
            }
            // The key is "item_tbruneconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbruneconfig");
            if (buf == null)
            {
                return null;
            }
            TbRuneConfig = new cfg.Item.TbRuneConfig(buf);
            return TbRuneConfig;
        }
        // ---- TbRunePowerConfig ----

        /// <summary>获取 TbRunePowerConfig 配置</summary>
        public cfg.Item.TbRunePowerConfig GetTbRunePowerConfig()
        {
            // The rune power table's cache check.
            if (TbRunePowerConfig != null)
            {
                return TbRunePowerConfig;
            }
            // The key is "item_tbrunepowerconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbrunepowerconfig");
            if (buf == null)
            {
                return null;
            }
            TbRunePowerConfig = new cfg.Item.TbRunePowerConfig(buf);
            return TbRunePowerConfig;
        }
        // ---- TbRuneTypeGroup ----

        /// <summary>获取 TbRuneTypeGroup 配置</summary>
        public cfg.Item.TbRuneTypeGroup GetTbRuneTypeGroup()
        {
            // A cfg.Item table whose name has no Config suffix. It is cached the same way.
            if (TbRuneTypeGroup != null)
            {
                return TbRuneTypeGroup;
            }
            // No suffix in the type name means none in the key: "item_tbrunetypegroup".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbrunetypegroup");
            if (buf == null)
            {
                return null;
            }
            TbRuneTypeGroup = new cfg.Item.TbRuneTypeGroup(buf);
            return TbRuneTypeGroup;
        }
        // ---- TbSkyDropGiftBaseConfig ----

        /// <summary>获取 TbSkyDropGiftBaseConfig 配置</summary>
        public cfg.Activity.TbSkyDropGiftBaseConfig GetTbSkyDropGiftBaseConfig()
        {
            // The sky drop gift table in cfg.Activity is served from its field once built.
            if (TbSkyDropGiftBaseConfig != null)
            {
                return TbSkyDropGiftBaseConfig;
            }
            // The key is "activity_tbskydropgiftbaseconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("activity_tbskydropgiftbaseconfig");
            if (buf == null)
            {
                return null;
            }
            TbSkyDropGiftBaseConfig = new cfg.Activity.TbSkyDropGiftBaseConfig(buf);
            return TbSkyDropGiftBaseConfig;
        }
        // ---- TbUniversalWarpTypenameConfig ----

        /// <summary>获取 TbUniversalWarpTypenameConfig 配置</summary>
        public cfg.Other.TbUniversalWarpTypenameConfig GetTbUniversalWarpTypenameConfig()
        {
            // The warp typename table is cached apart from TbUniversalWarpConfig below.
            if (TbUniversalWarpTypenameConfig != null)
            {
                return TbUniversalWarpTypenameConfig;
            }
            // The key is "other_tbuniversalwarptypenameconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("other_tbuniversalwarptypenameconfig");
            if (buf == null)
            {
                return null;
            }
            TbUniversalWarpTypenameConfig = new cfg.Other.TbUniversalWarpTypenameConfig(buf);
            return TbUniversalWarpTypenameConfig;
        }
        // ---- TbUniversalWarpConfig ----
        protected cfg.Other.TbUniversalWarpConfig TbUniversalWarpConfig;

        /// <summary>获取 TbUniversalWarpConfig 配置</summary>
        public cfg.Other.TbUniversalWarpConfig GetTbUniversalWarpConfig()
        {
            // The field tested here is declared directly above as protected, so a subclass can
            // read or assign it. If a non-null value is assigned there, this check returns that
            // value and no load happens.
            if (TbUniversalWarpConfig != null)
            {
                return TbUniversalWarpConfig;
            }
            // The key is "other_tbuniversalwarpconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("other_tbuniversalwarpconfig");
            if (buf == null)
            {
                return null;
            }
            // This fills the protected field declared just above. From then on, the field holds
            // the decoded table for the early return.
            TbUniversalWarpConfig = new cfg.Other.TbUniversalWarpConfig(buf);
            return TbUniversalWarpConfig;
        }
        // ---- TbEquipPowerUpConfig ----
        protected cfg.Item.TbEquipPowerUpConfig TbEquipPowerUpConfig;

        /// <summary>获取 TbEquipPowerUpConfig 配置</summary>
        public cfg.Item.TbEquipPowerUpConfig GetTbEquipPowerUpConfig()
        {
            // This field is also declared as protected right above the getter. The check-then-load
            // logic is identical to the other getters.
            if (TbEquipPowerUpConfig != null)
            {
                return TbEquipPowerUpConfig;
            }
            // The key is "item_tbequippowerupconfig". It is shorter than the typename table's key
            // and refers to a separate table.
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbequippowerupconfig");
            if (buf == null)
            {
                return null;
            }
            // A constructor exception here leaves the protected field null, so the next call
            // retries the load.
            TbEquipPowerUpConfig = new cfg.Item.TbEquipPowerUpConfig(buf);
            return TbEquipPowerUpConfig;
        }
        // ---- TbEquipTierUpConfig ----
        protected cfg.Item.TbEquipTierUpConfig TbEquipTierUpConfig;

        /// <summary>获取 TbEquipTierUpConfig 配置</summary>
        public cfg.Item.TbEquipTierUpConfig GetTbEquipTierUpConfig()
        {
            // The field is declared as protected directly above. Once set, it is returned as-is on
            // each call.
            if (TbEquipTierUpConfig != null)
            {
                return TbEquipTierUpConfig;
            }
            // The key is "item_tbequiptierupconfig". It is distinct from the group tier-up key
            // "item_tbequipgrouptierupconfig".
            Bright.Serialization.ByteBuf buf = loadConfigByte("item_tbequiptierupconfig");
            if (buf == null)
            {
                // A null buffer makes this getter return null and leaves the field unset, as in
                // every other getter here.
                return null;
            }
            // After this assignment the tier-up table is cached. Every later call returns it from
            // the check at the top.
            TbEquipTierUpConfig = new cfg.Item.TbEquipTierUpConfig(buf);
            return TbEquipTierUpConfig;
        }
    }
}
