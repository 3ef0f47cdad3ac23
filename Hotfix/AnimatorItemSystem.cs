using Hotfix.Core;
using UnityEngine;

/// <summary>
/// Plays one part (character, ride, accessory or halo) of a figure: it holds the part's animation
/// data, steps its frames and puts each frame's sprite on the entity's RenderSystem. The
/// AnimatorBaseSystem that drives it (animatorBaseSys) hears its frame events.
/// </summary>
public class AnimatorItemSystem : ECSSystem
{
    /// <summary>The display that drives this part and hears its frames; null when it only follows.</summary>
    public AnimatorBaseSystem animatorBaseSys;
    public bool isLoop;

    public RenderSystem renderSys { get; private set; }
    public GameObjectSystem gameObjectSys { get; private set; }
    public uint curAnimId { get; private set; }
    public AnimationGroupData curAnimData { get; private set; } = AnimationGroupData.Default;
    public AnimationInfo curAnimInfo { get; private set; }
    /// <summary>Seconds a frame shows at the current speed.</summary>
    public float actualInterval { get; private set; }
    public int curFrameIndex { get; private set; }

    private float playSpeed = 1f;
    private float passTime;
    private bool playing;
    private MEventHandle atlasHandle;

    protected override void OnAdd()
    {
        base.OnAdd();
        renderSys = entity.GetSystem<RenderSystem>(false);
        gameObjectSys = entity.GetSystem<GameObjectSystem>(false);
    }

    /// <summary>
    /// Takes the animation data of animId; false (and the part hidden) when the id has no valid
    /// data. A frame shown before the atlas is loaded is shown again when it is.
    /// </summary>
    public bool SetAnimId(uint animId, bool asyncLoadAtlas = true)
    {
        if (curAnimId == animId && curAnimData.IsValid)
        {
            gameObjectSys.SetActive(true);
            return true;
        }
        releaseData();
        curAnimId = animId;
        curAnimData = Manager<AnimationManager>.Instance.GetAnimationData(animId, asyncLoadAtlas);
        curAnimInfo = null;
        playing = false;
        bool valid = curAnimData.IsValid;
        gameObjectSys.SetActive(valid);
        if (valid && !curAnimData.AtlasIsReady)
        {
            atlasHandle = curAnimData.OnAtlasLoadedEvent.Add(showFrame);
        }
        return valid;
    }

    /// <summary>
    /// Starts animInfo from its first frame.
    /// </summary>
    public void SetAnimationInfo(AnimationInfo animInfo)
    {
        if (animInfo == null || !animInfo.IsValid())
        {
            return;
        }
        curAnimInfo = animInfo;
        refreshInterval();
        passTime = 0f;
        playing = true;
        gotoFrame(0);
    }

    /// <summary>
    /// Starts the action in the direction from its first frame, mirrored for right-facing directions.
    /// </summary>
    public void SetActionAndDirection(ActionType action, Direction direction)
    {
        var info = curAnimData.GetAnimInfo(action, direction);
        if (info == null || !info.IsValid())
        {
            return;
        }
        renderSys.SetFlipX(direction.IsFlipX());
        SetAnimationInfo(info);
    }

    /// <summary>
    /// Shows one frame of the action and holds it; false when the data has no such action.
    /// </summary>
    public bool FixedToFrame(ActionType action, Direction direction, int frameIndex)
    {
        var info = curAnimData.GetAnimInfo(action, direction);
        if (info == null || !info.IsValid())
        {
            return false;
        }
        curAnimInfo = info;
        refreshInterval();
        playing = false;
        renderSys.SetFlipX(direction.IsFlipX());
        gotoFrame(frameIndex % info.frameCount);
        return true;
    }

    public bool FixedToCurFrame(ActionType action, Direction direction)
    {
        return FixedToFrame(action, direction, curFrameIndex);
    }

    public void NextFrame()
    {
        if (curAnimInfo == null)
        {
            return;
        }
        gotoFrame((curFrameIndex + 1) % curAnimInfo.frameCount);
    }

    public void SetPlaySpeed(float speed)
    {
        playSpeed = speed;
        refreshInterval();
    }

    public bool IsLastFrame()
    {
        return curAnimInfo != null && curFrameIndex == curAnimInfo.frameCount - 1;
    }

    public Vector2 GetCurCoord()
    {
        if (curAnimInfo?.coordInfos == null || curFrameIndex >= curAnimInfo.coordInfos.Length)
        {
            return Vector2.zero;
        }
        return curAnimInfo.coordInfos[curFrameIndex];
    }

    /// <summary>
    /// Advances by at most one frame; true when the shown frame changed. A non-looping action stops
    /// on its last frame and tells its display it stopped.
    /// </summary>
    public bool Update(float deltaTime)
    {
        if (!playing || curAnimInfo == null)
        {
            return false;
        }
        passTime += deltaTime;
        if (passTime < actualInterval)
        {
            return false;
        }
        passTime -= actualInterval;
        int next = curFrameIndex + 1;
        if (next >= curAnimInfo.frameCount)
        {
            if (!isLoop)
            {
                playing = false;
                animatorBaseSys?.InternalOnItemStop(this);
                return false;
            }
            next = 0;
        }
        gotoFrame(next);
        return true;
    }

    /// <summary>
    /// Drops the data and hides the part; the objects stay for reuse.
    /// </summary>
    public void ResetData()
    {
        releaseData();
        curAnimInfo = null;
        playing = false;
        renderSys?.SetSprite(null);
        gameObjectSys?.SetActive(false);
    }

    private void refreshInterval()
    {
        if (curAnimInfo == null)
        {
            return;
        }
        // duration is in milliseconds over all frames: 800 ms over 8 frames at speed 1 is 0.1 s.
        actualInterval = curAnimInfo.duration * 0.001f / (curAnimInfo.frameCount * (playSpeed <= 0 ? 1f : playSpeed));
    }

    private void gotoFrame(int frameIndex)
    {
        curFrameIndex = frameIndex;
        showFrame();
        animatorBaseSys?.InternalOnItemFrame(this, curAnimInfo.frameSounds != null && frameIndex < curAnimInfo.frameSounds.Length ? curAnimInfo.frameSounds[frameIndex] : (ushort)0);
    }

    private void showFrame()
    {
        if (curAnimInfo == null || renderSys == null)
        {
            return;
        }
        renderSys.SetSprite(curAnimData.GetSprite(curAnimInfo.frameSprites[curFrameIndex]));
        if (renderSys.renderModel == ERenderMode.UI)
        {
            renderSys.SetNativeSize();
        }
    }

    private void releaseData()
    {
        if (atlasHandle != null)
        {
            atlasHandle.Destroy();
            atlasHandle = null;
        }
        if (curAnimData != AnimationGroupData.Default)
        {
            Manager<AnimationManager>.Instance.RecycleAnimationData(curAnimData);
        }
        curAnimData = AnimationGroupData.Default;
        curAnimId = 0;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        releaseData();
        curAnimInfo = null;
        playing = false;
        isLoop = false;
        playSpeed = 1f;
        animatorBaseSys = null;
        renderSys = null;
        gameObjectSys = null;
    }
}
