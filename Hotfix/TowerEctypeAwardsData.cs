using cfg;

/// <summary>
/// One reward of a tower ectype floor, with the drop tag of the config row it came from.
/// </summary>
public class TowerEctypeAwardsData
{
    public Award_s award;
    public int tagType;
}
