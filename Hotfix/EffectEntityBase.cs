using System;
using UnityEngine;

/// <summary>
/// A short-lived effect on the battle field, spawned by EffectFactory. The setters chain; the
/// effect plays on its first frame unless SetAutoPlay(false), and Stop (or the end of a non-looping
/// run) calls the OnCompleted callback once and, with autoDespawn, gives the effect back.
/// </summary>
public class EffectEntityBase : ECSEntityMono
{
    public float speed { get; private set; } = 1f;
    public float alpha { get; private set; } = 1f;
    public bool loop { get; private set; }
    public bool autoPlay { get; private set; } = true;
    public bool autoDespawn { get; private set; } = true;
    public bool isReady { get; private set; }
    public bool isPlaying { get; private set; }
    public bool isStopped { get; private set; }

    private Action<EffectEntityBase> m_OnCompleted;

    public virtual EffectEntityBase SetAnimationDataID(uint id)
    {
        return this;
    }

    public EffectEntityBase SetSpeed(float value)
    {
        speed = value;
        return this;
    }

    public virtual EffectEntityBase SetAlpha(float value)
    {
        alpha = value;
        return this;
    }

    public EffectEntityBase SetLoop(bool value)
    {
        loop = value;
        return this;
    }

    public EffectEntityBase SetAutoPlay(bool value)
    {
        autoPlay = value;
        return this;
    }

    public EffectEntityBase SetAutoDespawn(bool value)
    {
        autoDespawn = value;
        return this;
    }

    public EffectEntityBase OnCompleted(Action<EffectEntityBase> callback)
    {
        m_OnCompleted = callback;
        return this;
    }

    /// <summary>
    /// Handed out again (by its pool or a holder that reuses it): ready to play anew.
    /// </summary>
    public virtual void OnSpawned()
    {
        isPlaying = false;
        isStopped = false;
    }

    protected virtual void Start()
    {
        isReady = true;
        if (autoPlay && !isPlaying && !isStopped)
        {
            Play();
        }
    }

    public virtual void Play()
    {
        isPlaying = true;
        isStopped = false;
    }

    public virtual void Stop()
    {
        if (isStopped)
        {
            return;
        }
        isPlaying = false;
        isStopped = true;
        var callback = m_OnCompleted;
        m_OnCompleted = null;
        callback?.Invoke(this);
        if (autoDespawn)
        {
            EffectFactory.Despawn(this, false);
        }
    }
}
