using System;

/// <summary>
/// A walk that a WalkSystem was asked for: its id, target and reach callback. InValid (the default)
/// stands for no request; a saved request is walked again with WalkSystem.MoveTo.
/// </summary>
public struct WalkRequestInfo
{
    public bool isValid;
    public int id;
    public MapPoint target;
    public Action<bool, EWalkError> callBack;
    public EWalkRequestType type;

    public static WalkRequestInfo InValid => default;
}
