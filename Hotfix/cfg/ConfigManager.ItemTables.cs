/*
 * Loads binary configuration tables on demand and keeps each one after its first load, with one
 * getter per table. Each getter checks its own cached field. Only while that field is null does it
 * read a byte buffer through loadConfigByte, using a lowercase key made from the table's namespace
 * segment and class name. It then builds the table object from that buffer and stores it, so later
 * calls return the stored instance without reading again. A missing buffer makes the getter return
 * null and leaves the field unset, so the next call tries again; the getters share no state and
 * can be called in any order.
 */
namespace cfg
{
public partial class ConfigManager : Manager<ConfigManager>
{
    /// <summary>
    /// Returns the cached mid-name table, building it on first use. Every getter below follows
    /// these same steps, each with its own field and key.
    /// </summary>
    public cfg.Player.TbNameMidConfig GetTbNameMidConfig()
    {
        // The null check is the whole cache test. Once this table has been assigned, the branch is
        // skipped and no further reads happen for it.
        if (TbNameMidConfig == null)
        {
            // The key is the lowercase namespace segment, an underscore, then the lowercase class
            // name. For example, cfg.Player.TbNameMidConfig gives player_tbnamemidconfig.
            var _byteBuf = loadConfigByte("player_tbnamemidconfig"); 
            // A null buffer returns before anything is stored. The field stays null and a later
            // call attempts the load again, so the failure is not cached; callers must handle a
            // null result.
            if (_byteBuf == null)
                return null;
            
            // The field is assigned only after the constructor returns. If construction throws,
            // the exception reaches the caller, the field remains null, and the next call retries.
            TbNameMidConfig = new cfg.Player.TbNameMidConfig(_byteBuf);        
        }
        // The first successful call and all later ones return the same instance, so every caller
        // shares one table object.
        return TbNameMidConfig;
    }
    
    /// <summary>
    /// Kept apart from the mid-name table, with its own field and the key player_tbnameendconfig.
    /// Loading either of the two does not load the other.
    /// </summary>
    public cfg.Player.TbNameEndConfig GetTbNameEndConfig()
    {
        if (TbNameEndConfig == null)
        {
            var _byteBuf = loadConfigByte("player_tbnameendconfig"); 
            if (_byteBuf == null)
                return null;
            
            // Reached only with a non-null buffer, so this getter never passes null to the table
            // constructor.
            TbNameEndConfig = new cfg.Player.TbNameEndConfig(_byteBuf);        
        }
        return TbNameEndConfig;
    }
    
