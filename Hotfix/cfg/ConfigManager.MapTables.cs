/*
 * Loads configuration tables on first request and caches them, with one getter per table type.
 * Each getter first returns the table already held in its matching member of this partial class.
 * Otherwise it asks loadConfigByte for a ByteBuf under a lowercase key, passes that buffer to the
 * table's constructor, stores the new table and returns it. When no buffer comes back, the getter
 * returns null and leaves the member empty, so the next call tries the load again. The getters
 * share no state except their own member and never call one another, so they can be used in any
 * order.
 */
using Bright.Serialization;

namespace cfg
{
    public partial class ConfigManager: Manager<ConfigManager>
    {
        /// <summary>
        /// Every getter in this class has this same shape. The key is always the lowercase
        /// qualifier, an underscore, then the lowercase type name: Npc plus TbShipMapConfig gives
        /// npc_tbshipmapconfig. A new getter must keep this rule, because the key is the only value
        /// a getter passes to loadConfigByte.
        /// </summary>
        public Npc.TbShipMapConfig GetTbShipMapConfig()
        {
            // A non-null member means an earlier call already built the table. Returning it skips
            // reading and parsing the bytes, and every later caller gets this one shared instance
            // rather than a copy.
            if (TbShipMapConfig != null)
            {
               return TbShipMapConfig;
            }
            // loadConfigByte is reached only when the member is still null. Once a table has been
            // stored, this method never reads its key again.
            ByteBuf dataBuf = loadConfigByte("npc_tbshipmapconfig");
            // On a null buffer nothing is stored, so the member stays null and the caller must
            // check the result. A later call repeats the load rather than remembering the miss.
            if (dataBuf == null)
            {
                return null;
            }
            
            // The member is assigned only after the constructor returns. If building the table
            // throws, the exception goes to the caller and the member stays null, so a later call
            // retries. The Npc qualifier names the type; the bare name on the left is the member.
            TbShipMapConfig = new Npc.TbShipMapConfig(dataBuf);
            return TbShipMapConfig;
        }
        
