namespace cfg.Item
{
/// <summary>
/// Item kinds that ItemConfig.Type holds.
/// </summary>
public enum eItemType
{
    Foods = 0,
    IT_MAKETOOL = 1,
    IT_CHESTTOOL = 2,
    IT_PETSKILLBOOK = 3,
}
}
