using System;
using System.Collections.Generic;
using System.Text;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// Walks a character along A* paths, tile by tile at its MoveSpeed (tiles a second), playing walk or
/// run. A target on another floor is reached through the warps that the PathFinder routes over:
/// the walk ends at the floor's warp tile and goes on when the next floor is loaded. The local
/// player sends each path to the server, and a warp event when he stops on a warp tile. Each request has an id; OnBeginRequest, OnEndRequest and
/// OnPathNodesChange tell about it (a new path on the next frame, once the caller knows the id that
/// MoveTo hands back: PlayerManager's route arrows wait for it). A follower (SetMember) steps onto
/// each tile it leaves.
/// </summary>
public class WalkSystem : ECSSystem
{
    public MEvent<int> OnBeginRequest { get; private set; } = MEvent<int>.Create();
    public MEvent<int, bool> OnEndRequest { get; private set; } = MEvent<int, bool>.Create();
    public MEvent<int, List<Vector2Int>> OnPathNodesChange { get; private set; } = MEvent<int, List<Vector2Int>>.Create();

    public bool IsMoving => path != null;
    public EWalkState state { get; private set; } = EWalkState.Exit;

    private static int requestIdSpawn;

    private CharacterEntity owner;
    private WalkRequestInfo request = WalkRequestInfo.InValid;
    private List<Vector2Int> path;
    private int pathIndex;
    private Vector2 stepFrom;
    private Vector2 stepTo;
    private float stepProgress;
    private bool frozen;
    private bool stopAtNextTile;
    private bool pathToTell;
    private EWalkError pendingStopError;
    private FollowSystem member;
    private MEventHandle updateHandle;
    private MEventHandle mapLoadedHandle;

    protected override void OnAdd()
    {
        base.OnAdd();
        owner = entity as CharacterEntity;
        updateHandle = UIBaseConfiger.UpdateBeat.Add(update);
        mapLoadedHandle = EventCenter.Instance.EndLoadMap.Add(onMapLoaded);
    }

    public int MoveTo(Vector2Int targetLoc, Action<bool, EWalkError> reachCallBack = null)
    {
        var floor = MapManager.instance != null ? MapManager.instance.currentFloor : 0;
        return MoveTo(new MapPoint((ushort)floor, (ushort)targetLoc.x, (ushort)targetLoc.y), reachCallBack);
    }

    /// <summary>
    /// Starts a walk to the target and returns its request id (0 when it cannot start: frozen, or
    /// already there, or no way; the callback then hears why). isTask marks a walk of a mission.
    /// </summary>
    public int MoveTo(MapPoint target, Action<bool, EWalkError> reachCallBack = null, bool isTask = false)
    {
        var map = MapManager.instance;
        var type = map != null && target.mapIndex == map.currentFloor ? EWalkRequestType.SameMapMove : EWalkRequestType.DifferentMapMove;
        return startRequest(new WalkRequestInfo { isValid = true, id = ++requestIdSpawn, target = target, callBack = reachCallBack, type = type });
    }

    /// <summary>
    /// Walks a saved request again under its id.
    /// </summary>
    public int MoveTo(WalkRequestInfo saved)
    {
        if (!saved.isValid)
        {
            return 0;
        }
        var map = MapManager.instance;
        saved.type = map != null && saved.target.mapIndex == map.currentFloor ? EWalkRequestType.SameMapMove : EWalkRequestType.DifferentMapMove;
        return startRequest(saved);
    }

    /// <summary>
    /// A move the server reports for a character: it walks there without telling the server, or
    /// jumps there when isTeleport.
    /// </summary>
    public void ServerSynceMove(Vector2Int targetLoc, bool isTeleport)
    {
        if (isTeleport)
        {
            CorrectLocation(targetLoc);
            return;
        }
        var floor = MapManager.instance != null ? MapManager.instance.currentFloor : 0;
        startRequest(new WalkRequestInfo
        {
            isValid = true,
            id = ++requestIdSpawn,
            target = new MapPoint((ushort)floor, (ushort)targetLoc.x, (ushort)targetLoc.y),
            type = EWalkRequestType.ServerSyncMove,
        });
    }

