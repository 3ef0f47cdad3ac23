using System;
using Hotfix.Core;

/// <summary>
/// Waits while an animation's assets are still downloading, then calls back with its id once.
/// A new WaitLoad replaces the pending one; Dispose drops it.
/// </summary>
public class AnimWaitLoader
{
    private uint animId;
    private Action<uint> callBack;
    private MEventHandle updateHandle;

    public void WaitLoad(uint animId, Action<uint> callBack)
    {
        Dispose();
        this.animId = animId;
        this.callBack = callBack;
        updateHandle = UIBaseConfiger.UpdateBeat.Add(check);
    }

    private void check(float deltaTime)
    {
        if (Manager<AnimationManager>.Instance.CanWaitAnimDownLoad(animId))
        {
            return;
        }
        var cb = callBack;
        var id = animId;
        Dispose();
        cb?.Invoke(id);
    }

    public void Dispose()
    {
        if (updateHandle != null)
        {
            UIBaseConfiger.UpdateBeat.Remove(updateHandle);
            updateHandle = null;
        }
        callBack = null;
    }
}
