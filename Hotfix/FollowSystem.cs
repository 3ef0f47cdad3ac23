using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// Makes a character trail its leader: each tile the leader leaves is queued, and the character
/// steps onto the queued tiles in turn at its MoveSpeed, handing the tiles it leaves to its own
/// follower (SetMember), so a team walks in a line.
/// </summary>
public class FollowSystem : ECSSystem
{
    private CharacterEntity owner;
    private readonly Queue<Vector2Int> tiles = new Queue<Vector2Int>();
    private FollowSystem member;
    private bool stepping;
    private Vector2 stepFrom;
    private Vector2 stepTo;
    private Vector2Int stepTile;
    private float stepProgress;
    private MEventHandle updateHandle;

    protected override void OnAdd()
    {
        base.OnAdd();
        owner = entity as CharacterEntity;
        updateHandle = UIBaseConfiger.UpdateBeat.Add(update);
    }

    /// <summary>
    /// The leader left this tile: the character walks onto it after the tiles queued before.
    /// </summary>
    public void FollowTo(Vector2Int tile)
    {
        tiles.Enqueue(tile);
    }

    public void SetMember(FollowSystem follower)
    {
        member = follower;
    }

    /// <summary>
    /// Puts the character on the tile at once; what was queued is dropped.
    /// </summary>
    public void CorrectLocation(Vector2Int location)
    {
        InterruptFollow();
        owner.InternalSetLocation(location);
        member?.CorrectLocation(location);
    }

    /// <summary>
    /// Stops on the tile reached so far and forgets the queued tiles.
    /// </summary>
    public void InterruptFollow()
    {
        tiles.Clear();
        if (stepping)
        {
            stepping = false;
            owner?.DisplaySys?.PlayIdle();
        }
    }

    private void update(float deltaTime)
    {
        if (owner == null)
        {
            return;
        }
        if (!stepping)
        {
            if (tiles.Count == 0)
            {
                return;
            }
            stepTile = tiles.Dequeue();
            if (stepTile == owner.location)
            {
                return;
            }
            stepFrom = MapManager.LocationToWorldPos(owner.location);
            stepTo = MapManager.LocationToWorldPos(stepTile);
            stepProgress = 0f;
            stepping = true;
            var dir = DirectionExtension.DiamondVector2IntToDirection(stepTile - owner.location);
            owner.DisplaySys?.Play(owner.Running ? ActionType.Run : ActionType.Walk, dir);
        }
        stepProgress += deltaTime * owner.MoveSpeed;
        if (stepProgress < 1f)
        {
            owner.InternalSetPostion(Vector2.Lerp(stepFrom, stepTo, stepProgress), false);
            return;
        }
        var left = owner.location;
        owner.InternalSetLocation(stepTile);
        stepping = false;
        member?.FollowTo(left);
        if (tiles.Count == 0)
        {
            owner.DisplaySys?.PlayIdle();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (updateHandle != null)
        {
            UIBaseConfiger.UpdateBeat.Remove(updateHandle);
            updateHandle = null;
        }
        tiles.Clear();
        stepping = false;
        member = null;
        owner = null;
    }
}