    private int startRequest(WalkRequestInfo req)
    {
        if (frozen)
        {
            req.callBack?.Invoke(false, EWalkError.StateWrong);
            return 0;
        }
        // A walk that starts during a step goes on from the tile being stepped to, so the step is not lost.
        Vector2Int? stepTile = path != null ? path[pathIndex] : (Vector2Int?)null;
        if (request.isValid)
        {
            endRequest(false, EWalkError.Abort);
        }
        if (req.type == EWalkRequestType.DifferentMapMove)
        {
            var map = MapManager.instance;
            var from = new MapPoint((ushort)map.currentFloor, (ushort)owner.location.x, (ushort)owner.location.y);
            var route = map.pathFinder.GeneratePath(from, req.target);
            // The route's first point after the start that lies on this floor and leads off it is
            // the warp to walk to.
            MapPoint exit = null;
            for (int i = 1; i < route.Count && route[i].mapIndex == map.currentFloor; i++)
            {
                exit = route[i];
            }
            if (exit == null)
            {
                req.callBack?.Invoke(false, EWalkError.CannotFindPath);
                return 0;
            }
            request = req;
            OnBeginRequest.Dispatch(req.id);
            state = EWalkState.BeginGeneralPath;
            if (!walkTo(new Vector2Int(exit.x, exit.y), stepTile))
            {
                endRequest(false, EWalkError.CannotFindPath);
                return 0;
            }
            return req.id;
        }
        var target = new Vector2Int(req.target.x, req.target.y);
        if (owner.location == target && stepTile == null)
        {
            req.callBack?.Invoke(false, EWalkError.HaveAtTarget);
            return 0;
        }
        request = req;
        OnBeginRequest.Dispatch(req.id);
        state = EWalkState.BeginFindPath;
        if (!walkTo(target, stepTile))
        {
            endRequest(false, EWalkError.TargetCannotReach);
            return 0;
        }
        return req.id;
    }

    /// <summary>
    /// Finds the tiles to the target on this floor and starts along them, or goes on along them after
    /// the step to stepTile; false when there is no way.
    /// </summary>
    private bool walkTo(Vector2Int target, Vector2Int? stepTile = null)
    {
        var from = stepTile ?? owner.location;
        var found = from == target ? new List<Vector2Int>() : MapManager.instance.AStar.FindPath(from, target);
        if (found == null || (found.Count == 0 && stepTile == null))
        {
            return false;
        }
        if (stepTile != null)
        {
            found.Insert(0, from);
        }
        path = found;
        pathIndex = 0;
        stopAtNextTile = false;
        state = EWalkState.Moving;
        pathToTell = true;
        if (owner.isPlayer && request.type != EWalkRequestType.ServerSyncMove)
        {
            sendPath();
        }
        if (stepTile == null)
        {
            beginStep();
        }
        return true;
    }

    /// <summary>
    /// The path as the server reads it: the start tile and one letter a step.
    /// </summary>
    private void sendPath()
    {
        var dirs = new StringBuilder();
        var prev = owner.location;
        foreach (var node in path)
        {
            dirs.Append(DirectionExtension.DirectionToChar(DirectionExtension.DiamondVector2IntToDirection(node - prev), 0));
            prev = node;
        }
        Manager<RoleManager>.Instance.SendWalk(owner.location.x, owner.location.y, dirs.ToString());
    }

    private void beginStep()
    {
        var next = path[pathIndex];
        stepFrom = MapManager.LocationToWorldPos(owner.location);
        stepTo = MapManager.LocationToWorldPos(next);
        stepProgress = 0f;
        var dir = DirectionExtension.DiamondVector2IntToDirection(next - owner.location);
        owner.DisplaySys?.Play(owner.Running ? ActionType.Run : ActionType.Walk, dir);
    }

    private void update(float deltaTime)
    {
        if (path == null || frozen || owner == null)
        {
            return;
        }
        if (pathToTell)
        {
            pathToTell = false;
            OnPathNodesChange.Dispatch(request.id, path);
        }
        stepProgress += deltaTime * owner.MoveSpeed;
        if (stepProgress < 1f)
        {
            owner.InternalSetPostion(Vector2.Lerp(stepFrom, stepTo, stepProgress), false);
            return;
        }
        var left = owner.location;
        owner.InternalSetLocation(path[pathIndex]);
        member?.FollowTo(left);
        pathIndex++;
        if (stopAtNextTile)
        {
            finishWalk(false, pendingStopError);
        }
        else if (pathIndex >= path.Count)
        {
            finishWalk(true, EWalkError.Success);
        }
        else
        {
            beginStep();
        }
    }

