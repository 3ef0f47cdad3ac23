/*
 * Defines client-side data holders for pet equipment, pet skills, the player and an account.
 * PetEquipData joins a server attribute record with the item, equipment base and level-up config
 * tables, all read through the ConfigManager singleton. It answers upgrade checks, upgrade cost,
 * decompose returns and displayed attributes from the level-up rows that share the item's quality.
 * PlayerData is mostly plain fields; its battle pet id raises a change callback, its ride skin
 * values are read lazily from a cached config table, and its card flags compare end times with
 * server time.
 */
using System.Collections.Generic;
using System.Linq;
using cfg;
using cfg.Item;

/// <summary>
/// Every query here reads LevelUpConfigLst together with Proto_PetEquipAttr.Level, so both must be
/// set before any method is called; the constructor sets them.
/// </summary>
public class PetEquipData
{
    /// <summary>
    /// 装备身上的属性
    /// </summary>
    public Proto_PetEquipAttr Proto_PetEquipAttr;
    public int EquipId;
    public ItemConfig ItemConfig;
    public PetEquipBaseConfig PetEquipBaseConfig;
    public List<PetEquipLevelUpConfig> LevelUpConfigLst;
    public ItemData ItemData;

    /// <summary>
    /// Reads all three config tables once. LevelUpConfigLst keeps the level-up table's own order
    /// and holds only the rows whose Quality equals the item's quality. For example, a quality 2
    /// item with four matching rows gets a four-entry list, and four is then treated as the top
    /// level.
    /// </summary>
    public PetEquipData(int id, Proto_PetEquipAttr attr, ItemData itemData = null)
    {
        EquipId = id;
        ItemData = itemData;
        Proto_PetEquipAttr = attr;

        ItemConfig = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(EquipId);
        PetEquipBaseConfig = Manager<ConfigManager>.Instance.GetTbPetEquipBaseConfig().GetOrDefault(EquipId);
        LevelUpConfigLst = new List<PetEquipLevelUpConfig>();
        foreach (var levelUpConfig in Manager<ConfigManager>.Instance.GetTbPetEquipLevelUpConfig().DataList)
        {
            if (levelUpConfig.Quality == ItemConfig.Quality)
            {
                LevelUpConfigLst.Add(levelUpConfig);
            }
        }
    }

