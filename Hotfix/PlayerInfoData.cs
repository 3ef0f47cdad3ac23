/// <summary>
/// What PlayerInfoPanel opens with: the player's info and ismid, which every caller sets to true.
/// </summary>
public class PlayerInfoData
{
    public Proto_PlayerInfo info;
    public bool ismid;
}
