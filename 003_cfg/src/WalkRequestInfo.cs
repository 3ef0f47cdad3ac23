using System;
using UnityEngine;

/// <summary>
/// A walk asked of a WalkSystem: where to and whom to tell on arrival. WalkSystem hands out the
/// request it stops so that it can be asked again later (after a battle); InValid is no request.
/// </summary>
public struct WalkRequestInfo
{
    public static readonly WalkRequestInfo InValid = default;

    public bool isValid;
    public Vector2Int targetLocation;
    public Action<bool, EWalkError> reachCallBack;

    public WalkRequestInfo(Vector2Int targetLocation, Action<bool, EWalkError> reachCallBack)
    {
        isValid = true;
        this.targetLocation = targetLocation;
        this.reachCallBack = reachCallBack;
    }
}