    /// <summary>
    /// Finds the current row by list position Level - 1, so rows must be stored in level order
    /// starting at level 1. Returns false at the top level, or as soon as one cost is not covered.
    /// Type 1 costs count the player's items and type 3 costs count a currency; any other type
    /// counts as 0 held. For example, a cost of 5 with 3 held gives false.
    /// </summary>
    public bool CheckIsUpgrade()
    {
        var curLevelConfig = LevelUpConfigLst[Proto_PetEquipAttr.Level - 1];
        if (Proto_PetEquipAttr.Level >= LevelUpConfigLst.Count)
        {
            return false;
        }

        foreach (var itemCost in curLevelConfig.Cost)
        {
            int curHas = 0;
            if (itemCost.Type == 1)
            {
                curHas = Manager<ItemManager>.Instance.GetItemNumByUid(PlayerDataHolder.SelectPlayerUid,
                    itemCost.Id);
            }
            else if (itemCost.Type == 3)
            {
                curHas = Manager<RoleManager>.Instance.GetCurrenyNum(PlayerDataHolder.SelectPlayerUid,
                    (PROTO_CURRENCY)itemCost.Id);
            }

            if (curHas < itemCost.Count)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Quality is used directly as an index, so it must be 0 to 3: 0 gives green, 1 purple, 2 gold
    /// and 3 orange.
    /// </summary>
    public string GetQuality()
    {
        var list = new List<string>();
        list.Add("绿色");
        list.Add("紫色");
        list.Add("金色");
        list.Add("橙色");

        return list[ItemConfig.Quality];
    }
    
    /// <summary>
    /// Returns an empty string when the item's type has no row in the item type table.
    /// </summary>
    public string GetKindName()
    {
        var cfg = Manager<ConfigManager>.Instance.GetTbItemTypeConfig().GetOrDefault(ItemConfig.Type);
        if (cfg == null)
        {
            return "";
        }
        return cfg.Name;
    }

    /// <summary>
    /// Returns null at the top level. Otherwise it returns the cost of the row whose Level equals
    /// the current level, which is the cost of moving up one level. Unlike CheckIsUpgrade, this
    /// looks the row up by its Level value, not by list position.
    /// </summary>
    public List<Award_s> GetUpgradeCost()
    {
        if (Proto_PetEquipAttr.Level >= LevelUpConfigLst.Count())
        {
            return null;
        }

        return LevelUpConfigLst.FirstOrDefault(d => d.Level == Proto_PetEquipAttr.Level).Cost;
    }

    /// <summary>
    /// 装备死亡后返还的物品
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, DecomposeAwards> GetDecomposeAwards()
    {
        // Only type 1 entries are collected. Entries with the same item id are merged by adding
        // their counts, so the dictionary holds one entry per item id.
        var dict = new Dictionary<int, DecomposeAwards>();
        foreach (var award in PetEquipBaseConfig.DecomposeAwards)
        {
            if (award.Type == 1)
            {
                if (dict.ContainsKey(award.Id))
                {
                    dict[award.Id].Num += award.Count;
                }
                else
                {
                    dict.Add(award.Id, new DecomposeAwards(award, award.Count));
                }
            }
        }

        // A level 1 equipment has paid no upgrade costs, so only the base decompose awards are
        // returned.
        if (Proto_PetEquipAttr.Level <= 1)
        {
            return dict;
        }

        // Gathers the costs of every row below the current level, which are the upgrades already
        // paid for. For example, at Level 3 the costs of rows 1 and 2 are added to the base
        // awards.
        var levelUpConfig = LevelUpConfigLst.Where(d => d.Level < Proto_PetEquipAttr.Level)
            .SelectMany(d => d.Cost).ToList();

        foreach (var award in levelUpConfig)
        {
            if (award.Type == 1)
            {
                if (dict.ContainsKey(award.Id))
                {
                    dict[award.Id].Num += award.Count;
                }
                else
                {
                    dict.Add(award.Id, new DecomposeAwards(award, award.Count));
                }
            }
        }

        return dict;
    }

    /// <summary>
    /// 获取下级所增加的属性
    /// </summary>
    /// <returns></returns>
    public int GetNextAttrValue(int attrType)
    {
        // attrType is 1-based and indexes each row's Attr array. Returns the next row's value
        // minus the current one. For example, 10 now and 15 next gives 5. The result is -1 at the
        // top level, and also when the gain is zero or negative.
        var curLv = Proto_PetEquipAttr.Level;
        var nextLv = curLv + 1;
        if (nextLv > LevelUpConfigLst.Count())
        {
            return -1;
        }

        var curConfig = LevelUpConfigLst.FirstOrDefault(d => d.Level == curLv);
        var nextConfig = LevelUpConfigLst.FirstOrDefault(d => d.Level == nextLv);
        var curValue = curConfig.Attr[attrType - 1];
        var value = nextConfig.Attr[attrType - 1] - curValue;

        return value <= 0 ? -1 : value;
    }

    /// <summary>
    /// 获取装备属性
    /// </summary>
    /// <returns></returns>
    public List<PetEquipAttrData> GetAttrLst(int type = 2)
    {
        // type 0 returns only the base attribute and type 1 only the random ones; type 2 returns
        // both, with the base attribute first. Each shown value is the rolled value plus the
        // current level row's bonus at the same 1-based attribute index. The first
        // PetEquipAttrData argument marks base entries with 0 and random entries with 1.
        var attr = Proto_PetEquipAttr;
        // Attribute types 1 to 12 map to these names in order, so any type used must be within
        // that range.
        var attrLst = new string[]
            { "生命", "魔法", "攻击", "防御", "敏捷", "精神", "必杀", "命中", "闪躲", "反击", "回复", "魔攻" };
        var ret = new List<PetEquipAttrData>();

        var curLv = Proto_PetEquipAttr.Level;
        var curConfig = LevelUpConfigLst.FirstOrDefault(d => d.Level == curLv);
        if (type == 0)
        {
            var baseAttrValue = curConfig.Attr[attr.BaseAttrType - 1];
            ret.Add(new PetEquipAttrData(0, attrLst[attr.BaseAttrType - 1], attr.BaseAttrValue + baseAttrValue,
                attr.BaseAttrType));
            return ret;
        }

        // The six random slots are read in order 1 to 6, and the output list keeps that order.
        var attrType = new int[]
        {
            attr.RandAttr1Type,
            attr.RandAttr2Type,
            attr.RandAttr3Type,
            attr.RandAttr4Type,
            attr.RandAttr5Type,
            attr.RandAttr6Type
        };
        var attrValue = new int[]
        {
            attr.RandAttr1Value,
            attr.RandAttr2Value,
            attr.RandAttr3Value,
            attr.RandAttr4Value,
            attr.RandAttr5Value,
            attr.RandAttr6Value,
        };
        for (int i = 0; i < attrType.Length; i++)
        {
            // A slot with type 0 is empty and adds no entry.
            if (attrType[i] == 0)
            {
                continue;
            }

            var addOpt = curConfig.Attr[attrType[i] - 1];
            ret.Add(new PetEquipAttrData(1, attrLst[attrType[i] - 1], attrValue[i] + addOpt, attrType[i]));
        }

        if (type == 2)
        {
            var baseAttrValue = curConfig.Attr[attr.BaseAttrType - 1];
            // The base entry is inserted at the front after the loop, so it comes before the
            // random entries in the list.
            ret.Insert(0,
                new PetEquipAttrData(0, attrLst[attr.BaseAttrType - 1], attr.BaseAttrValue + baseAttrValue,
                    attr.BaseAttrType));
        }

        return ret;
    }
}

/// <summary>
/// Holds one skill's fields as plain data, with no logic.
/// </summary>
public class PetSkillData
{
    public short useFlag;   //0不能用；1能用  
    public int index;//0-3对应技能顺序
    public short techId;
    public short field;
    public short target;
    public string name;
    public int icon;
    public int forcepoint;
    public string memo;
    public int level;
    public int skillId;
}

/// <summary>
/// Apart from the members commented below, every field is plain data with no checks.
/// </summary>
public class PlayerData
{
    public string Uid;
    public uint animationDataID;
    public uint weaponsAnimid;
    public uint baseAnimid;
    public int avatarID;

    public Direction direction;

    public int hp;
    public int maxHp;
    public int mp;
    public int maxMp;
    public int emptySkillSlot;
    public int encounterStatus;
    public int gmMode;
    public int vital;
    public int vital2;
    public int str;
    public int str2;
    public int tgh;
    public int tgh2;
    public int dex;
    public int dex2;
    public int magic;
    public int magic2;
    public int ModStamina;
    public int ModDex;
    public int ModIntelligence;
    public int AttackPower;
    public int DefencePower;
    public int Agility;
    public int MagicPower;
    public int Recovery;
    public int ModCritical;
    public int ModCounter;
    public int ModHitRate;
    public int ModAvoid;
    public int Poison;
    public int Sleep;
    public int Stone;
    public int Drunk;
    public int Confusion;
    public int Amnesia;
    public int Repoison;
    public int Resleep;
    public int Restone;
    public int Redrunk;
    public int Reconfusion;
    public int Reamnesia;
    public int Recritical;
    public int DuelPoint;
    public int Injury;
    public int Tribe;
    public int Penalty;
    public int RebirthLevel;          // 已经转生的次数 
    public int pos;
    public int HaveSkillLimit;
    public int magicStr;
    public int magicResistance;
    public int itemGridNum;
    public int pointvalue;
    private int m_WalkSpeed;

    public int walkSpeed
    {
        get { return m_WalkSpeed; }
        set { m_WalkSpeed = value; }
    }

    /// <summary>
    /// 职业
    /// </summary>
    public int Job;
    public string JobName;

    public int JobAncestry;
    public string JobAncestryName;

    public string titleName;
    public int titleID;
    public int chatID;
    public int headID;
    public long exp;
    public long maxExp;
    public int level;
    public int charm;
    public int earth;
    public int water;
    public int fire;
    public int wind;
    public int crystal;
    //锁定状态下的晶石和金币
    public int lockCrystal;    
    public int gold;
    public int unBindGold;
    public int MagicCore;
    public int vigor;
    public int dayVigor;       //今日赠送活力值
    public int vigorCount;     //当前能量上限
    public int areaTime;
    public int fame;
    public int DailyFame;
    public string name;
    public PROTO_CHAR_FS etcFlag;
    /// <summary>
    /// Starts at -1 instead of the default 0.
    /// </summary>
    public int objindex = -1;
    /// <summary>
    /// 当前出战宠物ID(PetID)
    /// </summary>
    private short m_BattlePetID;

    /// <summary>
    /// The setter stores the value and calls OnBattlePetIdChanged only when the value actually
    /// changes, so setting the same id again raises no callback. The callback is optional because
    /// it is checked for null first.
    /// </summary>
    public short battlePetID
    {
        get { return m_BattlePetID; }
        set
        {
            if (m_BattlePetID != value)
            {
                m_BattlePetID = value;
                if (null != OnBattlePetIdChanged)
                    OnBattlePetIdChanged();
            }
        }
    }

    #region 封魔-------------------------------------
    public int dropMagicStoneSwitch;
    #endregion

    #region 加载卡-----------------------------------
    public int cardTime;
    public int cardGold;
    public int cardStatus;
    #endregion

    /// <summary>
    /// 家族名称
    /// </summary>
    public string familyName;

    /// <summary>
    /// 家族职位
    /// 1：族长
    /// 2：副族长
    /// 3：长老
    /// 4：执事
    /// 5：堂众
    /// 6：族员
    /// </summary>
    public int familyJob;

    public int familyBadge;

    public int familyId;

    public List<ItemData> itemPool;

    public int lockFlag;
    public int offLineTime;
    public int hpPond;
    public int mpPond;

    public int validationFlag;
    public int bpNum;

    public int bpUse;

    public uint headDress;

    #region 新角色的位置 （解决服务端send时的问题）
    public int mapId;
    public int floor;
    #endregion
    #region 新手教学流程
    public int guideIndex;
    #endregion
    public int integralNum;
    /// <summary>
    /// 周年纪念币数量
    /// </summary>
    public int testCommemorativeCoin;

    public int petResetItemNum;

    /// <summary>
    /// 当前坐骑ID(petEggId 宠物蛋ID)
    /// </summary>
    public int RideSkinId;

    /// <summary>
    /// Filled on the first read of RideSkinGrano or RideSkinGoRun and reused after that, so later
    /// changes to RideSkinId are still looked up in the same table.
    /// </summary>
    private cfg.Other.TbRidePetSkinConfig m_rideSkin;

    public int RideSkinGrano
    {
        get
        {
            if (m_rideSkin == null)
                m_rideSkin = Manager<ConfigManager>.Instance.GetTbRidePetSkinConfig();
            // Returns 0 when RideSkinId has no row in the ride skin table.
            return m_rideSkin.DataMap.ContainsKey(RideSkinId) ? m_rideSkin.DataMap[RideSkinId].Grano : 0;
        }
    }

    public float RideSkinGoRun
    {
        get
        {
            if (m_rideSkin == null)
                m_rideSkin = Manager<ConfigManager>.Instance.GetTbRidePetSkinConfig();
            // GoRun is stored as a percentage bonus and returned as a multiplier. For example,
            // GoRun 20 gives 1.2, and a missing row gives 1.
            return m_rideSkin.DataMap.ContainsKey(RideSkinId) ? m_rideSkin.DataMap[RideSkinId].GoRun / 100f + 1 : 1;
        }
    }

    /// <summary>
    /// 当前皮肤(人物皮肤，宠物蛋蛋皮肤)
    /// </summary>
    public int skinId;

    public int vipCard;
    public int downloadResAward;
    public int repairBattle;

    // 传入挖洞地图的编码
    public int RoleHole;

    //服务器给Awake宠物复活时界面的参数
    public int ReBirthView;

    /// <summary>
    /// 加速道具
    /// </summary>
    public bool SpeedUp;
    /// <summary>
    /// 会员月卡(结束时间)
    /// </summary>
    public int MonthCardTime;
    /// <summary>
    /// True while the server time is before MonthCardTime, so MonthCardTime must use the same time
    /// unit as TimeManager.GetServerTime.
    /// </summary>
    public bool MonthCardOpen => TimeManager.GetServerTime() < MonthCardTime;

    /// <summary>
    /// 畅玩卡（月卡与中至尊卡具有新人畅玩卡一样的功能）(结束时间)
    /// </summary>
    public int PlayCardTime;
    /// <summary>
    /// Uses the same rule as MonthCardOpen, but with PlayCardTime as the end time.
    /// </summary>
    public bool PlayCardOpen => TimeManager.GetServerTime() < PlayCardTime;
    /// <summary>
    /// 畅玩卡开关(0 默认值没打开 1 打开了)
    /// </summary>
    public int keyMczx;

    /// <summary>
    /// 家族名战门派
    /// </summary>
    public int familyBattleCaseName;
    /// <summary>
    /// 家族贡献
    /// </summary>
    public int FamilyContribute ;
    /// <summary>
    /// 职业排名
    /// </summary>
    public int jobRank;
    /// <summary>
    /// 炫彩过期时间
    /// </summary>
    public int FlurryScore ;

    /// <summary>
    /// 当前可用角色皮肤列表
    /// </summary>
    public List<int> canUseFamilyImg ;
    public int SkinCount;
    /// <summary>
    /// A single delegate that the battlePetID setter calls after a change.
    /// </summary>
    public System.Action OnBattlePetIdChanged;

    #region 角色称号

    /// <summary>
    /// 当前称号ID
    /// </summary>
    public int honourID;

    /// <summary>
    /// 称号星星数
    /// </summary>
    public int HonourStar;

    /// <summary>
    /// 是否可以点[更换状态]
    /// </summary>
    public int ChangeSkinTime;

    #endregion

    /// <summary>
    /// 镇压令
    /// </summary>
    public int BossSuppressTokenExpireTime;

    /// <summary>
    /// 悬赏——总积分
    /// </summary>
    public int BountyOfferedScore ;

    
    #region  义海寻宝相关
	public int yhxb_a;
    public int yhxb_b;
    public int yhxb_y;
	#endregion

    #region 
    public int cgyh_1;   //首充状态
    public int cgyh_2;   //双倍首充状态
    public int cgyh_3;   //进阶首充状态
    public int cgyh_4;   //大师首充状态
    public int cgyh_5;   //神武首充状态
    public int cgyh_6;   //进阶礼包状态
    public int cgyh_7;   //天降自来状态
    public int cgyh_8;   //365特惠状态
    public int cgyh_9;   //男神女送状态

    #endregion

    public int HeroTrials;//英雄试炼
}

/// <summary>
/// Holds the phone, passwd and time fields as plain data with no logic.
/// </summary>
public class AccountData
{
    public string phone;
    public string passwd;
    public uint time;
}
