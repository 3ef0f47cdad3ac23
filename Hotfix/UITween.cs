/*
 * Scales a Transform linearly from beginValue to endValue over durationTime, advanced by a handler
 * registered on UIBaseConfiger.UpdateBeat. Instances come from ClassPool through Get. DoScale
 * starts a run, updateScale moves it forward each tick, and Kill stops it and unregisters the
 * handler.
 */
using Hotfix.Core;
using System;
using UnityEngine;

/// <summary>
/// UGUI的Tween
/// </summary>
internal class UITween
{
    private Transform transform;
    private UIAnimData animData;
    private Action onComplete;

    private bool isRuning;
    private float curPassTime;

    private MEventHandle updateHandle;

    /// <summary>
    /// A pooled instance only gets the new transform; its other fields were cleared by the Kill
    /// that ended its last run.
    /// </summary>
    internal static UITween Get(Transform transform)
    {
        UITween classInfo = ClassPool.Instance.Pop(typeof(UITween)) as UITween;
        if (classInfo == null)
        {
            classInfo = new UITween(transform);
        }
        else
        {
            classInfo.transform = transform;
        }
        return classInfo;
    }

    private UITween(Transform transform)
    {
        this.transform = transform;
    }

    /// <summary>
    /// DOScale
    /// </summary>
    internal UITween DoScale(UIAnimData animData, Action onComplete = null)
    {
        // Returns null if a run is already going or there is no transform to scale.
        if (isRuning || transform == null) return null;
        this.animData = animData;
        this.onComplete = onComplete;
        this.isRuning = true;
        // A zero or negative duration jumps straight to the end value; the callback is copied
        // first because Kill clears it.
        if (animData.durationTime <= 0)
        {//持续时间最低值;
            transform.localScale = animData.endValue;
            var oCpl = onComplete;
            Kill();
            oCpl?.Invoke();
            return null;
        }
        curPassTime = 0;
        // The update handler is registered once per run and removed by Kill.
        if (updateHandle == null)
        {
            updateHandle = UIBaseConfiger.UpdateBeat.Add(updateScale);
        }

        return this;
    }

    private void updateScale(float deltaTime)
    {
        if (transform == null)
        {
            Kill();
            return;
        }

        curPassTime += deltaTime;
        // For example, with a duration of 0.5 and 0.3 elapsed, the fraction is 0.6 and the scale
        // is 0.8 + 0.2 × 0.6 = 0.92.
        float passPercent = curPassTime / animData.durationTime;

        bool complete = false;
        // The fraction is clamped, so the last frame lands exactly on endValue even if the frame
        // overshoots.
        if (passPercent >= 1f)
        {
            complete = true;
            passPercent = 1f;
        }

        Vector3 targetVec = animData.beginValue + (animData.endValue - animData.beginValue) * passPercent;
        transform.localScale = targetVec;
        if (complete)
        {
            var oCpl = onComplete;
            Kill();
            oCpl?.Invoke();
        }
    }

    /// <summary>
    /// Resets the running state and clears the transform, so DoScale returns null until Get assigns
    /// a new transform.
    /// </summary>
    internal void Kill()
    {
        isRuning = false;
        onComplete = null;
        transform = null;
        if (updateHandle != null)
        {
            updateHandle.Destroy();
            updateHandle = null;
        }
    }
}
