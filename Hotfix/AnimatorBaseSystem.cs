using System;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// Plays a figure's animation on the entity's AnimatorItemSystem: the action and direction, speed
/// and loop, pause and stop, and the frame events. It steps with UIBaseConfiger.UpdateBeat while
/// it is attached to an entity.
/// </summary>
public class AnimatorBaseSystem : ECSSystem
{
    public event Action OnStarted;
    public event Action OnFirstFrame;
    public event Action OnLastFrame;
    public event Action<SoundIDType> OnFrameChanged;

    protected AnimatorItemSystem animItemSys;
    /// <summary>Loads atlases at once rather than on a later frame.</summary>
    protected bool syncLoadAtlas;
    protected float gPlaySpeed = 1f;
    protected bool gIsLoop;

    public ActionType curAnimType { get; protected set; } = ActionType.Idle;
    public Direction curAnimDirection { get; protected set; } = Direction.LeftDown;
    public bool IsPlaying { get; protected set; }
    /// <summary>Plays each frame's sound while set.</summary>
    public bool PlaySeFlag { get; set; }
    /// <summary>Scales the time that drives the frames; 0 freezes them.</summary>
    public float timeScale { get; set; } = 1f;
    public bool IsFlipX => curAnimDirection.IsFlipX();
    /// <summary>Set for figures that may pause while off screen.</summary>
    public bool useOptimize { get; set; }

    private MEventHandle updateHandle;

    public virtual float PlaySpeed
    {
        get { return gPlaySpeed; }
        set
        {
            gPlaySpeed = value;
            animItemSys?.SetPlaySpeed(value);
        }
    }

    public virtual bool IsLoop
    {
        get { return gIsLoop; }
        set
        {
            gIsLoop = value;
            if (animItemSys != null)
            {
                animItemSys.isLoop = value;
            }
        }
    }

    public virtual bool IsLastFrame => animItemSys != null && animItemSys.IsLastFrame();

    protected override void OnAdd()
    {
        base.OnAdd();
        if (animItemSys == null)
        {
            animItemSys = entity.GetSystem<AnimatorItemSystem>(false) ?? entity.AddSystem<AnimatorItemSystem>();
        }
        animItemSys.animatorBaseSys = this;
        animItemSys.SetPlaySpeed(gPlaySpeed);
        updateHandle = UIBaseConfiger.UpdateBeat.Add(update);
    }

    public void SetAnimId(uint animId)
    {
        animItemSys.SetAnimId(animId, !syncLoadAtlas);
    }

    public uint GetCurAnimId()
    {
        return animItemSys != null ? animItemSys.curAnimId : 0;
    }

    public void PlayIdle()
    {
        PlayIdle(curAnimDirection);
    }

    public void PlayIdle(Direction dir)
    {
        Play(ActionType.Idle, dir, true, false);
    }

    /// <summary>
    /// Plays the action in the direction; the same action and direction already playing goes on
    /// unless restart. Nothing plays when the data has no such action.
    /// </summary>
    public void Play(ActionType aniType, Direction dir, bool isLoop, bool restart)
    {
        if (!restart && IsPlaying && aniType == curAnimType && dir == curAnimDirection)
        {
            IsLoop = isLoop;
            return;
        }
        var animInfo = GetCurAnimData().GetAnimInfo(aniType, dir);
        curAnimType = aniType;
        curAnimDirection = dir;
        IsLoop = isLoop;
        if (animInfo == null || !animInfo.IsValid())
        {
            IsPlaying = false;
            return;
        }
        IsPlaying = true;
        finalPlayAnimInfo(animInfo);
        OnStarted?.Invoke();
    }

    protected virtual void finalPlayAnimInfo(AnimationInfo animInfo)
    {
        animItemSys.SetAnimationInfo(animInfo);
        animItemSys.renderSys.SetFlipX(IsFlipX);
    }

    protected virtual AnimationGroupData GetCurAnimData()
    {
        return animItemSys.curAnimData;
    }

    public void Pause()
    {
        IsPlaying = false;
    }

    public void Resume()
    {
        IsPlaying = animItemSys?.curAnimInfo != null;
    }

    public void Stop()
    {
        if (IsPlaying)
        {
            IsPlaying = false;
            OnStop();
        }
    }

    protected virtual void OnStop()
    {
    }

    public virtual void ResetData()
    {
        IsPlaying = false;
        animItemSys?.ResetData();
    }

    /// <summary>Seconds the current action lasts once.</summary>
    public virtual float GetAnimDuration()
    {
        var info = animItemSys?.curAnimInfo;
        return info == null ? 0f : info.duration * 0.001f;
    }

    public virtual float GetActualInterval()
    {
        return animItemSys != null ? animItemSys.actualInterval : 0f;
    }

    public virtual int GetHeight()
    {
        return animItemSys != null ? animItemSys.curAnimData.height : 0;
    }

    public virtual int GetWidth()
    {
        return animItemSys != null ? animItemSys.curAnimData.width : 0;
    }

    private void update(float deltaTime)
    {
        if (!IsPlaying)
        {
            return;
        }
        onUpdate(deltaTime * timeScale, false);
    }

    protected virtual void onUpdate(float deltaTime, bool displayChange)
    {
        if (animItemSys.animatorBaseSys == this || animItemSys.animatorBaseSys == null)
        {
            animItemSys.Update(deltaTime);
        }
    }

    /// <summary>
    /// A frame of the driving part was shown: the frame events go out, with the frame's sound.
    /// </summary>
    internal void InternalOnItemFrame(AnimatorItemSystem item, ushort soundId)
    {
        if (item.animatorBaseSys != this)
        {
            return;
        }
        if (item.curFrameIndex == 0)
        {
            OnFirstFrame?.Invoke();
        }
        var soundType = AnimationInfo.GetSoundIDType(soundId);
        OnFrameChanged?.Invoke(soundType);
        if (PlaySeFlag && soundType == SoundIDType.Sound)
        {
            Singleton<AudioUtil>.Instance.PlaySE(soundId > 30000 ? soundId - 30000 : soundId);
        }
        if (item.IsLastFrame())
        {
            OnLastFrame?.Invoke();
        }
    }

    /// <summary>
    /// The driving part ended a non-looping action.
    /// </summary>
    internal void InternalOnItemStop(AnimatorItemSystem item)
    {
        if (item.animatorBaseSys == this)
        {
            Stop();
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
        OnStarted = null;
        OnFirstFrame = null;
        OnLastFrame = null;
        OnFrameChanged = null;
        animItemSys = null;
        IsPlaying = false;
        PlaySeFlag = false;
        timeScale = 1f;
        gPlaySpeed = 1f;
        gIsLoop = false;
        curAnimType = ActionType.Idle;
    }
}
