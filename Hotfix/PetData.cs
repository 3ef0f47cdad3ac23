/*
 * Wraps a server pet record and derives views of it. These include a perfect-stat check,
 * personality IDs read from three bit fields, a max-crest list and active effect matched against
 * config, equipment built from the pet record or the selected player's items, a skin list, and
 * signed point counts unpacked from packed integers. Most derived members read data directly and
 * need it to be set; only isPrefectPet tests it for null. CheckEquipUpgrade returns false until
 * UpdatePetEquipData has built PetEquipDic.
 */
using cfg.Pet;
using LitJson;
using LZ4;
using System;
using System.Collections.Generic;
using System.Linq;

public class DecomposeAwards
{
    public cfg.Award_s Award;
    public int Num;
    public DecomposeAwards(cfg.Award_s award,int num)
    {
        Award = award;
        Num = num;
    }
}
public class PetData
{
    public Proto_PetInfo data;
    public Dictionary<int, PetEquipData> PetEquipDic;
    /// <summary>
    /// The six worn pieces of the pet-equipment screen of another version (ChildPetEquipPanel) by
    /// slot (weapon, cloth, head, boots, crystal, ring), null where empty; the pet-equipment reply
    /// fills them.
    /// </summary>
    public Proto_ItemData[] petEquips = new Proto_ItemData[6];
    /// <summary>The pet's skins as the server's last skin reply tells them; null before one.</summary>
    public Proto_SC_PetSkin skinData;
    public short useFlag;

    /// <summary>
    /// Built on the first MaxCrest read and reused afterwards, so its length follows the config
    /// list at that time.
    /// </summary>
    private List<MaxCrestStruct> m_maxCrest;
    /// <summary>
    /// True only when every one of the five current base stats is at or above its maximum; false
    /// when data is null.
    /// </summary>
    public bool isPrefectPet
    {
        get
        {
            bool flag = false;
            if (data != null && data.Nowvitalbase >= data.Maxvitalbase
                && data.Nowstrbase >= data.Maxstrbase
                && data.Nowtghbase >= data.Maxtghbase
                && data.Nowquickbase >= data.Maxquickbase
                && data.Nowmagicbase >= data.Maxmagicbase)
            {
                flag = true;
            }

            return flag;
        }
    }

    /// <summary>
    /// Returns the 1-based IDs of the personality rows whose bit is set, checking one bit per row
    /// up to the configured count.
    /// </summary>
    public List<int> PetPresonality
    {
        get
        {
            List<int> ids = new List<int>();
            var config = Manager<PetManager>.Instance.PetPresonality;
            // IDs above 93 are never tested, whatever the configured count.
            for(int i=1;i<= config.Count; i++)
            {
                if(i<=31)
                {
                    // For example, ID 1 is bit 0 of Entry1, ID 32 is bit 0 of Entry2 and ID 63 is
                    // bit 0 of Entry3. Bit 31 of each field is never read.
                    uint checkValue = (uint)1 << (i - 1);
                    if ((data.Entry1 & checkValue) != 0)
                        ids.Add(i);
                }
                else if(i<=62)
                {
                    uint checkValue = (uint)1 << (i - 32);
                    if ((data.Entry2 & checkValue) != 0)
                        ids.Add(i);
                }
                else if(i<=93)
                {
                    uint checkValue = (uint)1 << (i - 63);
                    if ((data.Entry3 & checkValue) != 0)
                        ids.Add(i);
                }
            }
            return ids;
        }
    }

