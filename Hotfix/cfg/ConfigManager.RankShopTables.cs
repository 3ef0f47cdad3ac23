/*
 * Lazily loads binary config tables, one getter per table, and keeps each table in a field of
 * ConfigManager so later calls reuse it. Every getter takes the same path. It returns the cached
 * field if it is set. Otherwise it asks loadConfigByte for a Bright.Serialization.ByteBuf by
 * resource key and returns null if none comes back. If a buffer arrives, it builds the table from
 * it, stores the table and returns it. The key is the table's namespace and type name in lower
 * case, joined by an underscore, so a new getter must follow that pattern. No getter here calls
 * another.
 */
namespace cfg
{
public partial class ConfigManager : Manager<ConfigManager>
{
    /// <summary>
    /// Week-rank table for Apex. The first call reads key active_tbapexweekrankconfig, and later
    /// calls hand back the same cached instance. All callers therefore share one object, and a
    /// change made through one reference is seen by every caller.
    /// </summary>
    public Active.TbApexWeekRankConfig GetTbApexWeekRankConfig()
    {
        // The cache test comes first so the buffer is read and parsed only once. In this file a
        // null field means either that no load has run yet or that every earlier load returned no
        // data.
        if (TbApexWeekRankConfig != null)
            return TbApexWeekRankConfig;
        // The key must match the exported data name. For Active.TbApexWeekRankConfig it is
        // "active" + "_" + "tbapexweekrankconfig".
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbapexweekrankconfig");
        // Missing data gives the caller null and nothing is cached. The next call therefore tries
        // the load again instead of remembering the failure.
        if(_buf_ == null)
            return null;
        // The field is assigned only after the constructor returns. If parsing throws, the cache
        // stays null and the exception reaches the caller.
        TbApexWeekRankConfig = new Active.TbApexWeekRankConfig(_buf_);
        // Returns the freshly stored field, the same reference that later calls get from the cache
        // test above.
        return TbApexWeekRankConfig;
    }
    /// <summary>
    /// Same lazy pattern as the Apex week-rank getter, reading key active_tbapexseadrankconfig. A
    /// null return means the buffer was not found, and the load is retried on the next call.
    /// </summary>
    public Active.TbApexSeadRankConfig GetTbApexSeadRankConfig()
    {
        if (TbApexSeadRankConfig != null)
            return TbApexSeadRankConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbapexseadrankconfig");
        if(_buf_ == null)
            return null;
        TbApexSeadRankConfig = new Active.TbApexSeadRankConfig(_buf_);
        return TbApexSeadRankConfig;
    }
    /// <summary>
    /// Apex shop table, cached in TbApexShopConfig after the first successful read of
    /// active_tbapexshopconfig. Repeat calls return that object without touching the loader.
    /// </summary>
    public Active.TbApexShopConfig GetTbApexShopConfig()
    {
        if (TbApexShopConfig != null)
            return TbApexShopConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbapexshopconfig");
        if(_buf_ == null)
            return null;
        TbApexShopConfig = new Active.TbApexShopConfig(_buf_);
        return TbApexShopConfig;
    }
    /// <summary>
    /// Loads active_tbcivilianbaseconfig once. Until a load succeeds, each call goes back to
    /// loadConfigByte, so a caller that got null may call again later.
    /// </summary>
    public Active.TbCivilianBaseConfig GetTbCivilianBaseConfig()
    {
        if (TbCivilianBaseConfig != null)
            return TbCivilianBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbcivilianbaseconfig");
        if(_buf_ == null)
            return null;
        TbCivilianBaseConfig = new Active.TbCivilianBaseConfig(_buf_);
        return TbCivilianBaseConfig;
    }
    /// <summary>
    /// Civilian week-rank table from key active_tbcivilianweekrankconfig, built straight from the
    /// buffer and kept in TbCivilianWeekRankConfig. Nothing in this file clears that field.
    /// </summary>
    public Active.TbCivilianWeekRankConfig GetTbCivilianWeekRankConfig()
    {
        if (TbCivilianWeekRankConfig != null)
            return TbCivilianWeekRankConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbcivilianweekrankconfig");
        if(_buf_ == null)
            return null;
        TbCivilianWeekRankConfig = new Active.TbCivilianWeekRankConfig(_buf_);
        return TbCivilianWeekRankConfig;
    }
    /// <summary>
    /// Reads active_tbcivilianseadrankconfig. Callers must check for null, because a missing buffer
    /// is passed straight through and not replaced by an empty table.
    /// </summary>
    public Active.TbCivilianSeadRankConfig GetTbCivilianSeadRankConfig()
    {
        if (TbCivilianSeadRankConfig != null)
            return TbCivilianSeadRankConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbcivilianseadrankconfig");
        if(_buf_ == null)
            return null;
        TbCivilianSeadRankConfig = new Active.TbCivilianSeadRankConfig(_buf_);
        return TbCivilianSeadRankConfig;
    }
    /// <summary>
    /// Civilian shop table keyed active_tbcivilianshopconfig. The cached field doubles as the
    /// loaded flag, so no separate state records whether the load ran.
    /// </summary>
    public Active.TbCivilianShopConfig GetTbCivilianShopConfig()
    {
        if (TbCivilianShopConfig != null)
            return TbCivilianShopConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbcivilianshopconfig");
        if(_buf_ == null)
            return null;
        TbCivilianShopConfig = new Active.TbCivilianShopConfig(_buf_);
        return TbCivilianShopConfig;
    }
    /// <summary>
    /// Pet limit table for the Civilian group, key active_tbcivilianpetlimitconfig. If the
    /// constructor throws on bad data, the field stays null and the next call parses again.
    /// </summary>
    public Active.TbCivilianPetLimitConfig GetTbCivilianPetLimitConfig()
    {
        if (TbCivilianPetLimitConfig != null)
            return TbCivilianPetLimitConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbcivilianpetlimitconfig");
        if(_buf_ == null)
            return null;
        TbCivilianPetLimitConfig = new Active.TbCivilianPetLimitConfig(_buf_);
        return TbCivilianPetLimitConfig;
    }
    /// <summary>
    /// Share base table from active_tbsharebaseconfig. The type name is lower-cased after the
    /// namespace prefix, so TbShareBaseConfig becomes tbsharebaseconfig.
    /// </summary>
    public Active.TbShareBaseConfig GetTbShareBaseConfig()
    {
        if (TbShareBaseConfig != null)
            return TbShareBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbsharebaseconfig");
        if(_buf_ == null)
            return null;
        TbShareBaseConfig = new Active.TbShareBaseConfig(_buf_);
        return TbShareBaseConfig;
    }
    /// <summary>
    /// Share rank table, key active_tbsharerankconfig. After the first successful load, every
    /// caller gets the same instance.
    /// </summary>
    public Active.TbShareRankConfig GetTbShareRankConfig()
    {
        if (TbShareRankConfig != null)
            return TbShareRankConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbsharerankconfig");
        if(_buf_ == null)
            return null;
        TbShareRankConfig = new Active.TbShareRankConfig(_buf_);
        return TbShareRankConfig;
    }
    /// <summary>
    /// First getter for the Other namespace, so the key prefix switches to other_, giving
    /// other_tbflashsaleconfig for Other.TbFlashSaleConfig.
    /// </summary>
    public Other.TbFlashSaleConfig GetTbFlashSaleConfig()
    {
        if (TbFlashSaleConfig != null)
            return TbFlashSaleConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("other_tbflashsaleconfig");
        if(_buf_ == null)
            return null;
        TbFlashSaleConfig = new Other.TbFlashSaleConfig(_buf_);
        return TbFlashSaleConfig;
    }
    /// <summary>
    /// Flash limit table from other_tbflashlimitconfig. It loads independently of the flash sale
    /// and flash base tables, so each one can be present or absent on its own.
    /// </summary>
    public Other.TbFlashLimitConfig GetTbFlashLimitConfig()
    {
        if (TbFlashLimitConfig != null)
            return TbFlashLimitConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("other_tbflashlimitconfig");
        if(_buf_ == null)
            return null;
        TbFlashLimitConfig = new Other.TbFlashLimitConfig(_buf_);
        return TbFlashLimitConfig;
    }
    /// <summary>
    /// Flash base table, key other_tbflashbaseconfig. A null result here means only that this one
    /// buffer was missing.
    /// </summary>
    public Other.TbFlashBaseConfig GetTbFlashBaseConfig()
    {
        if (TbFlashBaseConfig != null)
            return TbFlashBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("other_tbflashbaseconfig");
        if(_buf_ == null)
            return null;
        TbFlashBaseConfig = new Other.TbFlashBaseConfig(_buf_);
        return TbFlashBaseConfig;
    }
    /// <summary>
    /// Only Pet namespace getter here, so its key starts with pet_: pet_tbpetbondlistconfig.
    /// </summary>
    public Pet.TbPetBondListConfig GetTbPetBondListConfig()
    {
        if (TbPetBondListConfig != null)
            return TbPetBondListConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("pet_tbpetbondlistconfig");
        if(_buf_ == null)
            return null;
        TbPetBondListConfig = new Pet.TbPetBondListConfig(_buf_);
        return TbPetBondListConfig;
    }
    /// <summary>
    /// Starts the DrawBoxWish group. The base table is read from active_tbdrawboxwishbaseconfig and
    /// cached like the rest.
    /// </summary>
    public Active.TbDrawBoxWishBaseConfig GetTbDrawBoxWishBaseConfig()
    {
        if (TbDrawBoxWishBaseConfig != null)
            return TbDrawBoxWishBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishbaseconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishBaseConfig = new Active.TbDrawBoxWishBaseConfig(_buf_);
        return TbDrawBoxWishBaseConfig;
    }
    /// <summary>
    /// Tiny pool table for the DrawBoxWish group, key active_tbdrawboxwishtinypoolconfig.
    /// </summary>
    public Active.TbDrawBoxWishTinyPoolConfig GetTbDrawBoxWishTinyPoolConfig()
    {
        if (TbDrawBoxWishTinyPoolConfig != null)
            return TbDrawBoxWishTinyPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishtinypoolconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishTinyPoolConfig = new Active.TbDrawBoxWishTinyPoolConfig(_buf_);
        return TbDrawBoxWishTinyPoolConfig;
    }
    /// <summary>
    /// Hope pool table, key active_tbdrawboxwishhopepoolconfig, with the same
    /// return-null-then-retry behaviour as the other getters.
    /// </summary>
    public Active.TbDrawBoxWishHopePoolConfig GetTbDrawBoxWishHopePoolConfig()
    {
        if (TbDrawBoxWishHopePoolConfig != null)
            return TbDrawBoxWishHopePoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishhopepoolconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishHopePoolConfig = new Active.TbDrawBoxWishHopePoolConfig(_buf_);
        return TbDrawBoxWishHopePoolConfig;
    }
    /// <summary>
    /// Key pool table, loaded from active_tbdrawboxwishkeypoolconfig the first time it is asked
    /// for.
    /// </summary>
    public Active.TbDrawBoxWishKeyPoolConfig GetTbDrawBoxWishKeyPoolConfig()
    {
        if (TbDrawBoxWishKeyPoolConfig != null)
            return TbDrawBoxWishKeyPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishkeypoolconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishKeyPoolConfig = new Active.TbDrawBoxWishKeyPoolConfig(_buf_);
        return TbDrawBoxWishKeyPoolConfig;
    }
    /// <summary>
    /// The type name keeps a lower-case "gold". This changes nothing in the key, because the whole
    /// name is lower-cased: active_tbdrawboxwishgoldpoolconfig.
    /// </summary>
    public Active.TbDrawBoxWishgoldPoolConfig GetTbDrawBoxWishgoldPoolConfig()
    {
        if (TbDrawBoxWishgoldPoolConfig != null)
            return TbDrawBoxWishgoldPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishgoldpoolconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishgoldPoolConfig = new Active.TbDrawBoxWishgoldPoolConfig(_buf_);
        return TbDrawBoxWishgoldPoolConfig;
    }
    /// <summary>
    /// Redeem mart table for the DrawBoxWish group, key active_tbdrawboxwishredeemmartconfig.
    /// </summary>
    public Active.TbDrawBoxWishRedeemMartConfig GetTbDrawBoxWishRedeemMartConfig()
    {
        if (TbDrawBoxWishRedeemMartConfig != null)
            return TbDrawBoxWishRedeemMartConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishredeemmartconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishRedeemMartConfig = new Active.TbDrawBoxWishRedeemMartConfig(_buf_);
        return TbDrawBoxWishRedeemMartConfig;
    }
    /// <summary>
    /// The DiffCost tables mirror the plain DrawBoxWish tables one for one but read their own keys,
    /// here active_tbdrawboxwishdiffcostbaseconfig. The two sets are therefore cached separately.
    /// </summary>
    public Active.TbDrawBoxWishDiffCostBaseConfig GetTbDrawBoxWishDiffCostBaseConfig()
    {
        if (TbDrawBoxWishDiffCostBaseConfig != null)
            return TbDrawBoxWishDiffCostBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishdiffcostbaseconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishDiffCostBaseConfig = new Active.TbDrawBoxWishDiffCostBaseConfig(_buf_);
        return TbDrawBoxWishDiffCostBaseConfig;
    }
    /// <summary>
    /// Tiny pool of the DiffCost set, key active_tbdrawboxwishdiffcosttinypoolconfig. It is
    /// independent of GetTbDrawBoxWishTinyPoolConfig.
    /// </summary>
    public Active.TbDrawBoxWishDiffCostTinyPoolConfig GetTbDrawBoxWishDiffCostTinyPoolConfig()
    {
        if (TbDrawBoxWishDiffCostTinyPoolConfig != null)
            return TbDrawBoxWishDiffCostTinyPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishdiffcosttinypoolconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishDiffCostTinyPoolConfig = new Active.TbDrawBoxWishDiffCostTinyPoolConfig(_buf_);
        return TbDrawBoxWishDiffCostTinyPoolConfig;
    }
    /// <summary>
    /// Hope pool of the DiffCost set, key active_tbdrawboxwishdiffcosthopepoolconfig.
    /// </summary>
    public Active.TbDrawBoxWishDiffCostHopePoolConfig GetTbDrawBoxWishDiffCostHopePoolConfig()
    {
        if (TbDrawBoxWishDiffCostHopePoolConfig != null)
            return TbDrawBoxWishDiffCostHopePoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishdiffcosthopepoolconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishDiffCostHopePoolConfig = new Active.TbDrawBoxWishDiffCostHopePoolConfig(_buf_);
        return TbDrawBoxWishDiffCostHopePoolConfig;
    }
    /// <summary>
    /// Key pool of the DiffCost set, key active_tbdrawboxwishdiffcostkeypoolconfig.
    /// </summary>
    public Active.TbDrawBoxWishDiffCostKeyPoolConfig GetTbDrawBoxWishDiffCostKeyPoolConfig()
    {
        if (TbDrawBoxWishDiffCostKeyPoolConfig != null)
            return TbDrawBoxWishDiffCostKeyPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishdiffcostkeypoolconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishDiffCostKeyPoolConfig = new Active.TbDrawBoxWishDiffCostKeyPoolConfig(_buf_);
        return TbDrawBoxWishDiffCostKeyPoolConfig;
    }
    /// <summary>
    /// Gold pool of the DiffCost set. As with its plain twin, the lower-case "gold" in the type
    /// name still matches the all-lower-case key active_tbdrawboxwishdiffcostgoldpoolconfig.
    /// </summary>
    public Active.TbDrawBoxWishDiffCostgoldPoolConfig GetTbDrawBoxWishDiffCostgoldPoolConfig()
    {
        if (TbDrawBoxWishDiffCostgoldPoolConfig != null)
            return TbDrawBoxWishDiffCostgoldPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishdiffcostgoldpoolconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishDiffCostgoldPoolConfig = new Active.TbDrawBoxWishDiffCostgoldPoolConfig(_buf_);
        return TbDrawBoxWishDiffCostgoldPoolConfig;
    }
    /// <summary>
    /// Redeem mart of the DiffCost set, key active_tbdrawboxwishdiffcostredeemmartconfig, which
    /// closes this group.
    /// </summary>
    public Active.TbDrawBoxWishDiffCostRedeemMartConfig GetTbDrawBoxWishDiffCostRedeemMartConfig()
    {
        if (TbDrawBoxWishDiffCostRedeemMartConfig != null)
            return TbDrawBoxWishDiffCostRedeemMartConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbdrawboxwishdiffcostredeemmartconfig");
        if(_buf_ == null)
            return null;
        TbDrawBoxWishDiffCostRedeemMartConfig = new Active.TbDrawBoxWishDiffCostRedeemMartConfig(_buf_);
        return TbDrawBoxWishDiffCostRedeemMartConfig;
    }
    /// <summary>
    /// Base table of the FiveChar group, read from active_tbfivecharconfig. Its type name has no
    /// Base suffix, so the key has none either.
    /// </summary>
    public Active.TbFiveCharConfig GetTbFiveCharConfig()
    {
        if (TbFiveCharConfig != null)
            return TbFiveCharConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbfivecharconfig");
        if(_buf_ == null)
            return null;
        TbFiveCharConfig = new Active.TbFiveCharConfig(_buf_);
        return TbFiveCharConfig;
    }
    /// <summary>
    /// Tiny pool of the FiveChar group, key active_tbfivechartinypoolconfig.
    /// </summary>
    public Active.TbFiveCharTinyPoolConfig GetTbFiveCharTinyPoolConfig()
    {
        if (TbFiveCharTinyPoolConfig != null)
            return TbFiveCharTinyPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbfivechartinypoolconfig");
        if(_buf_ == null)
            return null;
        TbFiveCharTinyPoolConfig = new Active.TbFiveCharTinyPoolConfig(_buf_);
        return TbFiveCharTinyPoolConfig;
    }
    /// <summary>
    /// Hope pool of the FiveChar group, key active_tbfivecharhopepoolconfig.
    /// </summary>
    public Active.TbFiveCharHopePoolConfig GetTbFiveCharHopePoolConfig()
    {
        if (TbFiveCharHopePoolConfig != null)
            return TbFiveCharHopePoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbfivecharhopepoolconfig");
        if(_buf_ == null)
            return null;
        TbFiveCharHopePoolConfig = new Active.TbFiveCharHopePoolConfig(_buf_);
        return TbFiveCharHopePoolConfig;
    }
    /// <summary>
    /// Key pool of the FiveChar group, key active_tbfivecharkeypoolconfig. This group has no gold
    /// pool or redeem mart getter here.
    /// </summary>
    public Active.TbFiveCharKeyPoolConfig GetTbFiveCharKeyPoolConfig()
    {
        if (TbFiveCharKeyPoolConfig != null)
            return TbFiveCharKeyPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbfivecharkeypoolconfig");
        if(_buf_ == null)
            return null;
        TbFiveCharKeyPoolConfig = new Active.TbFiveCharKeyPoolConfig(_buf_);
        return TbFiveCharKeyPoolConfig;
    }
    /// <summary>
    /// LegacyOfTheLost base table, key active_tblegacyofthelostbaseconfig.
    /// </summary>
    public Active.TbLegacyOfTheLostBaseConfig GetTbLegacyOfTheLostBaseConfig()
    {
        if (TbLegacyOfTheLostBaseConfig != null)
            return TbLegacyOfTheLostBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tblegacyofthelostbaseconfig");
        if(_buf_ == null)
            return null;
        TbLegacyOfTheLostBaseConfig = new Active.TbLegacyOfTheLostBaseConfig(_buf_);
        return TbLegacyOfTheLostBaseConfig;
    }
    /// <summary>
    /// LegacyOfTheLost rank table, key active_tblegacyofthelostrankconfig.
    /// </summary>
    public Active.TbLegacyOfTheLostRankConfig GetTbLegacyOfTheLostRankConfig()
    {
        if (TbLegacyOfTheLostRankConfig != null)
            return TbLegacyOfTheLostRankConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tblegacyofthelostrankconfig");
        if(_buf_ == null)
            return null;
        TbLegacyOfTheLostRankConfig = new Active.TbLegacyOfTheLostRankConfig(_buf_);
        return TbLegacyOfTheLostRankConfig;
    }
    /// <summary>
    /// LegacyOfTheLost pool table from active_tblegacyofthelostpoolconfig.
    /// </summary>
    public Active.TbLegacyOfTheLostPoolConfig GetTbLegacyOfTheLostPoolConfig()
    {
        if (TbLegacyOfTheLostPoolConfig != null)
            return TbLegacyOfTheLostPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tblegacyofthelostpoolconfig");
        if(_buf_ == null)
            return null;
        TbLegacyOfTheLostPoolConfig = new Active.TbLegacyOfTheLostPoolConfig(_buf_);
        return TbLegacyOfTheLostPoolConfig;
    }
    /// <summary>
    /// LegacyOfTheLost Rand table from active_tblegacyofthelostrandconfig. Each of the four
    /// LegacyOfTheLost tables is loaded and cached separately.
    /// </summary>
    public Active.TbLegacyOfTheLostRandConfig GetTbLegacyOfTheLostRandConfig()
    {
        if (TbLegacyOfTheLostRandConfig != null)
            return TbLegacyOfTheLostRandConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tblegacyofthelostrandconfig");
        if(_buf_ == null)
            return null;
        TbLegacyOfTheLostRandConfig = new Active.TbLegacyOfTheLostRandConfig(_buf_);
        return TbLegacyOfTheLostRandConfig;
    }
    /// <summary>
    /// ShovelForTreasure base table, key active_tbshovelfortreasurebaseconfig.
    /// </summary>
    public Active.TbShovelForTreasureBaseConfig GetTbShovelForTreasureBaseConfig()
    {
        if (TbShovelForTreasureBaseConfig != null)
            return TbShovelForTreasureBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbshovelfortreasurebaseconfig");
        if(_buf_ == null)
            return null;
        TbShovelForTreasureBaseConfig = new Active.TbShovelForTreasureBaseConfig(_buf_);
        return TbShovelForTreasureBaseConfig;
    }
    /// <summary>
    /// ShovelForTreasure treasure table. The doubled word in the type name carries into the key
    /// active_tbshovelfortreasuretreasureconfig.
    /// </summary>
    public Active.TbShovelForTreasureTreasureConfig GetTbShovelForTreasureTreasureConfig()
    {
        if (TbShovelForTreasureTreasureConfig != null)
            return TbShovelForTreasureTreasureConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbshovelfortreasuretreasureconfig");
        if(_buf_ == null)
            return null;
        TbShovelForTreasureTreasureConfig = new Active.TbShovelForTreasureTreasureConfig(_buf_);
        return TbShovelForTreasureTreasureConfig;
    }
    /// <summary>
    /// Trade namespace getters use the trade_ prefix, and this one reads trade_tbtradetypeconfig.
    /// </summary>
    public Trade.TbTradeTypeConfig GetTbTradeTypeConfig()
    {
        if (TbTradeTypeConfig != null)
            return TbTradeTypeConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("trade_tbtradetypeconfig");
        if(_buf_ == null)
            return null;
        TbTradeTypeConfig = new Trade.TbTradeTypeConfig(_buf_);
        return TbTradeTypeConfig;
    }
    /// <summary>
    /// Trade sub-type table, key trade_tbtradesubtypeconfig, loaded separately from the type table.
    /// </summary>
    public Trade.TbTradeSubTypeConfig GetTbTradeSubTypeConfig()
    {
        if (TbTradeSubTypeConfig != null)
            return TbTradeSubTypeConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("trade_tbtradesubtypeconfig");
        if(_buf_ == null)
            return null;
        TbTradeSubTypeConfig = new Trade.TbTradeSubTypeConfig(_buf_);
        return TbTradeSubTypeConfig;
    }
    /// <summary>
    /// Trade item white list, key trade_tbtradeitemwhitelistconfig. When the data is missing,
    /// callers receive null, not an empty list.
    /// </summary>
    public Trade.TbTradeItemWhiteListConfig GetTbTradeItemWhiteListConfig()
    {
        if (TbTradeItemWhiteListConfig != null)
            return TbTradeItemWhiteListConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("trade_tbtradeitemwhitelistconfig");
        if(_buf_ == null)
            return null;
        TbTradeItemWhiteListConfig = new Trade.TbTradeItemWhiteListConfig(_buf_);
        return TbTradeItemWhiteListConfig;
    }
    /// <summary>
    /// Trade pet white list, key trade_tbtradepetwhitelistconfig.
    /// </summary>
    public Trade.TbTradePetWhiteListConfig GetTbTradePetWhiteListConfig()
    {
        if (TbTradePetWhiteListConfig != null)
            return TbTradePetWhiteListConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("trade_tbtradepetwhitelistconfig");
        if(_buf_ == null)
            return null;
        TbTradePetWhiteListConfig = new Trade.TbTradePetWhiteListConfig(_buf_);
        return TbTradePetWhiteListConfig;
    }
    /// <summary>
    /// Trade street base table, key trade_tbtradestreetbaseconfig.
    /// </summary>
    public Trade.TbTradeStreetBaseConfig GetTbTradeStreetBaseConfig()
    {
        if (TbTradeStreetBaseConfig != null)
            return TbTradeStreetBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("trade_tbtradestreetbaseconfig");
        if(_buf_ == null)
            return null;
        TbTradeStreetBaseConfig = new Trade.TbTradeStreetBaseConfig(_buf_);
        return TbTradeStreetBaseConfig;
    }
    /// <summary>
    /// Trade street image table, key trade_tbtradestreetimageconfig.
    /// </summary>
    public Trade.TbTradeStreetImageConfig GetTbTradeStreetImageConfig()
    {
        if (TbTradeStreetImageConfig != null)
            return TbTradeStreetImageConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("trade_tbtradestreetimageconfig");
        if(_buf_ == null)
            return null;
        TbTradeStreetImageConfig = new Trade.TbTradeStreetImageConfig(_buf_);
        return TbTradeStreetImageConfig;
    }
    /// <summary>
    /// Trade street no-stalls table, key trade_tbtradestreetnostallsconfig.
    /// </summary>
    public Trade.TbTradeStreetNoStallsConfig GetTbTradeStreetNoStallsConfig()
    {
        if (TbTradeStreetNoStallsConfig != null)
            return TbTradeStreetNoStallsConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("trade_tbtradestreetnostallsconfig");
        if(_buf_ == null)
            return null;
        TbTradeStreetNoStallsConfig = new Trade.TbTradeStreetNoStallsConfig(_buf_);
        return TbTradeStreetNoStallsConfig;
    }
    /// <summary>
    /// Only Common namespace table here, key common_tbcommonconfig. Like every other getter it can
    /// return null, so callers should check before reading from it.
    /// </summary>
    public Common.TbCommonConfig GetTbCommonConfig()
    {
        if (TbCommonConfig != null)
            return TbCommonConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("common_tbcommonconfig");
        if(_buf_ == null)
            return null;
        TbCommonConfig = new Common.TbCommonConfig(_buf_);
        return TbCommonConfig;
    }
    /// <summary>
    /// LuckRockets base table, key active_tbluckrocketsbaseconfig.
    /// </summary>
    public Active.TbLuckRocketsBaseConfig GetTbLuckRocketsBaseConfig()
    {
        if (TbLuckRocketsBaseConfig != null)
            return TbLuckRocketsBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbluckrocketsbaseconfig");
        if(_buf_ == null)
            return null;
        TbLuckRocketsBaseConfig = new Active.TbLuckRocketsBaseConfig(_buf_);
        return TbLuckRocketsBaseConfig;
    }
    /// <summary>
    /// LuckRockets pool table, key active_tbluckrocketspoolconfig.
    /// </summary>
    public Active.TbLuckRocketsPoolConfig GetTbLuckRocketsPoolConfig()
    {
        if (TbLuckRocketsPoolConfig != null)
            return TbLuckRocketsPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbluckrocketspoolconfig");
        if(_buf_ == null)
            return null;
        TbLuckRocketsPoolConfig = new Active.TbLuckRocketsPoolConfig(_buf_);
        return TbLuckRocketsPoolConfig;
    }
    /// <summary>
    /// Back to the other_ prefix. Unlike most getters, the type name has no Config suffix, so the
    /// key ends in other_tbanimchangecolor.
    /// </summary>
    public Other.TbAnimChangeColor GetTbAnimChangeColor()
    {
        if (TbAnimChangeColor != null)
            return TbAnimChangeColor;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("other_tbanimchangecolor");
        if(_buf_ == null)
            return null;
        TbAnimChangeColor = new Other.TbAnimChangeColor(_buf_);
        return TbAnimChangeColor;
    }
    /// <summary>
    /// Acoustic table, key other_tbacousticconfig.
    /// </summary>
    public Other.TbAcousticConfig GetTbAcousticConfig()
    {
        if (TbAcousticConfig != null)
            return TbAcousticConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("other_tbacousticconfig");
        if(_buf_ == null)
            return null;
        TbAcousticConfig = new Other.TbAcousticConfig(_buf_);
        return TbAcousticConfig;
    }
    /// <summary>
    /// TbAnimSeConfig table, key other_tbanimseconfig.
    /// </summary>
    public Other.TbAnimSeConfig GetTbAnimSeConfig()
    {
        if (TbAnimSeConfig != null)
            return TbAnimSeConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("other_tbanimseconfig");
        if(_buf_ == null)
            return null;
        TbAnimSeConfig = new Other.TbAnimSeConfig(_buf_);
        return TbAnimSeConfig;
    }
    /// <summary>
    /// The Battle namespace uses battle_, and this getter reads battle_tbbattleprocbaseconfig.
    /// </summary>
    public Battle.TbBattleProcBaseConfig GetTbBattleProcBaseConfig()
    {
        if (TbBattleProcBaseConfig != null)
            return TbBattleProcBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("battle_tbbattleprocbaseconfig");
        if(_buf_ == null)
            return null;
        TbBattleProcBaseConfig = new Battle.TbBattleProcBaseConfig(_buf_);
        return TbBattleProcBaseConfig;
    }
    /// <summary>
    /// Battle proc drop table, key battle_tbbattleprocdropconfig.
    /// </summary>
    public Battle.TbBattleProcDropConfig GetTbBattleProcDropConfig()
    {
        if (TbBattleProcDropConfig != null)
            return TbBattleProcDropConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("battle_tbbattleprocdropconfig");
        if(_buf_ == null)
            return null;
        TbBattleProcDropConfig = new Battle.TbBattleProcDropConfig(_buf_);
        return TbBattleProcDropConfig;
    }
    /// <summary>
    /// The Item namespace uses item_. The equip force base table is at item_tbequipforcebaseconfig.
    /// </summary>
    public Item.TbEquipForceBaseConfig GetTbEquipForceBaseConfig()
    {
        if (TbEquipForceBaseConfig != null)
            return TbEquipForceBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("item_tbequipforcebaseconfig");
        if(_buf_ == null)
            return null;
        TbEquipForceBaseConfig = new Item.TbEquipForceBaseConfig(_buf_);
        return TbEquipForceBaseConfig;
    }
    /// <summary>
    /// Equip force limit table, key item_tbequipforcelimitconfig.
    /// </summary>
    public Item.TbEquipForceLimitConfig GetTbEquipForceLimitConfig()
    {
        if (TbEquipForceLimitConfig != null)
            return TbEquipForceLimitConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("item_tbequipforcelimitconfig");
        if(_buf_ == null)
            return null;
        TbEquipForceLimitConfig = new Item.TbEquipForceLimitConfig(_buf_);
        return TbEquipForceLimitConfig;
    }
    /// <summary>
    /// Equip force cost table, key item_tbequipforcecostconfig.
    /// </summary>
    public Item.TbEquipForceCostConfig GetTbEquipForceCostConfig()
    {
        if (TbEquipForceCostConfig != null)
            return TbEquipForceCostConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("item_tbequipforcecostconfig");
        if(_buf_ == null)
            return null;
        TbEquipForceCostConfig = new Item.TbEquipForceCostConfig(_buf_);
        return TbEquipForceCostConfig;
    }
    /// <summary>
    /// Equip force attr rand table, key item_tbequipforceattrrandconfig.
    /// </summary>
    public Item.TbEquipForceAttrRandConfig GetTbEquipForceAttrRandConfig()
    {
        if (TbEquipForceAttrRandConfig != null)
            return TbEquipForceAttrRandConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("item_tbequipforceattrrandconfig");
        if(_buf_ == null)
            return null;
        TbEquipForceAttrRandConfig = new Item.TbEquipForceAttrRandConfig(_buf_);
        return TbEquipForceAttrRandConfig;
    }
    /// <summary>
    /// Equip force attr pool table, key item_tbequipforceattrpoolconfig. The five equip force
    /// tables load independently of one another.
    /// </summary>
    public Item.TbEquipForceAttrPoolConfig GetTbEquipForceAttrPoolConfig()
    {
        if (TbEquipForceAttrPoolConfig != null)
            return TbEquipForceAttrPoolConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("item_tbequipforceattrpoolconfig");
        if(_buf_ == null)
            return null;
        TbEquipForceAttrPoolConfig = new Item.TbEquipForceAttrPoolConfig(_buf_);
        return TbEquipForceAttrPoolConfig;
    }
    /// <summary>
    /// The Team namespace uses team_. The map white table is at team_tbteammapwhiteconfig.
    /// </summary>
    public Team.TbTeamMapWhiteConfig GetTbTeamMapWhiteConfig()
    {
        if (TbTeamMapWhiteConfig != null)
            return TbTeamMapWhiteConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("team_tbteammapwhiteconfig");
        if(_buf_ == null)
            return null;
        TbTeamMapWhiteConfig = new Team.TbTeamMapWhiteConfig(_buf_);
        return TbTeamMapWhiteConfig;
    }
    /// <summary>
    /// Team map black table, key team_tbteammapblackconfig.
    /// </summary>
    public Team.TbTeamMapBlackConfig GetTbTeamMapBlackConfig()
    {
        if (TbTeamMapBlackConfig != null)
            return TbTeamMapBlackConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("team_tbteammapblackconfig");
        if(_buf_ == null)
            return null;
        TbTeamMapBlackConfig = new Team.TbTeamMapBlackConfig(_buf_);
        return TbTeamMapBlackConfig;
    }
    /// <summary>
    /// Team map safe table, key team_tbteammapsafeconfig.
    /// </summary>
    public Team.TbTeamMapSafeConfig GetTbTeamMapSafeConfig()
    {
        if (TbTeamMapSafeConfig != null)
            return TbTeamMapSafeConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("team_tbteammapsafeconfig");
        if(_buf_ == null)
            return null;
        TbTeamMapSafeConfig = new Team.TbTeamMapSafeConfig(_buf_);
        return TbTeamMapSafeConfig;
    }
    /// <summary>
    /// Family battle base table, key active_tbfamilybattlebaseconfig.
    /// </summary>
    public Active.TbFamilyBattleBaseConfig GetTbFamilyBattleBaseConfig()
    {
        if (TbFamilyBattleBaseConfig != null)
            return TbFamilyBattleBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbfamilybattlebaseconfig");
        if(_buf_ == null)
            return null;
        TbFamilyBattleBaseConfig = new Active.TbFamilyBattleBaseConfig(_buf_);
        return TbFamilyBattleBaseConfig;
    }
    /// <summary>
    /// FamilyBattleNew base table, key active_tbfamilybattlenewbaseconfig. It has its own field and
    /// key, separate from the getter above, so the two never share a cached instance.
    /// </summary>
    public Active.TbFamilyBattleNewBaseConfig GetTbFamilyBattleNewBaseConfig()
    {
        if (TbFamilyBattleNewBaseConfig != null)
            return TbFamilyBattleNewBaseConfig;
        Bright.Serialization.ByteBuf _buf_ = loadConfigByte("active_tbfamilybattlenewbaseconfig");
        if(_buf_ == null)
            return null;
        TbFamilyBattleNewBaseConfig = new Active.TbFamilyBattleNewBaseConfig(_buf_);
        return TbFamilyBattleNewBaseConfig;
    }
}
}
