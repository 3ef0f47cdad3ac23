/// <summary>
/// Implicit values from 0, so the position of a member is its value.
/// </summary>
public enum MakeViewType
{
    Make,                   //制造
    Identify,               //鉴定
    Repair,                 //修理
    Mosaic,                 //镶嵌
    Enchant,                //附魔
    GemStone,              //合成
}