    /// <summary>
    /// 最高纹章列表
    /// </summary>
    public List<MaxCrestStruct> MaxCrest
    {
        get
        {
            // Builds one entry per config row in DataList order. Entry i is owned when bit i of
            // MaxCrestFlg1 is set; rows at index 32 or above stay unowned, since only 32 bits
            // exist.
            if (m_maxCrest == null)
            {
                m_maxCrest = new List<MaxCrestStruct>();
                List<PetMaxCrestEffectConfig> configList = Manager<cfg.ConfigManager>.Instance.GetTbPetMaxCrestEffectConfig().DataList;
                for (int i = 0; i < configList.Count; i++)
                {
                    MaxCrestStruct crest = new MaxCrestStruct();
                    crest.config = configList[i];
                    crest.isHave = false;
                    if (i < 32)
                    {
                        uint index = 1u << i;
                        if ((data.MaxCrestFlg1 & index) != 0)
                        {
                            crest.isHave = true;
                        }
                    }                        
                    m_maxCrest.Add(crest);
                }
            }
            else
            {
                // Later reads reuse the cached list and re-read the flag bits into it.
                for (int i = 0; i < m_maxCrest.Count; i++)
                {
                    MaxCrestStruct crest = m_maxCrest[i];
                    if (i < 32)
                    {
                        uint index = 1u << i;
                        if ((data.MaxCrestFlg1 & index) != 0)
                        {
                            crest.isHave = true;
                        }
                    }
                    // MaxCrestStruct is a value type, so the edited copy must be stored back or
                    // the change is lost.
                    m_maxCrest[i] = crest;
                }
            }
            return m_maxCrest;
        }
    }
    private Dictionary<int, cfg.Pet.PetMaxCrestEffectConfig> petMaxCrestEffect;
    /// <summary>
    /// Returns the Effect of the config row for data.MaxCrestUseId, or 0 when there is no row; the
    /// map is fetched once and then cached.
    /// </summary>
    public int EffectID
    {
        get
        {
            int EffctId = 0;
            if (petMaxCrestEffect == null)
            {
                petMaxCrestEffect = Manager<cfg.ConfigManager>.Instance.GetTbPetMaxCrestEffectConfig().DataMap;
            }
            if (petMaxCrestEffect.ContainsKey(data.MaxCrestUseId))
            {
                EffctId = petMaxCrestEffect[data.MaxCrestUseId].Effect;
                
            }

            return EffctId;
        }
    }

    /// <summary>
    /// 验证装备升级
    /// </summary>
    /// <returns></returns>
    public bool CheckEquipUpgrade()
    {
        // Returns false until UpdatePetEquipData has created the dictionary, and stops at the
        // first piece that reports an upgrade.
        if (PetEquipDic == null)
            return false;
        foreach (var item in PetEquipDic)
        {
            if (item.Value.CheckIsUpgrade())
                return true;
        }
        return false;
    }

    /// <summary>
    /// 获取宠物装备类型数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<PetEquipData> GetPetEquipData(int type)
    {      
        // type selects the item type by index, so 0 to 3 map to 67 to 70 (for example, 2 gives
        // 69); any other value throws IndexOutOfRangeException.
        int[] itemTypes = new int[] { 67, 68, 69,70 };       
        List<PetEquipData> tpeInfos = new List<PetEquipData>();
        List<ItemData> itemDatas = Manager<ItemManager>.Instance.GetItemByType(PlayerDataHolder.SelectPlayerUid, itemTypes[type]);       
        foreach (var item in itemDatas)
        {
            PetEquipData info = new PetEquipData(item.data.Id, item.data.PetEquipAttr,item);
            tpeInfos.Add(info);
        }

        // Highest equipment level first, with ties broken by config quality and then config ID,
        // all descending.
        return tpeInfos.OrderByDescending(item => item.Proto_PetEquipAttr.Level).ThenByDescending(item => item.ItemConfig.Quality).ThenByDescending(item => item.ItemConfig.Id).ToList();
    }


