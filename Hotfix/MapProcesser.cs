using Hotfix.Core;

/// <summary>
/// The current map: its client and server ids, and whether the last warp to it has finished (a
/// floor that begins loading is a warp under way until it has loaded). The server warps the player
/// by changing his floor: the map then loads it.
/// </summary>
public class MapProcesser : ProcesserBase
{
    public int CurMapId;
    public int CurServerMapId;
    public bool warpCompleted = true;
    private MEventHandle beginLoadHandle;
    private MEventHandle endLoadHandle;

    public MapProcesser(GameManagerHotfix gameManagerHotfix) : base(gameManagerHotfix)
    {
    }

    public override void OnInit()
    {
        beginLoadHandle = EventCenter.Instance.BeginLoadMap.AddFirst(floor =>
        {
            warpCompleted = false;
            CurMapId = floor;
            CurServerMapId = MapManager.instance.currentMapID;
        });
        endLoadHandle = EventCenter.Instance.EndLoadMap.AddFirst(_ => warpCompleted = true);
        PlayerDataHolder.OnPlayerDataChanged += onPlayerDataChanged;
    }

    private void onPlayerDataChanged(string uid)
    {
        if (uid == PlayerDataHolder.MainPlayerUid)
        {
            MapManager.instance.InitPlayerReference();
        }
    }

    public override void OnDestroy()
    {
        EventCenter.Instance.BeginLoadMap.Remove(beginLoadHandle);
        EventCenter.Instance.EndLoadMap.Remove(endLoadHandle);
        PlayerDataHolder.OnPlayerDataChanged -= onPlayerDataChanged;
    }
}
