using cfg.Title;

/// <summary>
/// A title the player holds (SkinManager.HaveTitleData): its instance id and config. Slot 0 holds
/// the custom display entry, with no config and the custom name.
/// </summary>
public class TitleStructData
{
    public TitleMapConfig config;
    public int ID;
    public string customName;
}
