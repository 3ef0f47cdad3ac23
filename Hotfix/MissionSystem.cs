/*
 * Starts player pathfinding toward a map point and passes the walk result to one stored caller
 * callback. TaskMoveTo cancels any current walk, stores the callback, then starts a move that
 * reports to onMoveResult and shows the path UI for the returned request id.
 */
using System;
using UnityEngine;

public class MissionSystem : MonoSingleton<MissionSystem>
{
    /// <summary>
    /// Single shared slot, so a later TaskMoveTo replaces a pending callback and only the latest
    /// caller is notified.
    /// </summary>
    private static Action<bool, EWalkError> OnTaskRunCallback;

    private void Start()
    {
    }

    public static void TaskMoveTo(MapPoint targetPoint, Action<bool, EWalkError> _callback)
    {
        PlayerData playerData = PlayerDataHolder.playerData;
        if (playerData.gmMode != 999)
        {
            Debug.Log(string.Format("MapLoading={0}", MapManager.MapLoading));
        }
        // While loading, returns without ever calling _callback.
        if (MapManager.MapLoading)
        {
            return;
        }
        if (playerData.gmMode != 999)
        {
            Debug.Log("开始执行寻路");
        }
        Manager<PlayerManager>.Instance.walkSystem.StopMove(true, EWalkError.CustomCancel);
        MissionSystem.OnTaskRunCallback = _callback;
        int num = Manager<PlayerManager>.Instance.walkSystem.MoveTo(targetPoint, new Action<bool, EWalkError>(MissionSystem.onMoveResult), true);
        if (playerData.gmMode != 999)
        {
            Debug.Log(string.Format("curRequestId={0}", num));
        }
        Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(num);
        Manager<PlayerManager>.Instance.ShowMapNavgate(num);
    }

    private static void onMoveResult(bool isReach, EWalkError errorCode)
    {
        if (PlayerDataHolder.playerData.gmMode != 999)
        {
            Debug.Log(string.Format("errorCode={0} isReach={1}", errorCode, isReach));
        }
        // SaveAndStop keeps navigation shown and the callback stored for a later result.
        if (errorCode == EWalkError.SaveAndStop)
        {
            return;
        }
        MonoSingleton<MapManager>.instance.SetPathNavigate(null);
        if (MissionSystem.OnTaskRunCallback != null)
        {
            Action<bool, EWalkError> onTaskRunCallback = MissionSystem.OnTaskRunCallback;
            // Cleared before invoking, so the callback may start another TaskMoveTo without its
            // new callback being wiped.
            MissionSystem.OnTaskRunCallback = null;
            onTaskRunCallback(isReach, errorCode);
        }
    }

    private void OnDestroy()
    {
    }
}
