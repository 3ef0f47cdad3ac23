/// <summary>
/// Item vocabulary: click actions from the item info panel, the panel kinds that host it, item
/// event codes, and the category list. It also holds plain data structs for items on the map,
/// equipment score ranges and two GM story entries. The click actions count up from 0 after BLANK,
/// and ItemCategory runs from 0 to 55 with no gaps, so inserting a member in the middle renumbers
/// the rest. ItemEntityData uses CHAROBJ_TYPE for its category, so it shares object-kind values
/// with characters. EquipSingleScoreData keeps isPercent as an int, and none of its min, max or gem
/// bounds are checked against each other.
/// </summary>
public enum ITEM_INFO_CLICK_TYPE
{
    BLANK = -1, // a click that asks for no action
    USE = 0,
    DISCARD = 1,
    SPLIT = 2,
    REMOVE = 3,
    APPRAISAL = 4,
    REPAIR = 5,
    PUTIN = 6,
    TAKEOUT = 7,
    COMPOUND = 8,
    OTHER_EQUIP_USE = 9,
    OTHER_EQUIP_REMOVE = 10,
    GEM_BAG_USE = 11,
    GEM_MIX = 12,
    SELF_CHOICE_GIFT = 13,
    CHOSE_PET_USE = 14,
    WAY_FINDING = 15,
    BATCH_USE = 16,
    PET_EQUIP_ACTION = 17,
}

public enum ITEM_INFO_PANEL_TYPE
{
    NONE = 0,
    BACKPACK = 1,
    WAREHOUSE_PUTIN = 2,
    WAREHOUSE_TAKEOUT = 3,
    BATTLE = 4,
    OTHER_EQUIP_REMOVE = 5,
    PET_EQUIP_BACKPACK = 6,
}

public enum ITEM_TYPE_EVENT
{
    BACKPACK_MESSAGE = 0,
    SHOW_ITEMINFO = 1,
    CHOSE_USE_ITEM_TARGET = 2,
    EXIT_ITEMINFO = 3,
    CHOSE_ITEM_USE = 4,
    OTHER_EQUIP = 5,
    FAST_EQUIP = 6,
}

public enum ItemCategory
{
    SWORD = 0,
    AXE = 1,
    SPEAR = 2,
    STAFF = 3,
    BOW = 4,
    KNIFE = 5,
    BOOMERANG = 6,
    SHIELD = 7,
    HELM = 8,
    HAT = 9,
    ARMOUR = 10,
    CLOTHES = 11,
    ROBE = 12,
    BOOTS = 13,
    SHOES = 14,
    BRACELET = 15,
    MUSIC = 16,
    NECKLACE = 17,
    RING = 18,
    BELT = 19,
    EARRING = 20,
    AMULET = 21,
    CRYSTAL = 22,
    DISH = 23,
    FURNITURE = 24,
    MATERIAL = 25,
    OTHER = 26,
    BOX = 27,
    KEY = 28,
    ORE = 29,
    LUMBER = 30,
    CLOTH = 31,
    MEAT = 32,
    FISH = 33,
    VEGETABLE = 34,
    FOODINGREDIENT = 35,
    HERB = 36,
    MEDICINALPLANTS = 37,
    JEWEL = 38,
    MATERIAL_B = 39,
    SEALEDCARD = 40,
    ETC_CARD = 41,
    FOOD = 42,
    DRUG = 43,
    BOOK = 44,
    MAP = 45,
    PILOT = 46,
    LOTTERY = 47,
    STAMP = 48,
    REMAKEMATERIAL = 49,
    ALBUM = 50,
    BOMB = 51,
    FECES = 52,
    SNACK = 53,
    MISC = 54,
    HEADGEAR = 55,
}

public struct ItemEntityData
{
    public int objindex;
    public string name;
    public uint animationDataID;
    public int x;
    public int y;
    public int dir;
    public CHAROBJ_TYPE category;
    public int pile;
    public int itemType;
}

public enum ItemField
{
    NotUse = 0,
    Map = 1,
}

public struct EquipSingleScoreData
{
    public int value;
    public int weight;
    public int maxValue;
    public int minValue;
    public int gemMin;
    public int gemMax;
    public int isPercent;
}

public struct GMPetStoryItem
{
    public string Name;
    public int Id;
    public int ImageNumber;
    public int Type;
}

public struct GMStoryItem
{
    public string SecretName;
    public int Id;
    public int ImageNumber;
    public int Type;
    public int Quality;
}
