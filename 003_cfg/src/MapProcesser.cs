/// <summary>
/// The current map: its client and server ids, and whether the last warp to it has finished.
/// </summary>
public class MapProcesser : ProcesserBase
{
    public int CurMapId;
    public int CurServerMapId;
    public bool warpCompleted;

    public MapProcesser(GameManagerHotfix gameManagerHotfix) : base(gameManagerHotfix)
    {
    }
}