    private void finishWalk(bool reachedEnd, EWalkError error)
    {
        path = null;
        owner.DisplaySys?.PlayIdle();
        // The player who stops on a warp tile tells the server, which moves him to its other end.
        if (reachedEnd && owner.isPlayer && MapManager.instance.currentMapData.GetEvent(owner.location.x, owner.location.y) == Proto.MapEventType.Warp)
        {
            Manager<RoleManager>.Instance.SendMapEvent(Proto.MapEventType.Warp, 0, owner.location.x, owner.location.y, (int)owner.direction);
        }
        if (reachedEnd && request.type == EWalkRequestType.DifferentMapMove)
        {
            // On the warp tile: the walk goes on once the next floor is loaded.
            state = EWalkState.WaitTransport;
            OnPathNodesChange.Dispatch(request.id, null);
            return;
        }
        endRequest(reachedEnd, error);
    }

    private void onMapLoaded(int floor)
    {
        if (!request.isValid || state != EWalkState.WaitTransport)
        {
            return;
        }
        var saved = request;
        request = WalkRequestInfo.InValid;
        state = EWalkState.Exit;
        if (saved.target.mapIndex == floor && owner.location == new Vector2Int(saved.target.x, saved.target.y))
        {
            OnEndRequest.Dispatch(saved.id, true);
            saved.callBack?.Invoke(true, EWalkError.Success);
            return;
        }
        MoveTo(saved);
    }

    private void endRequest(bool isReached, EWalkError error)
    {
        var ended = request;
        request = WalkRequestInfo.InValid;
        path = null;
        state = EWalkState.Exit;
        if (!ended.isValid)
        {
            return;
        }
        OnPathNodesChange.Dispatch(ended.id, null);
        OnEndRequest.Dispatch(ended.id, isReached);
        ended.callBack?.Invoke(isReached, error);
    }

    /// <summary>
    /// Stops the walk: at once, or on the tile it is stepping to.
    /// </summary>
    public void StopMove(bool immediately, EWalkError error)
    {
        if (!request.isValid && path == null)
        {
            return;
        }
        if (immediately || path == null)
        {
            if (path != null)
            {
                path = null;
                owner.DisplaySys?.PlayIdle();
            }
            endRequest(false, error);
            return;
        }
        stopAtNextTile = true;
        pendingStopError = error;
    }

    /// <summary>
    /// Stops the walk in progress and hands it back to be walked again later.
    /// </summary>
    public WalkRequestInfo SaveAndStopCurRequest()
    {
        var saved = request;
        if (saved.isValid)
        {
            StopMove(true, EWalkError.SaveAndStop);
        }
        return saved;
    }

    /// <summary>
    /// Holds the character where it is; stopMove also ends the walk in progress.
    /// </summary>
    public void FreezeMove(bool stopMove)
    {
        frozen = true;
        if (stopMove)
        {
            StopMove(true, EWalkError.Abort);
        }
    }

    public void UnFreezeMove()
    {
        frozen = false;
    }

    /// <summary>
    /// Puts the character on the tile at once, ending any walk but one waiting for its warp.
    /// </summary>
    public void CorrectLocation(Vector2Int location)
    {
        if (state != EWalkState.WaitTransport)
        {
            StopMove(true, EWalkError.Abort);
        }
        owner.InternalSetLocation(location);
        member?.CorrectLocation(location);
    }

    public void SetMember(FollowSystem follower)
    {
        member = follower;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (updateHandle != null)
        {
            UIBaseConfiger.UpdateBeat.Remove(updateHandle);
            updateHandle = null;
        }
        if (mapLoadedHandle != null)
        {
            EventCenter.Instance.EndLoadMap.Remove(mapLoadedHandle);
            mapLoadedHandle = null;
        }
        request = WalkRequestInfo.InValid;
        path = null;
        frozen = false;
        member = null;
        owner = null;
        state = EWalkState.Exit;
        OnBeginRequest = MEvent<int>.Create();
        OnEndRequest = MEvent<int, bool>.Create();
        OnPathNodesChange = MEvent<int, List<Vector2Int>>.Create();
    }
}