    /// <summary>
    /// The namespace HpMpPool becomes the prefix hpmppool, so the whole segment is lowercased, not
    /// just its first letter; the key is hpmppool_tbhpmppoolnoticeconfig.
    /// </summary>
    public cfg.HpMpPool.TbHpMpPoolNoticeConfig GetTbHpMpPoolNoticeConfig()
    {
        if (TbHpMpPoolNoticeConfig == null)
        {
            var _byteBuf = loadConfigByte("hpmppool_tbhpmppoolnoticeconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbHpMpPoolNoticeConfig = new cfg.HpMpPool.TbHpMpPoolNoticeConfig(_byteBuf);        
        }
        return TbHpMpPoolNoticeConfig;
    }
    
    /// <summary>
    /// Item getters share the item_ prefix. This one reads item_tbitemconfig and keeps returning
    /// null for as long as that buffer is unavailable.
    /// </summary>
    public cfg.Item.TbItemConfig GetTbItemConfig()
    {
        if (TbItemConfig == null)
        {
            // Nothing is cached yet at this point; the field is written only after the buffer
            // check passes.
            var _byteBuf = loadConfigByte("item_tbitemconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbItemConfig = new cfg.Item.TbItemConfig(_byteBuf);        
        }
        return TbItemConfig;
    }
    
    /// <summary>
    /// Reads item_tbitemtypeconfig. It does not depend on the item table, so either of the two may
    /// be loaded first.
    /// </summary>
    public cfg.Item.TbItemTypeConfig GetTbItemTypeConfig()
    {
        if (TbItemTypeConfig == null)
        {
            var _byteBuf = loadConfigByte("item_tbitemtypeconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbItemTypeConfig = new cfg.Item.TbItemTypeConfig(_byteBuf);        
        }
        return TbItemTypeConfig;
    }
    
    /// <summary>
    /// Reads item_tbitemwearconfig. The buffer goes whole to the constructor, and this getter does
    /// no parsing of its own.
    /// </summary>
    public cfg.Item.TbItemWearConfig GetTbItemWearConfig()
    {
        if (TbItemWearConfig == null)
        {
            var _byteBuf = loadConfigByte("item_tbitemwearconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbItemWearConfig = new cfg.Item.TbItemWearConfig(_byteBuf);        
        }
        return TbItemWearConfig;
    }
    
    /// <summary>
    /// Reads item_tbitemresourceconfig. Once the table is built, a repeat call costs only the null
    /// check on its field.
    /// </summary>
    public cfg.Item.TbItemResourceConfig GetTbItemResourceConfig()
    {
        if (TbItemResourceConfig == null)
        {
            var _byteBuf = loadConfigByte("item_tbitemresourceconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbItemResourceConfig = new cfg.Item.TbItemResourceConfig(_byteBuf);        
        }
        return TbItemResourceConfig;
    }
    
    /// <summary>
    /// The only Currency table here, read from currency_tbcurrencytypeconfig; its prefix follows
    /// the same lowercasing rule as the others.
    /// </summary>
    public cfg.Currency.TbCurrencyTypeConfig GetTbCurrencyTypeConfig()
    {
        if (TbCurrencyTypeConfig == null)
        {
            var _byteBuf = loadConfigByte("currency_tbcurrencytypeconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbCurrencyTypeConfig = new cfg.Currency.TbCurrencyTypeConfig(_byteBuf);        
        }
        return TbCurrencyTypeConfig;
    }
    
    /// <summary>
    /// The key pet_tbpetmutationheloconfig is built from the class name exactly as spelled,
    /// lowercased with no other change.
    /// </summary>
    public cfg.Pet.TbPetMutationHeloConfig GetTbPetMutationHeloConfig()
    {
        if (TbPetMutationHeloConfig == null)
        {
            var _byteBuf = loadConfigByte("pet_tbpetmutationheloconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbPetMutationHeloConfig = new cfg.Pet.TbPetMutationHeloConfig(_byteBuf);        
        }
        return TbPetMutationHeloConfig;
    }
    
    /// <summary>
    /// Reads pet_tbpetrandattrrateconfig. A null buffer is not remembered, so every call made while
    /// it is absent repeats the read.
    /// </summary>
    public cfg.Pet.TbPetRandAttrRateConfig GetTbPetRandAttrRateConfig()
    {
        if (TbPetRandAttrRateConfig == null)
        {
            var _byteBuf = loadConfigByte("pet_tbpetrandattrrateconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbPetRandAttrRateConfig = new cfg.Pet.TbPetRandAttrRateConfig(_byteBuf);        
        }
        return TbPetRandAttrRateConfig;
    }
    
    /// <summary>
    /// Reads pet_tbpetmaxcresteffectconfig and caches the result only after a buffer is obtained
    /// and the constructor completes.
    /// </summary>
    public cfg.Pet.TbPetMaxCrestEffectConfig GetTbPetMaxCrestEffectConfig()
    {
        if (TbPetMaxCrestEffectConfig == null)
        {
            var _byteBuf = loadConfigByte("pet_tbpetmaxcresteffectconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbPetMaxCrestEffectConfig = new cfg.Pet.TbPetMaxCrestEffectConfig(_byteBuf);        
        }
        return TbPetMaxCrestEffectConfig;
    }
    
    /// <summary>
    /// The first of the Other tables, all of which use the other_ prefix; this one reads
    /// other_tbframecolorconfig.
    /// </summary>
    public cfg.Other.TbFrameColorConfig GetTbFrameColorConfig()
    {
        if (TbFrameColorConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbframecolorconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbFrameColorConfig = new cfg.Other.TbFrameColorConfig(_byteBuf);        
        }
        return TbFrameColorConfig;
    }
    
    /// <summary>
    /// Reads other_tbanimatormirrorconfig. After the first success the getter returns the stored
    /// object without calling loadConfigByte.
    /// </summary>
    public cfg.Other.TbAnimatorMirrorConfig GetTbAnimatorMirrorConfig()
    {
        if (TbAnimatorMirrorConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbanimatormirrorconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbAnimatorMirrorConfig = new cfg.Other.TbAnimatorMirrorConfig(_byteBuf);        
        }
        return TbAnimatorMirrorConfig;
    }
    
    /// <summary>
    /// Reads other_tbchannelconfig and returns the same object on every call after the first
    /// successful load.
    /// </summary>
    public cfg.Other.TbChannelConfig GetTbChannelConfig()
    {
        if (TbChannelConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbchannelconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbChannelConfig = new cfg.Other.TbChannelConfig(_byteBuf);        
        }
        return TbChannelConfig;
    }
    
    /// <summary>
    /// Reads other_tbhaloconfig. This is not the role halo table further down, which has its own
    /// field and reads other_tbrolehaloconfig.
    /// </summary>
    public cfg.Other.TbHaloConfig GetTbHaloConfig()
    {
        if (TbHaloConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbhaloconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbHaloConfig = new cfg.Other.TbHaloConfig(_byteBuf);        
        }
        return TbHaloConfig;
    }
    
    /// <summary>
    /// Reads other_tbarteffectconfig. Loading it does not load the animation-with-effect table that
    /// follows.
    /// </summary>
    public cfg.Other.TbArtEffectConfig GetTbArtEffectConfig()
    {
        if (TbArtEffectConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbarteffectconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbArtEffectConfig = new cfg.Other.TbArtEffectConfig(_byteBuf);        
        }
        return TbArtEffectConfig;
    }
    
    /// <summary>
    /// Reads other_tbanimwitharteffectconfig, separately from the art effect table even though the
    /// names overlap; either may be null while the other is loaded.
    /// </summary>
    public cfg.Other.TbAnimWithArtEffectConfig GetTbAnimWithArtEffectConfig()
    {
        if (TbAnimWithArtEffectConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbanimwitharteffectconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbAnimWithArtEffectConfig = new cfg.Other.TbAnimWithArtEffectConfig(_byteBuf);        
        }
        return TbAnimWithArtEffectConfig;
    }
    
    /// <summary>
    /// Reads other_tbroleeffectconfig. A null return means no buffer could be obtained on this
    /// call, and nothing has been cached.
    /// </summary>
    public cfg.Other.TbRoleEffectConfig GetTbRoleEffectConfig()
    {
        if (TbRoleEffectConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbroleeffectconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbRoleEffectConfig = new cfg.Other.TbRoleEffectConfig(_byteBuf);        
        }
        return TbRoleEffectConfig;
    }
    
    /// <summary>
    /// Reads other_tbroadlampconfig. Nothing is stored until a buffer arrives and the constructor
    /// completes.
    /// </summary>
    public cfg.Other.TbRoadLampConfig GetTbRoadLampConfig()
    {
        if (TbRoadLampConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbroadlampconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbRoadLampConfig = new cfg.Other.TbRoadLampConfig(_byteBuf);        
        }
        return TbRoadLampConfig;
    }
    
    /// <summary>
    /// Reads other_tbanimationoffectconfig, lowercased from the class name as written.
    /// </summary>
    public cfg.Other.TbAnimationOffectConfig GetTbAnimationOffectConfig()
    {
        if (TbAnimationOffectConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbanimationoffectconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbAnimationOffectConfig = new cfg.Other.TbAnimationOffectConfig(_byteBuf);        
        }
        return TbAnimationOffectConfig;
    }
    
    /// <summary>
    /// The only Title table, read from title_tbtitlebackgroundwidthconfig.
    /// </summary>
    public cfg.Title.TbTitleBackgroundWidthConfig GetTbTitleBackgroundWidthConfig()
    {
        if (TbTitleBackgroundWidthConfig == null)
        {
            var _byteBuf = loadConfigByte("title_tbtitlebackgroundwidthconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbTitleBackgroundWidthConfig = new cfg.Title.TbTitleBackgroundWidthConfig(_byteBuf);        
        }
        return TbTitleBackgroundWidthConfig;
    }
    
    /// <summary>
    /// The only Actor table: cfg.Actor.TbMapBgmConfig becomes actor_tbmapbgmconfig under the same
    /// naming rule.
    /// </summary>
    public cfg.Actor.TbMapBgmConfig GetTbMapBgmConfig()
    {
        if (TbMapBgmConfig == null)
        {
            var _byteBuf = loadConfigByte("actor_tbmapbgmconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbMapBgmConfig = new cfg.Actor.TbMapBgmConfig(_byteBuf);        
        }
        return TbMapBgmConfig;
    }
    
    /// <summary>
    /// Reads other_tbbestrongermainconfig. The main, sub and plain BeStronger tables each load on
    /// their own, so having one does not mean the others are present.
    /// </summary>
    public cfg.Other.TbBeStrongerMainConfig GetTbBeStrongerMainConfig()
    {
        if (TbBeStrongerMainConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbbestrongermainconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbBeStrongerMainConfig = new cfg.Other.TbBeStrongerMainConfig(_byteBuf);        
        }
        return TbBeStrongerMainConfig;
    }
    
    /// <summary>
    /// Reads other_tbbestrongersubconfig. It can still return null when the main table has already
    /// loaded.
    /// </summary>
    public cfg.Other.TbBeStrongerSubConfig GetTbBeStrongerSubConfig()
    {
        if (TbBeStrongerSubConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbbestrongersubconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbBeStrongerSubConfig = new cfg.Other.TbBeStrongerSubConfig(_byteBuf);        
        }
        return TbBeStrongerSubConfig;
    }
    
    /// <summary>
    /// One of two Message tables. It reads message_tbwindowstipsconfig, separately from
    /// message_tbmsgconfig further down.
    /// </summary>
    public cfg.Message.TbWindowsTipsConfig GetTbWindowsTipsConfig()
    {
        if (TbWindowsTipsConfig == null)
        {
            var _byteBuf = loadConfigByte("message_tbwindowstipsconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbWindowsTipsConfig = new cfg.Message.TbWindowsTipsConfig(_byteBuf);        
        }
        return TbWindowsTipsConfig;
    }
    
    /// <summary>
    /// Reads other_tbbestrongerconfig. It comes after a Message getter in the file, but the order
    /// of getters has no effect because each one stands alone.
    /// </summary>
    public cfg.Other.TbBeStrongerConfig GetTbBeStrongerConfig()
    {
        if (TbBeStrongerConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbbestrongerconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbBeStrongerConfig = new cfg.Other.TbBeStrongerConfig(_byteBuf);        
        }
        return TbBeStrongerConfig;
    }
    
    /// <summary>
    /// Reads other_tbstrategymainconfig. It shares a name stem with the sub table below, but the
    /// two are loaded and cached separately.
    /// </summary>
    public cfg.Other.TbStrategyMainConfig GetTbStrategyMainConfig()
    {
        if (TbStrategyMainConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbstrategymainconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbStrategyMainConfig = new cfg.Other.TbStrategyMainConfig(_byteBuf);        
        }
        return TbStrategyMainConfig;
    }
    
    /// <summary>
    /// Reads other_tbstrategysubconfig; a null result here says nothing about whether the main
    /// strategy table loaded.
    /// </summary>
    public cfg.Other.TbStrategySubConfig GetTbStrategySubConfig()
    {
        if (TbStrategySubConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbstrategysubconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbStrategySubConfig = new cfg.Other.TbStrategySubConfig(_byteBuf);        
        }
        return TbStrategySubConfig;
    }
    
    /// <summary>
    /// The first Battle table, read from battle_tbbattleinitposconfig.
    /// </summary>
    public cfg.Battle.TbBattleInitPosConfig GetTbBattleInitPosConfig()
    {
        if (TbBattleInitPosConfig == null)
        {
            var _byteBuf = loadConfigByte("battle_tbbattleinitposconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbBattleInitPosConfig = new cfg.Battle.TbBattleInitPosConfig(_byteBuf);        
        }
        return TbBattleInitPosConfig;
    }
    
    /// <summary>
    /// Reads battle_tbbattlepetposoffsetconfig and does not depend on the init position table being
    /// loaded.
    /// </summary>
    public cfg.Battle.TbBattlePetPosOffsetConfig GetTbBattlePetPosOffsetConfig()
    {
        if (TbBattlePetPosOffsetConfig == null)
        {
            var _byteBuf = loadConfigByte("battle_tbbattlepetposoffsetconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbBattlePetPosOffsetConfig = new cfg.Battle.TbBattlePetPosOffsetConfig(_byteBuf);        
        }
        return TbBattlePetPosOffsetConfig;
    }
    
    /// <summary>
    /// Back in the Item namespace, reading item_tbitemeffectconfig.
    /// </summary>
    public cfg.Item.TbItemEffectConfig GetTbItemEffectConfig()
    {
        if (TbItemEffectConfig == null)
        {
            var _byteBuf = loadConfigByte("item_tbitemeffectconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbItemEffectConfig = new cfg.Item.TbItemEffectConfig(_byteBuf);        
        }
        return TbItemEffectConfig;
    }
    
    /// <summary>
    /// The class name starts with TbPet but the class is in cfg.Item, so the prefix comes from the
    /// namespace: the key is item_tbpetequipbaseconfig, not pet_.
    /// </summary>
    public cfg.Item.TbPetEquipBaseConfig GetTbPetEquipBaseConfig()
    {
        if (TbPetEquipBaseConfig == null)
        {
            // The prefix here shows that the key follows the namespace segment, not the class name
            // stem.
            var _byteBuf = loadConfigByte("item_tbpetequipbaseconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbPetEquipBaseConfig = new cfg.Item.TbPetEquipBaseConfig(_byteBuf);        
        }
        return TbPetEquipBaseConfig;
    }
    
    /// <summary>
    /// Also in cfg.Item, so it reads item_tbpetequiplevelupconfig. It is cached apart from the
    /// equip base table.
    /// </summary>
    public cfg.Item.TbPetEquipLevelUpConfig GetTbPetEquipLevelUpConfig()
    {
        if (TbPetEquipLevelUpConfig == null)
        {
            var _byteBuf = loadConfigByte("item_tbpetequiplevelupconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbPetEquipLevelUpConfig = new cfg.Item.TbPetEquipLevelUpConfig(_byteBuf);        
        }
        return TbPetEquipLevelUpConfig;
    }
    
    /// <summary>
    /// The first of four Trust tables, all prefixed trust_; this one reads trust_tbtrustbaseconfig.
    /// </summary>
    public cfg.Trust.TbTrustBaseConfig GetTbTrustBaseConfig()
    {
        if (TbTrustBaseConfig == null)
        {
            var _byteBuf = loadConfigByte("trust_tbtrustbaseconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbTrustBaseConfig = new cfg.Trust.TbTrustBaseConfig(_byteBuf);        
        }
        return TbTrustBaseConfig;
    }
    
    /// <summary>
    /// Reads trust_tbtrustranditemconfig. Until its buffer can be read, it returns null on every
    /// call.
    /// </summary>
    public cfg.Trust.TbTrustRandItemConfig GetTbTrustRandItemConfig()
    {
        if (TbTrustRandItemConfig == null)
        {
            var _byteBuf = loadConfigByte("trust_tbtrustranditemconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbTrustRandItemConfig = new cfg.Trust.TbTrustRandItemConfig(_byteBuf);        
        }
        return TbTrustRandItemConfig;
    }
    
    /// <summary>
    /// Reads trust_tbtrustrandpetconfig, separately from the random item table above.
    /// </summary>
    public cfg.Trust.TbTrustRandPetConfig GetTbTrustRandPetConfig()
    {
        if (TbTrustRandPetConfig == null)
        {
            var _byteBuf = loadConfigByte("trust_tbtrustrandpetconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbTrustRandPetConfig = new cfg.Trust.TbTrustRandPetConfig(_byteBuf);        
        }
        return TbTrustRandPetConfig;
    }
    
    /// <summary>
    /// Reads trust_tbtrusttasknpcconfig. As with every getter here, a failed read returns null and
    /// is tried again on the next call.
    /// </summary>
    public cfg.Trust.TbTrustTaskNpcConfig GetTbTrustTaskNpcConfig()
    {
        if (TbTrustTaskNpcConfig == null)
        {
            var _byteBuf = loadConfigByte("trust_tbtrusttasknpcconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbTrustTaskNpcConfig = new cfg.Trust.TbTrustTaskNpcConfig(_byteBuf);        
        }
        return TbTrustTaskNpcConfig;
    }
    
    /// <summary>
    /// Reads other_tbglobconfig. Its field is set at most once by this getter, because the
    /// assignment sits inside the null check.
    /// </summary>
    public cfg.Other.TbGlobConfig GetTbGlobConfig()
    {
        if (TbGlobConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbglobconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbGlobConfig = new cfg.Other.TbGlobConfig(_byteBuf);        
        }
        return TbGlobConfig;
    }
    
    /// <summary>
    /// Reads other_tbareabaseconfig and returns the cached object on later calls.
    /// </summary>
    public cfg.Other.TbAreaBaseConfig GetTbAreaBaseConfig()
    {
        if (TbAreaBaseConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbareabaseconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbAreaBaseConfig = new cfg.Other.TbAreaBaseConfig(_byteBuf);        
        }
        return TbAreaBaseConfig;
    }
    
    /// <summary>
    /// Reads other_tbheaddressframeconfig. It is independent of the model change frame table that
    /// follows.
    /// </summary>
    public cfg.Other.TbHeaddressFrameConfig GetTbHeaddressFrameConfig()
    {
        if (TbHeaddressFrameConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbheaddressframeconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbHeaddressFrameConfig = new cfg.Other.TbHeaddressFrameConfig(_byteBuf);        
        }
        return TbHeaddressFrameConfig;
    }
    
    /// <summary>
    /// Reads other_tbmodelchangeframeconfig, with its own field and its own null-return path.
    /// </summary>
    public cfg.Other.TbModelChangeFrameConfig GetTbModelChangeFrameConfig()
    {
        if (TbModelChangeFrameConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbmodelchangeframeconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbModelChangeFrameConfig = new cfg.Other.TbModelChangeFrameConfig(_byteBuf);        
        }
        return TbModelChangeFrameConfig;
    }
    
    /// <summary>
    /// Reads other_tbridepetskinconfig. The class sits in cfg.Other, so the prefix is other_ even
    /// though the name mentions a pet.
    /// </summary>
    public cfg.Other.TbRidePetSkinConfig GetTbRidePetSkinConfig()
    {
        if (TbRidePetSkinConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbridepetskinconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbRidePetSkinConfig = new cfg.Other.TbRidePetSkinConfig(_byteBuf);        
        }
        return TbRidePetSkinConfig;
    }
    
    /// <summary>
    /// Reads other_tbrolehaloconfig, not other_tbhaloconfig; the two halo tables are cached in
    /// different fields.
    /// </summary>
    public cfg.Other.TbRoleHaloConfig GetTbRoleHaloConfig()
    {
        if (TbRoleHaloConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbrolehaloconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbRoleHaloConfig = new cfg.Other.TbRoleHaloConfig(_byteBuf);        
        }
        return TbRoleHaloConfig;
    }
    
    /// <summary>
    /// Reads other_tbrolebankbaseconfig. It does not load the NPC list table below.
    /// </summary>
    public cfg.Other.TbRoleBankBaseConfig GetTbRoleBankBaseConfig()
    {
        if (TbRoleBankBaseConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbrolebankbaseconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbRoleBankBaseConfig = new cfg.Other.TbRoleBankBaseConfig(_byteBuf);        
        }
        return TbRoleBankBaseConfig;
    }
    
    /// <summary>
    /// Reads other_tbrolebanknpclistconfig, on its own, without the role bank base table.
    /// </summary>
    public cfg.Other.TbRoleBankNpcListConfig GetTbRoleBankNpcListConfig()
    {
        if (TbRoleBankNpcListConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbrolebanknpclistconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbRoleBankNpcListConfig = new cfg.Other.TbRoleBankNpcListConfig(_byteBuf);        
        }
        return TbRoleBankNpcListConfig;
    }
    
    /// <summary>
    /// Reads other_tbaccountbankbaseconfig, kept apart from both role bank tables.
    /// </summary>
    public cfg.Other.TbAccountBankBaseConfig GetTbAccountBankBaseConfig()
    {
        if (TbAccountBankBaseConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbaccountbankbaseconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbAccountBankBaseConfig = new cfg.Other.TbAccountBankBaseConfig(_byteBuf);        
        }
        return TbAccountBankBaseConfig;
    }
    
    /// <summary>
    /// Reads pet_tbpetbookconfig and caches it only once a buffer is obtained and the constructor
    /// succeeds.
    /// </summary>
    public cfg.Pet.TbPetBookConfig GetTbPetBookConfig()
    {
        if (TbPetBookConfig == null)
        {
            var _byteBuf = loadConfigByte("pet_tbpetbookconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbPetBookConfig = new cfg.Pet.TbPetBookConfig(_byteBuf);        
        }
        return TbPetBookConfig;
    }
    
    /// <summary>
    /// Reads battle_tbbattlewatchconfig, the third Battle table, loaded independently of the two
    /// position tables.
    /// </summary>
    public cfg.Battle.TbBattleWatchConfig GetTbBattleWatchConfig()
    {
        if (TbBattleWatchConfig == null)
        {
            var _byteBuf = loadConfigByte("battle_tbbattlewatchconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbBattleWatchConfig = new cfg.Battle.TbBattleWatchConfig(_byteBuf);        
        }
        return TbBattleWatchConfig;
    }
    
    /// <summary>
    /// The only Activity table, read from activity_tbactivityconfig.
    /// </summary>
    public cfg.Activity.TbActivityConfig GetTbActivityConfig()
    {
        if (TbActivityConfig == null)
        {
            var _byteBuf = loadConfigByte("activity_tbactivityconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbActivityConfig = new cfg.Activity.TbActivityConfig(_byteBuf);        
        }
        return TbActivityConfig;
    }
    
    /// <summary>
    /// Reads other_tbrecipeinfodescconfig. It does not depend on the best-item recipe table below.
    /// </summary>
    public cfg.Other.TbRecipeInfoDescConfig GetTbRecipeInfoDescConfig()
    {
        if (TbRecipeInfoDescConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbrecipeinfodescconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbRecipeInfoDescConfig = new cfg.Other.TbRecipeInfoDescConfig(_byteBuf);        
        }
        return TbRecipeInfoDescConfig;
    }
    
    /// <summary>
    /// Reads other_tbrecipebestitemconfig, with a separate cache field from the recipe description
    /// table.
    /// </summary>
    public cfg.Other.TbRecipeBestItemConfig GetTbRecipeBestItemConfig()
    {
        if (TbRecipeBestItemConfig == null)
        {
            var _byteBuf = loadConfigByte("other_tbrecipebestitemconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbRecipeBestItemConfig = new cfg.Other.TbRecipeBestItemConfig(_byteBuf);        
        }
        return TbRecipeBestItemConfig;
    }
    
    /// <summary>
    /// Starts the run of enemy tables in cfg.Pet; reads pet_tbcommenemyconfig.
    /// </summary>
    public cfg.Pet.TbCommEnemyConfig GetTbCommEnemyConfig()
    {
        if (TbCommEnemyConfig == null)
        {
            var _byteBuf = loadConfigByte("pet_tbcommenemyconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbCommEnemyConfig = new cfg.Pet.TbCommEnemyConfig(_byteBuf);        
        }
        return TbCommEnemyConfig;
    }
    
    /// <summary>
    /// Reads pet_tbenemytalkconfig. A null result leaves the other enemy tables unaffected.
    /// </summary>
    public cfg.Pet.TbEnemyTalkConfig GetTbEnemyTalkConfig()
    {
        if (TbEnemyTalkConfig == null)
        {
            var _byteBuf = loadConfigByte("pet_tbenemytalkconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbEnemyTalkConfig = new cfg.Pet.TbEnemyTalkConfig(_byteBuf);        
        }
        return TbEnemyTalkConfig;
    }
    
    /// <summary>
    /// Reads pet_tbcommenemybaseconfig. It is cached apart from pet_tbcommenemyconfig, so either
    /// can be null while the other is loaded.
    /// </summary>
    public cfg.Pet.TbCommEnemyBaseConfig GetTbCommEnemyBaseConfig()
    {
        if (TbCommEnemyBaseConfig == null)
        {
            var _byteBuf = loadConfigByte("pet_tbcommenemybaseconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbCommEnemyBaseConfig = new cfg.Pet.TbCommEnemyBaseConfig(_byteBuf);        
        }
        return TbCommEnemyBaseConfig;
    }
    
    /// <summary>
    /// Reads pet_tbenemygroupconfig, loaded only when this getter is called.
    /// </summary>
    public cfg.Pet.TbEnemyGroupConfig GetTbEnemyGroupConfig()
    {
        if (TbEnemyGroupConfig == null)
        {
            var _byteBuf = loadConfigByte("pet_tbenemygroupconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbEnemyGroupConfig = new cfg.Pet.TbEnemyGroupConfig(_byteBuf);        
        }
        return TbEnemyGroupConfig;
    }
    
    /// <summary>
    /// Reads pet_tbenemyaiconfig: the uppercase AI in the class name becomes ai in the key.
    /// </summary>
    public cfg.Pet.TbEnemyAIConfig GetTbEnemyAIConfig()
    {
        if (TbEnemyAIConfig == null)
        {
            var _byteBuf = loadConfigByte("pet_tbenemyaiconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbEnemyAIConfig = new cfg.Pet.TbEnemyAIConfig(_byteBuf);        
        }
        return TbEnemyAIConfig;
    }
    
    /// <summary>
    /// Reads pet_tbpettypesnameconfig, the last cfg.Pet getter in this file.
    /// </summary>
    public cfg.Pet.TbPetTypesNameConfig GetTbPetTypesNameConfig()
    {
        if (TbPetTypesNameConfig == null)
        {
            var _byteBuf = loadConfigByte("pet_tbpettypesnameconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbPetTypesNameConfig = new cfg.Pet.TbPetTypesNameConfig(_byteBuf);        
        }
        return TbPetTypesNameConfig;
    }
    
    /// <summary>
    /// The first of six Skill tables under the skill_ prefix; this one reads
    /// skill_tbcommtechconfig.
    /// </summary>
    public cfg.Skill.TbCommTechConfig GetTbCommTechConfig()
    {
        if (TbCommTechConfig == null)
        {
            var _byteBuf = loadConfigByte("skill_tbcommtechconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbCommTechConfig = new cfg.Skill.TbCommTechConfig(_byteBuf);        
        }
        return TbCommTechConfig;
    }
    
    /// <summary>
    /// Reads skill_tbcommskillconfig, separately from the common tech table above.
    /// </summary>
    public cfg.Skill.TbCommSkillConfig GetTbCommSkillConfig()
    {
        if (TbCommSkillConfig == null)
        {
            var _byteBuf = loadConfigByte("skill_tbcommskillconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbCommSkillConfig = new cfg.Skill.TbCommSkillConfig(_byteBuf);        
        }
        return TbCommSkillConfig;
    }
    
    /// <summary>
    /// Reads skill_tbskillexpconfig; it may be null while the skill level table is loaded, or the
    /// other way round.
    /// </summary>
    public cfg.Skill.TbSkillExpConfig GetTbSkillExpConfig()
    {
        if (TbSkillExpConfig == null)
        {
            var _byteBuf = loadConfigByte("skill_tbskillexpconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbSkillExpConfig = new cfg.Skill.TbSkillExpConfig(_byteBuf);        
        }
        return TbSkillExpConfig;
    }
    
    /// <summary>
    /// Reads skill_tbskilllvconfig: TbSkillLvConfig lowercases to tbskilllvconfig, three l's in a
    /// row.
    /// </summary>
    public cfg.Skill.TbSkillLvConfig GetTbSkillLvConfig()
    {
        if (TbSkillLvConfig == null)
        {
            var _byteBuf = loadConfigByte("skill_tbskilllvconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbSkillLvConfig = new cfg.Skill.TbSkillLvConfig(_byteBuf);        
        }
        return TbSkillLvConfig;
    }
    
    /// <summary>
    /// Reads skill_tbtechareaconfig and returns the cached table on later calls.
    /// </summary>
    public cfg.Skill.TbTechAreaConfig GetTbTechAreaConfig()
    {
        if (TbTechAreaConfig == null)
        {
            var _byteBuf = loadConfigByte("skill_tbtechareaconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbTechAreaConfig = new cfg.Skill.TbTechAreaConfig(_byteBuf);        
        }
        return TbTechAreaConfig;
    }
    
    /// <summary>
    /// TbJobsConfig is in cfg.Skill, so the key is skill_tbjobsconfig rather than one with a jobs
    /// prefix.
    /// </summary>
    public cfg.Skill.TbJobsConfig GetTbJobsConfig()
    {
        if (TbJobsConfig == null)
        {
            var _byteBuf = loadConfigByte("skill_tbjobsconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbJobsConfig = new cfg.Skill.TbJobsConfig(_byteBuf);        
        }
        return TbJobsConfig;
    }
    
    /// <summary>
    /// The second Message table, reading message_tbmsgconfig; it is not tied to the windows tips
    /// table.
    /// </summary>
    public cfg.Message.TbMsgConfig GetTbMsgConfig()
    {
        if (TbMsgConfig == null)
        {
            var _byteBuf = loadConfigByte("message_tbmsgconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbMsgConfig = new cfg.Message.TbMsgConfig(_byteBuf);        
        }
        return TbMsgConfig;
    }
    
    /// <summary>
    /// The first of five Npc tables, prefixed npc_; this one reads npc_tbnpcconfig.
    /// </summary>
    public cfg.Npc.TbNpcConfig GetTbNpcConfig()
    {
        if (TbNpcConfig == null)
        {
            var _byteBuf = loadConfigByte("npc_tbnpcconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbNpcConfig = new cfg.Npc.TbNpcConfig(_byteBuf);        
        }
        return TbNpcConfig;
    }
    
    /// <summary>
    /// Reads npc_tbbossnpcconfig. It does not load the general NPC table, nor does that table load
    /// it.
    /// </summary>
    public cfg.Npc.TbBossNpcConfig GetTbBossNpcConfig()
    {
        if (TbBossNpcConfig == null)
        {
            var _byteBuf = loadConfigByte("npc_tbbossnpcconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbBossNpcConfig = new cfg.Npc.TbBossNpcConfig(_byteBuf);        
        }
        return TbBossNpcConfig;
    }
    
    /// <summary>
    /// Reads npc_tbluanpcconfig, with its own field and null-return path.
    /// </summary>
    public cfg.Npc.TbLuaNpcConfig GetTbLuaNpcConfig()
    {
        if (TbLuaNpcConfig == null)
        {
            var _byteBuf = loadConfigByte("npc_tbluanpcconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbLuaNpcConfig = new cfg.Npc.TbLuaNpcConfig(_byteBuf);        
        }
        return TbLuaNpcConfig;
    }
    
    /// <summary>
    /// Reads npc_tbshipharborbaseconfig. It is independent of the harbor map table that follows.
    /// </summary>
    public cfg.Npc.TbShipHarborBaseConfig GetTbShipHarborBaseConfig()
    {
        if (TbShipHarborBaseConfig == null)
        {
            var _byteBuf = loadConfigByte("npc_tbshipharborbaseconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbShipHarborBaseConfig = new cfg.Npc.TbShipHarborBaseConfig(_byteBuf);        
        }
        return TbShipHarborBaseConfig;
    }
    
    /// <summary>
    /// Reads npc_tbharbormapconfig. The first successful call pays the load cost, and later calls
    /// reuse the stored instance.
    /// </summary>
    public cfg.Npc.TbHarborMapConfig GetTbHarborMapConfig()
    {
        if (TbHarborMapConfig == null)
        {
            var _byteBuf = loadConfigByte("npc_tbharbormapconfig"); 
            if (_byteBuf == null)
                return null;
            
            TbHarborMapConfig = new cfg.Npc.TbHarborMapConfig(_byteBuf);        
        }
        return TbHarborMapConfig;
    }
}
}