        /// <summary>
        /// The key is map_tbencountconfig, from the Map qualifier and TbEncountConfig lowered and
        /// joined by an underscore. The built Map.TbEncountConfig is then returned unchanged on
        /// every later call.
        /// </summary>
        public Map.TbEncountConfig GetTbEncountConfig()
        {
            if (TbEncountConfig != null)
            {
               return TbEncountConfig;
            }
            // Because the key is a plain string, a spelling slip here still compiles. It would
            // only show up when loadConfigByte returns null or bytes meant for another table.
            ByteBuf dataBuf = loadConfigByte("map_tbencountconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbEncountConfig = new Map.TbEncountConfig(dataBuf);
            return TbEncountConfig;
        }
        
        /// <summary>
        /// This getter shares no cache with GetTbEncountConfig. map_tbdungeonencountconfig is a
        /// separate key with a separate member, so loading one table never loads or replaces the
        /// other.
        /// </summary>
        public Map.TbDungeonEncountConfig GetTbDungeonEncountConfig()
        {
            if (TbDungeonEncountConfig != null)
            {
               return TbDungeonEncountConfig;
            }
            ByteBuf dataBuf = loadConfigByte("map_tbdungeonencountconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbDungeonEncountConfig = new Map.TbDungeonEncountConfig(dataBuf);
            return TbDungeonEncountConfig;
        }
        
        /// <summary>
        /// In map_tbmapeffectconfig the word map appears twice: once from the Map qualifier prefix
        /// and once from the type name, which itself contains Map.
        /// </summary>
        public Map.TbMapEffectConfig GetTbMapEffectConfig()
        {
            if (TbMapEffectConfig != null)
            {
               return TbMapEffectConfig;
            }
            ByteBuf dataBuf = loadConfigByte("map_tbmapeffectconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbMapEffectConfig = new Map.TbMapEffectConfig(dataBuf);
            return TbMapEffectConfig;
        }
        
        /// <summary>
        /// The key is map_tbdungeonconfig. A null result only says that loadConfigByte gave no
        /// buffer for that key, and this method cannot tell the caller why.
        /// </summary>
        public Map.TbDungeonConfig GetTbDungeonConfig()
        {
            if (TbDungeonConfig != null)
            {
               return TbDungeonConfig;
            }
            ByteBuf dataBuf = loadConfigByte("map_tbdungeonconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            // The constructor receives the buffer as loadConfigByte returned it. This method does
            // not reset or inspect the buffer's position first.
            TbDungeonConfig = new Map.TbDungeonConfig(dataBuf);
            return TbDungeonConfig;
        }
        
        /// <summary>
        /// The key is map_tbnewmapsetconfig. Whole-name lowering turns the capitals in NewMapSet
        /// into one lowercase run, with no separators inside the type name.
        /// </summary>
        public Map.TbNewMapSetConfig GetTbNewMapSetConfig()
        {
            if (TbNewMapSetConfig != null)
            {
               return TbNewMapSetConfig;
            }
            ByteBuf dataBuf = loadConfigByte("map_tbnewmapsetconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbNewMapSetConfig = new Map.TbNewMapSetConfig(dataBuf);
            return TbNewMapSetConfig;
        }
        
        /// <summary>
        /// Title tables take the title_ prefix. So Title.TbTitleMapConfig is read from
        /// title_tbtitlemapconfig, even though its name also contains Map; the qualifier, not the
        /// type name, decides the prefix.
        /// </summary>
        public Title.TbTitleMapConfig GetTbTitleMapConfig()
        {
            if (TbTitleMapConfig != null)
            {
               return TbTitleMapConfig;
            }
            ByteBuf dataBuf = loadConfigByte("title_tbtitlemapconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbTitleMapConfig = new Title.TbTitleMapConfig(dataBuf);
            return TbTitleMapConfig;
        }
        
        /// <summary>
        /// The key is title_tbtitlegetsconfig. This member is separate from the TbTitleMapConfig
        /// one, so the two Title tables load and fail on their own.
        /// </summary>
        public Title.TbTitleGetsConfig GetTbTitleGetsConfig()
        {
            if (TbTitleGetsConfig != null)
            {
               return TbTitleGetsConfig;
            }
            ByteBuf dataBuf = loadConfigByte("title_tbtitlegetsconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbTitleGetsConfig = new Title.TbTitleGetsConfig(dataBuf);
            return TbTitleGetsConfig;
        }
        
        /// <summary>
        /// Player.TbExpConfig is the only Player table in this file. Its key player_tbexpconfig
        /// follows the same qualifier rule as every other getter.
        /// </summary>
        public Player.TbExpConfig GetTbExpConfig()
        {
            if (TbExpConfig != null)
            {
               return TbExpConfig;
            }
            ByteBuf dataBuf = loadConfigByte("player_tbexpconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbExpConfig = new Player.TbExpConfig(dataBuf);
            return TbExpConfig;
        }
        
        /// <summary>
        /// The four recharge tables under Other each have their own key and member. Fetching
        /// TbRechargeConfig therefore does not fill TbRechargeBaseConfig, and each needs its own
        /// first call.
        /// </summary>
        public Other.TbRechargeBaseConfig GetTbRechargeBaseConfig()
        {
            if (TbRechargeBaseConfig != null)
            {
               return TbRechargeBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbrechargebaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbRechargeBaseConfig = new Other.TbRechargeBaseConfig(dataBuf);
            return TbRechargeBaseConfig;
        }
        
        /// <summary>
        /// The key is other_tbrechargeconfig. A caller that needs both this table and the base
        /// table must null-check each result, since either load can miss alone.
        /// </summary>
        public Other.TbRechargeConfig GetTbRechargeConfig()
        {
            if (TbRechargeConfig != null)
            {
               return TbRechargeConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbrechargeconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbRechargeConfig = new Other.TbRechargeConfig(dataBuf);
            return TbRechargeConfig;
        }
        
        /// <summary>
        /// The key is other_tbrechargeshopconfig, and the result is cached only when the buffer
        /// exists.
        /// </summary>
        public Other.TbRechargeShopConfig GetTbRechargeShopConfig()
        {
            if (TbRechargeShopConfig != null)
            {
               return TbRechargeShopConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbrechargeshopconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbRechargeShopConfig = new Other.TbRechargeShopConfig(dataBuf);
            return TbRechargeShopConfig;
        }
        
        /// <summary>
        /// The key is other_tbrechargeshowconfig. Shop and Show differ by one letter in the type
        /// name and so also in the key, which a copied getter can easily get wrong.
        /// </summary>
        public Other.TbRechargeShowConfig GetTbRechargeShowConfig()
        {
            if (TbRechargeShowConfig != null)
            {
               return TbRechargeShowConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbrechargeshowconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbRechargeShowConfig = new Other.TbRechargeShowConfig(dataBuf);
            return TbRechargeShowConfig;
        }
        
        /// <summary>
        /// The key pet_tbpetskysoncountconfig comes from lowering the whole name, so the capital S
        /// in Son leaves no trace in the key.
        /// </summary>
        public Pet.TbPetskySonCountConfig GetTbPetskySonCountConfig()
        {
            if (TbPetskySonCountConfig != null)
            {
               return TbPetskySonCountConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetskysoncountconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetskySonCountConfig = new Pet.TbPetskySonCountConfig(dataBuf);
            return TbPetskySonCountConfig;
        }
        
        /// <summary>
        /// This is the first of three pet reset tables, each cached alone. Here the key is
        /// pet_tbpetresetpriceconfig.
        /// </summary>
        public Pet.TbPetResetPriceConfig GetTbPetResetPriceConfig()
        {
            if (TbPetResetPriceConfig != null)
            {
               return TbPetResetPriceConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetresetpriceconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetResetPriceConfig = new Pet.TbPetResetPriceConfig(dataBuf);
            return TbPetResetPriceConfig;
        }
        
        /// <summary>
        /// The key is pet_tbpetresetbaseconfig. Its member is filled only by this getter, however
        /// the other reset tables were loaded.
        /// </summary>
        public Pet.TbPetResetBaseConfig GetTbPetResetBaseConfig()
        {
            if (TbPetResetBaseConfig != null)
            {
               return TbPetResetBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetresetbaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetResetBaseConfig = new Pet.TbPetResetBaseConfig(dataBuf);
            return TbPetResetBaseConfig;
        }
        
        /// <summary>
        /// The key is pet_tbpetresetrateconfig. If the buffer is missing, callers get null even
        /// when the price and base tables loaded.
        /// </summary>
        public Pet.TbPetResetRateConfig GetTbPetResetRateConfig()
        {
            if (TbPetResetRateConfig != null)
            {
               return TbPetResetRateConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetresetrateconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetResetRateConfig = new Pet.TbPetResetRateConfig(dataBuf);
            return TbPetResetRateConfig;
        }
        
        /// <summary>
        /// The key is pet_tbpetdamageconfig. Once it is built, every damage lookup made through
        /// this getter uses the same table object.
        /// </summary>
        public Pet.TbPetDamageConfig GetTbPetDamageConfig()
        {
            if (TbPetDamageConfig != null)
            {
               return TbPetDamageConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetdamageconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetDamageConfig = new Pet.TbPetDamageConfig(dataBuf);
            return TbPetDamageConfig;
        }
        
        /// <summary>
        /// The name is kept exactly as Bouns in both the type and the key
        /// pet_tbpetattributebounsconfig. Renaming one without the other would split the link
        /// between them.
        /// </summary>
        public Pet.TbPetAttributeBounsConfig GetTbPetAttributeBounsConfig()
        {
            if (TbPetAttributeBounsConfig != null)
            {
               return TbPetAttributeBounsConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetattributebounsconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetAttributeBounsConfig = new Pet.TbPetAttributeBounsConfig(dataBuf);
            return TbPetAttributeBounsConfig;
        }
        
        /// <summary>
        /// The key is pet_tbpetadvattrbaseconfig, the first of three AdvAttr tables under Pet that
        /// load independently.
        /// </summary>
        public Pet.TbPetAdvAttrBaseConfig GetTbPetAdvAttrBaseConfig()
        {
            if (TbPetAdvAttrBaseConfig != null)
            {
               return TbPetAdvAttrBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetadvattrbaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetAdvAttrBaseConfig = new Pet.TbPetAdvAttrBaseConfig(dataBuf);
            return TbPetAdvAttrBaseConfig;
        }
        
        /// <summary>
        /// The key is pet_tbpetadvattralistconfig. Lowering joins the A and List parts, so the key
        /// reads attralist.
        /// </summary>
        public Pet.TbPetAdvAttrAListConfig GetTbPetAdvAttrAListConfig()
        {
            if (TbPetAdvAttrAListConfig != null)
            {
               return TbPetAdvAttrAListConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetadvattralistconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetAdvAttrAListConfig = new Pet.TbPetAdvAttrAListConfig(dataBuf);
            return TbPetAdvAttrAListConfig;
        }
        
        /// <summary>
        /// The key is pet_tbpetadvattrapoolconfig, built the same way as the AList key. The two
        /// tables still sit in different members.
        /// </summary>
        public Pet.TbPetAdvAttrAPoolConfig GetTbPetAdvAttrAPoolConfig()
        {
            if (TbPetAdvAttrAPoolConfig != null)
            {
               return TbPetAdvAttrAPoolConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetadvattrapoolconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetAdvAttrAPoolConfig = new Pet.TbPetAdvAttrAPoolConfig(dataBuf);
            return TbPetAdvAttrAPoolConfig;
        }
        
        /// <summary>
        /// The key is pet_tbpetpotentialbaseconfig. A failed load leaves this member null without
        /// touching the attr table below.
        /// </summary>
        public Pet.TbPetPotentialBaseConfig GetTbPetPotentialBaseConfig()
        {
            if (TbPetPotentialBaseConfig != null)
            {
               return TbPetPotentialBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetpotentialbaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetPotentialBaseConfig = new Pet.TbPetPotentialBaseConfig(dataBuf);
            return TbPetPotentialBaseConfig;
        }
        
        /// <summary>
        /// The key is pet_tbpetpotentialattrconfig, and the table is decoded at most once after a
        /// successful load.
        /// </summary>
        public Pet.TbPetPotentialAttrConfig GetTbPetPotentialAttrConfig()
        {
            if (TbPetPotentialAttrConfig != null)
            {
               return TbPetPotentialAttrConfig;
            }
            ByteBuf dataBuf = loadConfigByte("pet_tbpetpotentialattrconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetPotentialAttrConfig = new Pet.TbPetPotentialAttrConfig(dataBuf);
            return TbPetPotentialAttrConfig;
        }
        
        /// <summary>
        /// Active tables use the active_ prefix. This one reads active_tbvipcardconfig and caches
        /// Active.TbVipCardConfig.
        /// </summary>
        public Active.TbVipCardConfig GetTbVipCardConfig()
        {
            if (TbVipCardConfig != null)
            {
               return TbVipCardConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbvipcardconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbVipCardConfig = new Active.TbVipCardConfig(dataBuf);
            return TbVipCardConfig;
        }
        
        /// <summary>
        /// The key is active_tbadvvipcardconfig. It is a different key and member from the plain
        /// VipCard table, though the names differ only by the Adv part.
        /// </summary>
        public Active.TbAdvVipCardConfig GetTbAdvVipCardConfig()
        {
            if (TbAdvVipCardConfig != null)
            {
               return TbAdvVipCardConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbadvvipcardconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbAdvVipCardConfig = new Active.TbAdvVipCardConfig(dataBuf);
            return TbAdvVipCardConfig;
        }
        
        /// <summary>
        /// Digits survive lowering unchanged, so New7Day becomes new7day in the key
        /// active_tbnew7dayscoreawardconfig.
        /// </summary>
        public Active.TbNew7DayScoreAwardConfig GetTbNew7DayScoreAwardConfig()
        {
            if (TbNew7DayScoreAwardConfig != null)
            {
               return TbNew7DayScoreAwardConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbnew7dayscoreawardconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbNew7DayScoreAwardConfig = new Active.TbNew7DayScoreAwardConfig(dataBuf);
            return TbNew7DayScoreAwardConfig;
        }
        
        /// <summary>
        /// The word Day appears twice in the type name and so also in
        /// active_tbnew7daydaytaskinfoconfig. The key must match that doubled spelling.
        /// </summary>
        public Active.TbNew7DayDayTaskInfoConfig GetTbNew7DayDayTaskInfoConfig()
        {
            if (TbNew7DayDayTaskInfoConfig != null)
            {
               return TbNew7DayDayTaskInfoConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbnew7daydaytaskinfoconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbNew7DayDayTaskInfoConfig = new Active.TbNew7DayDayTaskInfoConfig(dataBuf);
            return TbNew7DayDayTaskInfoConfig;
        }
        
        /// <summary>
        /// The key is active_tbdailyactivityawardconfig, the first of three daily activity tables
        /// cached separately.
        /// </summary>
        public Active.TbDailyActivityAwardConfig GetTbDailyActivityAwardConfig()
        {
            if (TbDailyActivityAwardConfig != null)
            {
               return TbDailyActivityAwardConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbdailyactivityawardconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbDailyActivityAwardConfig = new Active.TbDailyActivityAwardConfig(dataBuf);
            return TbDailyActivityAwardConfig;
        }
        
        /// <summary>
        /// The key is active_tbdailyactivitytaskconfig. Loading this table does not load the task
        /// type base table that follows.
        /// </summary>
        public Active.TbDailyActivityTaskConfig GetTbDailyActivityTaskConfig()
        {
            if (TbDailyActivityTaskConfig != null)
            {
               return TbDailyActivityTaskConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbdailyactivitytaskconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbDailyActivityTaskConfig = new Active.TbDailyActivityTaskConfig(dataBuf);
            return TbDailyActivityTaskConfig;
        }
        
        /// <summary>
        /// This has the longest key here, active_tbdailyactivitytasktypebaseconfig. It still
        /// follows the same qualifier-plus-lowered-name rule.
        /// </summary>
        public Active.TbDailyActivityTaskTypeBaseConfig GetTbDailyActivityTaskTypeBaseConfig()
        {
            if (TbDailyActivityTaskTypeBaseConfig != null)
            {
               return TbDailyActivityTaskTypeBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbdailyactivitytasktypebaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbDailyActivityTaskTypeBaseConfig = new Active.TbDailyActivityTaskTypeBaseConfig(dataBuf);
            return TbDailyActivityTaskTypeBaseConfig;
        }
        
        /// <summary>
        /// The key is other_tbcommonrewardconfig. The same cached instance goes to every caller, so
        /// a change made through one caller is seen by all.
        /// </summary>
        public Other.TbCommonRewardConfig GetTbCommonRewardConfig()
        {
            if (TbCommonRewardConfig != null)
            {
               return TbCommonRewardConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbcommonrewardconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbCommonRewardConfig = new Other.TbCommonRewardConfig(dataBuf);
            return TbCommonRewardConfig;
        }
        
        /// <summary>
        /// This dungeon table sits under Other, so its key is other_tbdungeonenterconfig rather
        /// than one with a map_ prefix. The qualifier decides the prefix, whatever the type name
        /// says.
        /// </summary>
        public Other.TbDungeonEnterConfig GetTbDungeonEnterConfig()
        {
            if (TbDungeonEnterConfig != null)
            {
               return TbDungeonEnterConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbdungeonenterconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbDungeonEnterConfig = new Other.TbDungeonEnterConfig(dataBuf);
            return TbDungeonEnterConfig;
        }
        
        /// <summary>
        /// Although the name starts with Pet, the Other qualifier gives the key
        /// other_tbpetsacrificebaseconfig, not a pet_ key.
        /// </summary>
        public Other.TbPetSacrificeBaseConfig GetTbPetSacrificeBaseConfig()
        {
            if (TbPetSacrificeBaseConfig != null)
            {
               return TbPetSacrificeBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbpetsacrificebaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetSacrificeBaseConfig = new Other.TbPetSacrificeBaseConfig(dataBuf);
            return TbPetSacrificeBaseConfig;
        }
        
        /// <summary>
        /// The name is kept as Solt in both the type and the key other_tbpetsoltrandpoolconfig, and
        /// the two must stay in step.
        /// </summary>
        public Other.TbPetSoltRandPoolConfig GetTbPetSoltRandPoolConfig()
        {
            if (TbPetSoltRandPoolConfig != null)
            {
               return TbPetSoltRandPoolConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbpetsoltrandpoolconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetSoltRandPoolConfig = new Other.TbPetSoltRandPoolConfig(dataBuf);
            return TbPetSoltRandPoolConfig;
        }
        
        /// <summary>
        /// The key is other_tbpetjkpoollistconfig. The capital JK is lowered to jk, like every
        /// other capital in the name.
        /// </summary>
        public Other.TbPetJKPoolListConfig GetTbPetJKPoolListConfig()
        {
            if (TbPetJKPoolListConfig != null)
            {
               return TbPetJKPoolListConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbpetjkpoollistconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetJKPoolListConfig = new Other.TbPetJKPoolListConfig(dataBuf);
            return TbPetJKPoolListConfig;
        }
        
        /// <summary>
        /// The key is other_tbpetykpoollistconfig. It is cached apart from the JK, PK and Drow pool
        /// list tables, which have the same shape.
        /// </summary>
        public Other.TbPetYKPoolListConfig GetTbPetYKPoolListConfig()
        {
            if (TbPetYKPoolListConfig != null)
            {
               return TbPetYKPoolListConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbpetykpoollistconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetYKPoolListConfig = new Other.TbPetYKPoolListConfig(dataBuf);
            return TbPetYKPoolListConfig;
        }
        
        /// <summary>
        /// The key is other_tbpetpkpoollistconfig. A null here does not affect the other pool list
        /// members.
        /// </summary>
        public Other.TbPetPKPoolListConfig GetTbPetPKPoolListConfig()
        {
            if (TbPetPKPoolListConfig != null)
            {
               return TbPetPKPoolListConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbpetpkpoollistconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetPKPoolListConfig = new Other.TbPetPKPoolListConfig(dataBuf);
            return TbPetPKPoolListConfig;
        }
        
        /// <summary>
        /// The name is kept as Drow in both the type and the key other_tbpetdrowpoollistconfig.
        /// </summary>
        public Other.TbPetDrowPoolListConfig GetTbPetDrowPoolListConfig()
        {
            if (TbPetDrowPoolListConfig != null)
            {
               return TbPetDrowPoolListConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbpetdrowpoollistconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbPetDrowPoolListConfig = new Other.TbPetDrowPoolListConfig(dataBuf);
            return TbPetDrowPoolListConfig;
        }
        
        /// <summary>
        /// The key is active_tbfirstrechargeconfig. This Active table is unrelated to the Other
        /// recharge tables above, since it has its own qualifier, key and member.
        /// </summary>
        public Active.TbFirstRechargeConfig GetTbFirstRechargeConfig()
        {
            if (TbFirstRechargeConfig != null)
            {
               return TbFirstRechargeConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbfirstrechargeconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFirstRechargeConfig = new Active.TbFirstRechargeConfig(dataBuf);
            return TbFirstRechargeConfig;
        }
        
        /// <summary>
        /// The key is active_tbtotalrechargebaseconfig. The base table and the total table below
        /// are loaded by separate calls.
        /// </summary>
        public Active.TbTotalRechargeBaseConfig GetTbTotalRechargeBaseConfig()
        {
            if (TbTotalRechargeBaseConfig != null)
            {
               return TbTotalRechargeBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbtotalrechargebaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbTotalRechargeBaseConfig = new Active.TbTotalRechargeBaseConfig(dataBuf);
            return TbTotalRechargeBaseConfig;
        }
        
        /// <summary>
        /// The key is active_tbtotalrechargeconfig. Both results may be null on their own, so
        /// callers using both tables check each one.
        /// </summary>
        public Active.TbTotalRechargeConfig GetTbTotalRechargeConfig()
        {
            if (TbTotalRechargeConfig != null)
            {
               return TbTotalRechargeConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbtotalrechargeconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbTotalRechargeConfig = new Active.TbTotalRechargeConfig(dataBuf);
            return TbTotalRechargeConfig;
        }
        
        /// <summary>
        /// The key is active_tbinvestconfig. After the first successful call, later calls return at
        /// once without touching loadConfigByte.
        /// </summary>
        public Active.TbInvestConfig GetTbInvestConfig()
        {
            if (TbInvestConfig != null)
            {
               return TbInvestConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbinvestconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbInvestConfig = new Active.TbInvestConfig(dataBuf);
            return TbInvestConfig;
        }
        
        /// <summary>
        /// The key is active_tblayerboxbaseconfig. The tb prefix and layerbox run together after
        /// lowering, giving tblayerbox.
        /// </summary>
        public Active.TbLayerBoxBaseConfig GetTbLayerBoxBaseConfig()
        {
            if (TbLayerBoxBaseConfig != null)
            {
               return TbLayerBoxBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tblayerboxbaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbLayerBoxBaseConfig = new Active.TbLayerBoxBaseConfig(dataBuf);
            return TbLayerBoxBaseConfig;
        }
        
        /// <summary>
        /// The key is active_tblayerboxlayerconfig, with layer appearing twice as it does in the
        /// type name.
        /// </summary>
        public Active.TbLayerBoxLayerConfig GetTbLayerBoxLayerConfig()
        {
            if (TbLayerBoxLayerConfig != null)
            {
               return TbLayerBoxLayerConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tblayerboxlayerconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbLayerBoxLayerConfig = new Active.TbLayerBoxLayerConfig(dataBuf);
            return TbLayerBoxLayerConfig;
        }
        
        /// <summary>
        /// The key is active_tbeastereggbaseconfig, the first of three EasterEgg tables, each with
        /// its own member.
        /// </summary>
        public Active.TbEasterEggBaseConfig GetTbEasterEggBaseConfig()
        {
            if (TbEasterEggBaseConfig != null)
            {
               return TbEasterEggBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbeastereggbaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbEasterEggBaseConfig = new Active.TbEasterEggBaseConfig(dataBuf);
            return TbEasterEggBaseConfig;
        }
        
        /// <summary>
        /// The key is active_tbeasteregglayerconfig. Loading the base table does not fill this
        /// member.
        /// </summary>
        public Active.TbEasterEggLayerConfig GetTbEasterEggLayerConfig()
        {
            if (TbEasterEggLayerConfig != null)
            {
               return TbEasterEggLayerConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbeasteregglayerconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbEasterEggLayerConfig = new Active.TbEasterEggLayerConfig(dataBuf);
            return TbEasterEggLayerConfig;
        }
        
        /// <summary>
        /// The key is active_tbeastereggshopconfig. A missing buffer yields null here while the
        /// other EasterEgg tables may still be cached.
        /// </summary>
        public Active.TbEasterEggShopConfig GetTbEasterEggShopConfig()
        {
            if (TbEasterEggShopConfig != null)
            {
               return TbEasterEggShopConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbeastereggshopconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbEasterEggShopConfig = new Active.TbEasterEggShopConfig(dataBuf);
            return TbEasterEggShopConfig;
        }
        
        /// <summary>
        /// This family-named table sits under Other, so its key is other_tbfamilyexpandconfig and
        /// not a family_ key.
        /// </summary>
        public Other.TbFamilyExpandConfig GetTbFamilyExpandConfig()
        {
            if (TbFamilyExpandConfig != null)
            {
               return TbFamilyExpandConfig;
            }
            ByteBuf dataBuf = loadConfigByte("other_tbfamilyexpandconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFamilyExpandConfig = new Other.TbFamilyExpandConfig(dataBuf);
            return TbFamilyExpandConfig;
        }
        
        /// <summary>
        /// Family tables use the family_ prefix. This one reads family_tbfamilybaseconfig, giving
        /// the word family twice in the key.
        /// </summary>
        public Family.TbFamilyBaseConfig GetTbFamilyBaseConfig()
        {
            if (TbFamilyBaseConfig != null)
            {
               return TbFamilyBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("family_tbfamilybaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFamilyBaseConfig = new Family.TbFamilyBaseConfig(dataBuf);
            return TbFamilyBaseConfig;
        }
        
        /// <summary>
        /// The key is family_tbfamilylevelconfig. The table is built once and then shared by all
        /// callers.
        /// </summary>
        public Family.TbFamilyLevelConfig GetTbFamilyLevelConfig()
        {
            if (TbFamilyLevelConfig != null)
            {
               return TbFamilyLevelConfig;
            }
            ByteBuf dataBuf = loadConfigByte("family_tbfamilylevelconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFamilyLevelConfig = new Family.TbFamilyLevelConfig(dataBuf);
            return TbFamilyLevelConfig;
        }
        
        /// <summary>
        /// The key is family_tbfamilytrialpublicconfig. The trial public, member and boss tables
        /// are each loaded by their own getter.
        /// </summary>
        public Family.TbFamilyTrialPublicConfig GetTbFamilyTrialPublicConfig()
        {
            if (TbFamilyTrialPublicConfig != null)
            {
               return TbFamilyTrialPublicConfig;
            }
            ByteBuf dataBuf = loadConfigByte("family_tbfamilytrialpublicconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFamilyTrialPublicConfig = new Family.TbFamilyTrialPublicConfig(dataBuf);
            return TbFamilyTrialPublicConfig;
        }
        
        /// <summary>
        /// The key is family_tbfamilytrialmemberconfig. If it fails, this member stays null while
        /// the trial public table may already be cached.
        /// </summary>
        public Family.TbFamilyTrialMemberConfig GetTbFamilyTrialMemberConfig()
        {
            if (TbFamilyTrialMemberConfig != null)
            {
               return TbFamilyTrialMemberConfig;
            }
            ByteBuf dataBuf = loadConfigByte("family_tbfamilytrialmemberconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFamilyTrialMemberConfig = new Family.TbFamilyTrialMemberConfig(dataBuf);
            return TbFamilyTrialMemberConfig;
        }
        
        /// <summary>
        /// The key is family_tbfamilybrawlconfig. Its construction happens only on the first call
        /// that finds a buffer.
        /// </summary>
        public Family.TbFamilyBrawlConfig GetTbFamilyBrawlConfig()
        {
            if (TbFamilyBrawlConfig != null)
            {
               return TbFamilyBrawlConfig;
            }
            ByteBuf dataBuf = loadConfigByte("family_tbfamilybrawlconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFamilyBrawlConfig = new Family.TbFamilyBrawlConfig(dataBuf);
            return TbFamilyBrawlConfig;
        }
        
        /// <summary>
        /// The key is family_tbfamilytrialbossconfig, the last of the Family tables in this file.
        /// </summary>
        public Family.TbFamilyTrialBossConfig GetTbFamilyTrialBossConfig()
        {
            if (TbFamilyTrialBossConfig != null)
            {
               return TbFamilyTrialBossConfig;
            }
            ByteBuf dataBuf = loadConfigByte("family_tbfamilytrialbossconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFamilyTrialBossConfig = new Family.TbFamilyTrialBossConfig(dataBuf);
            return TbFamilyTrialBossConfig;
        }
        
        /// <summary>
        /// The key is active_tbfruityboxbaseconfig, the first of five FruityBox tables, each cached
        /// in its own member.
        /// </summary>
        public Active.TbFruityBoxBaseConfig GetTbFruityBoxBaseConfig()
        {
            if (TbFruityBoxBaseConfig != null)
            {
               return TbFruityBoxBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbfruityboxbaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFruityBoxBaseConfig = new Active.TbFruityBoxBaseConfig(dataBuf);
            return TbFruityBoxBaseConfig;
        }
        
        /// <summary>
        /// The key is active_tbfruityboxfruityconfig. Fruity appears twice in it, as in the type
        /// name.
        /// </summary>
        public Active.TbFruityBoxFruityConfig GetTbFruityBoxFruityConfig()
        {
            if (TbFruityBoxFruityConfig != null)
            {
               return TbFruityBoxFruityConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbfruityboxfruityconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFruityBoxFruityConfig = new Active.TbFruityBoxFruityConfig(dataBuf);
            return TbFruityBoxFruityConfig;
        }
        
        /// <summary>
        /// The key is active_tbfruityboxluckyconfig. A null buffer leaves this member empty and the
        /// next call retries.
        /// </summary>
        public Active.TbFruityBoxLuckyConfig GetTbFruityBoxLuckyConfig()
        {
            if (TbFruityBoxLuckyConfig != null)
            {
               return TbFruityBoxLuckyConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbfruityboxluckyconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFruityBoxLuckyConfig = new Active.TbFruityBoxLuckyConfig(dataBuf);
            return TbFruityBoxLuckyConfig;
        }
        
        /// <summary>
        /// The key is active_tbfruityboxlayoutconfig. Asking for the layout does not load the base
        /// or shop tables.
        /// </summary>
        public Active.TbFruityBoxLayoutConfig GetTbFruityBoxLayoutConfig()
        {
            if (TbFruityBoxLayoutConfig != null)
            {
               return TbFruityBoxLayoutConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbfruityboxlayoutconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFruityBoxLayoutConfig = new Active.TbFruityBoxLayoutConfig(dataBuf);
            return TbFruityBoxLayoutConfig;
        }
        
        /// <summary>
        /// The key is active_tbfruityboxshopconfig. Like the other shop getters, it returns the
        /// shared cached table once one has been built.
        /// </summary>
        public Active.TbFruityBoxShopConfig GetTbFruityBoxShopConfig()
        {
            if (TbFruityBoxShopConfig != null)
            {
               return TbFruityBoxShopConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbfruityboxshopconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbFruityBoxShopConfig = new Active.TbFruityBoxShopConfig(dataBuf);
            return TbFruityBoxShopConfig;
        }
        
        /// <summary>
        /// Item tables use the item_ prefix. This one reads item_tbgembaseconfig, the first of
        /// three gem tables.
        /// </summary>
        public Item.TbGemBaseConfig GetTbGemBaseConfig()
        {
            if (TbGemBaseConfig != null)
            {
               return TbGemBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("item_tbgembaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbGemBaseConfig = new Item.TbGemBaseConfig(dataBuf);
            return TbGemBaseConfig;
        }
        
        /// <summary>
        /// The key is item_tbgemlvidsconfig. Lowering turns LvIds into lvids.
        /// </summary>
        public Item.TbGemLvIdsConfig GetTbGemLvIdsConfig()
        {
            if (TbGemLvIdsConfig != null)
            {
               return TbGemLvIdsConfig;
            }
            ByteBuf dataBuf = loadConfigByte("item_tbgemlvidsconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbGemLvIdsConfig = new Item.TbGemLvIdsConfig(dataBuf);
            return TbGemLvIdsConfig;
        }
        
        /// <summary>
        /// The key is item_tbgemcostconfig. Its member is set only by this getter and only after a
        /// successful build.
        /// </summary>
        public Item.TbGemCostConfig GetTbGemCostConfig()
        {
            if (TbGemCostConfig != null)
            {
               return TbGemCostConfig;
            }
            ByteBuf dataBuf = loadConfigByte("item_tbgemcostconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbGemCostConfig = new Item.TbGemCostConfig(dataBuf);
            return TbGemCostConfig;
        }
        
        /// <summary>
        /// Skill tables use the skill_ prefix. This one reads skill_tbmagicdamagebaseconfig.
        /// </summary>
        public Skill.TbMagicDamageBaseConfig GetTbMagicDamageBaseConfig()
        {
            if (TbMagicDamageBaseConfig != null)
            {
               return TbMagicDamageBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("skill_tbmagicdamagebaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbMagicDamageBaseConfig = new Skill.TbMagicDamageBaseConfig(dataBuf);
            return TbMagicDamageBaseConfig;
        }
        
        /// <summary>
        /// The key is skill_tbmagicdamagecalconfig. It is cached separately from the base table, so
        /// each needs its own first call.
        /// </summary>
        public Skill.TbMagicDamageCalConfig GetTbMagicDamageCalConfig()
        {
            if (TbMagicDamageCalConfig != null)
            {
               return TbMagicDamageCalConfig;
            }
            ByteBuf dataBuf = loadConfigByte("skill_tbmagicdamagecalconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbMagicDamageCalConfig = new Skill.TbMagicDamageCalConfig(dataBuf);
            return TbMagicDamageCalConfig;
        }
        
        /// <summary>
        /// The key is active_tbapexbaseconfig. Like every getter here, it returns either the cached
        /// table, a newly built one, or null when no buffer is found.
        /// </summary>
        public Active.TbApexBaseConfig GetTbApexBaseConfig()
        {
            if (TbApexBaseConfig != null)
            {
               return TbApexBaseConfig;
            }
            ByteBuf dataBuf = loadConfigByte("active_tbapexbaseconfig");
            if (dataBuf == null)
            {
                return null;
            }
            
            TbApexBaseConfig = new Active.TbApexBaseConfig(dataBuf);
            return TbApexBaseConfig;
        }
    }
}
