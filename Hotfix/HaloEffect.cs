/*
 * Wraps a prefab that carries a SimpleFrameAnim and forwards each frame's sprite to a caller's
 * callback. A Play call made before the instance exists is kept in onRenderCallBack and replayed
 * when CreateInstance finds the component. Stop clears that callback, so a later instance creation
 * does not restart playback.
 */
using System;
using UnityEngine;

/// <summary>
/// 光效
/// </summary>
public class HaloEffect : MPrefab
{
    // 简单动画
    private SimpleFrameAnim             frameAnim = null;
    private Action<Sprite>              onRenderCallBack;

    public HaloEffect(string resPath, Action<MPrefab> assetReadyCallBack = null, bool asynCreate = false, bool createInstanceImmediate = true)
        : base(resPath, assetReadyCallBack, asynCreate, createInstanceImmediate)
    { 
    }

    public override bool CreateInstance()
    {
        bool ret = base.CreateInstance();
        if (ret)
        {
            // If the prefab has no SimpleFrameAnim, frameAnim stays null and every later play or
            // stop call on it does nothing.
            frameAnim = gameObject.GetComponent<SimpleFrameAnim>();

            if (onRenderCallBack != null)
            {
                frameAnim?.Play(onRenderCallBack);
            }
        }

        return ret;
    }

    public void Play(Action<Sprite> onRenderCallBack)
    {
        this.onRenderCallBack = onRenderCallBack;
        frameAnim?.Play(onRenderCallBack);
    }

    public void Stop()
    {
        onRenderCallBack = null;
        frameAnim?.Stop();
    }

    public void OnRecycle()
    {
        Stop();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();        
        Stop();
        frameAnim = null;
    }
}
