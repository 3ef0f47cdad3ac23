/*
 * Holds one character's server-side state as a value type: identity, map position, animation and
 * appearance IDs, status flags, and social and battle fields. The IsX predicates classify a
 * character from its status flags, entity type or objindex. RideSkinGrano and EffectID fetch a
 * config table on first read and map one stored ID to a config value, giving 0 when the table has
 * no row. The static invalid value is the "nothing found" sentinel: its objindex of -1 makes
 * IsValid false.
 */
using cfg.Activity;
using cfg.Other;
using cfg.Pet;
using System.Collections.Generic;
using UnityEngine;

public struct CharacterData
{
    public bool useFlag;
    public int npcindex;
    public CharacterUse use;
    public CHAROBJ_TYPE category;
    public int objindex;
    public uint animationDataID;
    public uint weaponsAnimid;
    public uint baseAnimid;
    public uint headId;
    public int x;
    public int y;
    public int level;
    public Direction direction;
    public CharacterStatus status;
    public string name;
    public CharacterEntityType charEntityType;
    public string id;
    public int headFrame;
    public int talkFrame;
    public string titleName;
    public int titleBack;//称号框-1为不显示
    public int showChat;//对话框-1为不显示
    public int Badge;//徽章 允许为0
    public int PerfectPet;//完美宠 允许为0
    public uint AccesoryNo;
    public string job;//0元素 1召唤 2封印 3冰咒 4药师 5魔宠使
    public int teamnum;//队伍Id
    public int trade;//当前交易
    public int battle;//当前战斗
    public int watch;//当前观战
    public int halo;
    public int rideSkinId;//坐骑皮肤颜色
    public int roleHole;//镶嵌的手印Id
    public int activeCamp;//出战阵营（夺宝奇兵）
    public int canFight; //可否战斗
    public int teamLeader;
    private TbRidePetSkinConfig m_rideSkin;
    /// <summary>
    /// Returns the Grano of the ride-skin config row for rideSkinId, or 0 when no row exists; the
    /// table is fetched on the first read and kept in m_rideSkin.
    /// </summary>
    public int RideSkinGrano
    {
        get
        {
            if (m_rideSkin == null)
            {
                m_rideSkin = Manager<cfg.ConfigManager>.Instance.GetTbRidePetSkinConfig();
            }
            if (m_rideSkin.DataMap.ContainsKey(rideSkinId))
            {
                
                return m_rideSkin.DataMap[rideSkinId].Grano;
            }

            return 0;          
        }
    }
     public int maxCrestUseId;
    private Dictionary<int, cfg.Pet.PetMaxCrestEffectConfig> petMaxCrestEffect;
    /// <summary>
    /// Maps maxCrestUseId to the Effect of its max-crest config row, or 0 when there is none; the
    /// config map is fetched on the first read and then reused.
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
            if (petMaxCrestEffect.ContainsKey(maxCrestUseId))
            {
                EffctId = petMaxCrestEffect[maxCrestUseId].Effect;
                
            }

            return EffctId;
        }
    }

    public bool IsValid()
    {
        return objindex >= 0;
    }
    public bool IsBarrier()
    {
        return status.HasFlag(CharacterStatus.CHR_STATUS_W);
    }
    /// <summary>
    /// An animation ID of 0 or 9999 counts as hidden, but only for a valid entry, so the invalid
    /// sentinel (objindex -1) returns false.
    /// </summary>
    public bool IsHide()
    {
        return IsValid() && (animationDataID == 0 || animationDataID == 9999);
    }

    public bool IsVender()
    {
        return CharacterEntityType.Vender == charEntityType;
    }

    public bool IsLeader()
    {
        return status.HasFlag(CharacterStatus.CHR_STATUS_LEADER);
    }

    /// <summary>
    /// A character with both the party flag and the temporary-leave flag is not counted as in the
    /// party.
    /// </summary>
    public bool IsParty()
    {
        return status.HasFlag(CharacterStatus.CHR_STATUS_PARTY) && !status.HasFlag(CharacterStatus.CHAR_STATUS_TEMP_LEAVE);
    }

    /// <summary>
    /// Any entity type other than the seven excluded here counts as an NPC, so None and Bus also
    /// return true.
    /// </summary>
    public bool IsNPC()
    {
        return charEntityType != CharacterEntityType.Player
            && charEntityType != CharacterEntityType.Enemy
            && charEntityType != CharacterEntityType.Pet
            && charEntityType != CharacterEntityType.Vender
            && charEntityType != CharacterEntityType.PlayerPetNpc
            && charEntityType != CharacterEntityType.PlayerNpc
            && charEntityType != CharacterEntityType.LuaNpc;
    }

    public bool IsBus()
    {
        return charEntityType == CharacterEntityType.Bus;
    }

    /// <summary>
    /// Each read of this static auto-property returns a copy, so changing the returned value leaves
    /// the sentinel unchanged. Fields not listed take their defaults, for example Badge 0 and a
    /// null-free teamLeader of 0.
    /// </summary>
    public static CharacterData invalid { get; } = new CharacterData()
    {
        useFlag = false,
        npcindex = 0,
        use = CharacterUse.Free,
        category = CHAROBJ_TYPE.OBJTYPE_CHARA,
        objindex = -1,
        animationDataID = 0,
        weaponsAnimid = 0,
        baseAnimid = 0,
        x = -1,
        y = -1,
        level = 0,
        direction = 0,
        status = 0,
        name = "",
        charEntityType = CharacterEntityType.None,
        id = "",
        headFrame = 0,
        talkFrame = 0,
        titleName = "",
        titleBack = -1,
        showChat = -1,
        job = "",
        teamnum = 0,
        trade = 0,
        battle = 0,
        halo = 0,
        AccesoryNo = 0,
        roleHole = 0,
        activeCamp = -1,
        canFight = -1,
    };
}