    /// <summary>
    /// 刷新宠物装备相关数据
    /// </summary>
    public void UpdatePetEquipData()
    {
        // Rebuilds the dictionary from data.Equips under the same keys. The item reference is null
        // because these pieces come from the pet record, not from the player's items.
        if (PetEquipDic == null)
            PetEquipDic = new Dictionary<int, PetEquipData>();
        PetEquipDic.Clear();
        foreach (var item in data.Equips)
        {
            PetEquipData info = new PetEquipData(item.Value.Id, item.Value.Attr, null);
            PetEquipDic.Add(item.Key, info);
        }
    }
    /// <summary>
    /// The skins of this pet's kind (the TbPetSkinConfig rows of its id), unlocked and worn as the
    /// server's last skin reply says; before one, none is unlocked or worn.
    /// </summary>
    public List<PetSkin> GetSkinData()
    {
        List<PetSkin> skins = new List<PetSkin>();
        foreach (PetSkinConfig config in Manager<cfg.ConfigManager>.Instance.GetTbPetSkinConfig().DataList)
        {
            if (config.PetId == data.Id)
            {
                // A skin is unlocked when its SkinIndex is in the reply's Unlock list. Without a
                // reply, the worn skin and worn attribute are passed as -1.
                skins.Add(new PetSkin(config, skinData != null && skinData.Unlock.Contains(config.SkinIndex),
                    skinData != null ? skinData.EquipSkin : -1, skinData != null ? skinData.EquipAttr : -1));
            }
        }
        return skins;
    }
    /// <summary>
    /// 加点可用参悟值
    /// </summary>
    public int ReformVit { get { return GetBitValue(data.Reform, 24, 29); } }
    /// <summary>
    /// Each stat uses a 6-bit slot: magic bits 0-5, quickness 6-11, toughness 12-17, strength
    /// 18-23, vitality 24-29. The same layout holds for every packed field below.
    /// </summary>
    public int ReformStr { get { return GetBitValue(data.Reform, 18, 23); } }
    public int ReformTou { get { return GetBitValue(data.Reform, 12, 17); } }
    public int ReformQui { get { return GetBitValue(data.Reform, 6, 11); } }
    public int ReformMag { get { return GetBitValue(data.Reform, 0, 5); } }
    /// <summary>
    /// 减点可用参悟值
    /// </summary>
    public int ReformBackVit { get { return GetBitValue(data.ReformBack, 24, 29); } }
    public int ReformBackStr { get { return GetBitValue(data.ReformBack, 18, 23); } }
    public int ReformBackTou { get { return GetBitValue(data.ReformBack, 12, 17); } }
    public int ReformBackQui { get { return GetBitValue(data.ReformBack, 6, 11); } }
    public int ReformBackMag { get { return GetBitValue(data.ReformBack, 0, 5); } }

    /// <summary>
    /// 加点可用变异点
    /// </summary>
    public int MutationVit { get { return GetBitValue(data.Mutation, 24, 29); } }
    public int MutationStr { get { return GetBitValue(data.Mutation, 18, 23); } }
    public int MutationTou { get { return GetBitValue(data.Mutation, 12, 17); } }
    public int MutationQui { get { return GetBitValue(data.Mutation, 6, 11); } }
    public int MutationMag { get { return GetBitValue(data.Mutation, 0, 5); } }
    /// <summary>
    /// 减点可用变异点
    /// </summary>
    public int MutationVitBack { get { return GetBitValue(data.MutationBack, 24, 29); } }
    public int MutationStrBack { get { return GetBitValue(data.MutationBack, 18, 23); } }
    public int MutationTouBack { get { return GetBitValue(data.MutationBack, 12, 17); } }
    public int MutationQuiBack { get { return GetBitValue(data.MutationBack, 6, 11); } }
    public int MutationMagBack { get { return GetBitValue(data.MutationBack, 0, 5); } }

    /// <summary>
    /// Reads the bits from flg1 up to flg2 - 1 as a magnitude and uses bit flg2 as its sign. For
    /// example, with bits 24-29 holding 100011, the magnitude bits 00011 give 3 and bit 29 is set,
    /// so (24, 29) returns -3. A 6-bit slot covers -31 to 31.
    /// </summary>
    private int GetBitValue(int value,byte flg1,byte flg2)
    {
        // Subtraction binds tighter than the shift, so this is (1 << (flg2 - flg1)) - 1, which is
        // 31 for (24, 29).
        int mask = (1 << flg2- flg1) - 1;
        int result = (value >> flg1) & mask;
        if (((value >> flg2) & 1) == 1)
            return -result;
        else
            return result;
    }
}

public class PetEquipAttrData
{
    public int Type;
    public string AttrName;
    public int AttrValue;
    public int AttrType;

    /// <summary>
    /// attrType defaults to 0 when the caller leaves it out.
    /// </summary>
    public PetEquipAttrData(int type, string name, int attr,int attrType = 0)
    {
        Type = type;
        AttrName = name;
        AttrValue = attr;
        AttrType = attrType;
    }
}
