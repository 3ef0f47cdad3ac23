/*
 * Plays frame animations from AnimationManager data on either a SpriteRenderer or a UI Image on
 * the same object, chosen in Awake. SetAnim releases the previous data and either loads the new id
 * at once or waits for a download. A Play or PlayFirstAnim request made during that wait is
 * stored, and setAnim replays it when loading ends. play works out a per-frame interval from the
 * action's duration, and Update advances frames by Timer.deltaTime times TimeScale, wrapping when
 * the action loops. Reset and OnDestroy return the data to AnimationManager and dispose the wait
 * loader.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleAnimator : MonoBehaviour
{
    public bool IsLoop;

    [SerializeField] [DisplayOnly] private uint _curAnimId;

    [SerializeField] private float SpeedScale = 1f;

    [SerializeField] private uint AutoPlayAnimId;

    [SerializeField] private bool IsPlayFirstAnim;

    [SerializeField] private ActionType mAnimType;

    [SerializeField] private Direction mDirection;

    public uint curAnimId => _curAnimId;

    private AnimationGroupData curAnimData;

    private ERenderMode renderModel;
    private SpriteRenderer spRender;
    private Image img;

    private void Awake()
    {
        // When both components are present, the SpriteRenderer wins over the Image.
        spRender = gameObject.GetComponent<SpriteRenderer>();
        if (spRender == null)
        {
            img = gameObject.GetComponent<Image>();
            if (img != null)
            {
                renderModel = ERenderMode.Image;
            }
        }
        else
        {
            renderModel = ERenderMode.SpriteRender;
        }

        // An AutoPlayAnimId of 0 means nothing starts playing on its own.
        if (AutoPlayAnimId != 0)
        {
            SetAnim(AutoPlayAnimId);
            if (IsPlayFirstAnim)
            {
                PlayFirstAnim(IsLoop);
            }
            else
            {
                Play(mAnimType, mDirection, IsLoop);
            }
        }
    }

    private AnimationInfo curAnimInfo; //当前正播放的动作数据

    private bool isPlaying;
    private int curFrameIndex;
    private uint curSpriteId;    //当前Sprite的ID
    private int curFrameCount;
    private int maxFrameIndex;
    private float curFrameInterval;
    private float curPassTime;
    private bool flipx;
    //驱动速度比例，自身控制修改
    private float mTimeScale = 1;

    /// <summary>
    /// 驱动动画速度比例
    /// </summary>
    public float TimeScale
    {
        get => mTimeScale;

        set
        {
            mTimeScale = value;
            if (mTimeScale < 0)
            {
                mTimeScale = 0;
            }
        }
    }

    //绕Y轴翻转180度
    private static Quaternion Rotation180 = Quaternion.Euler(0, 180, 0);

    private AnimWaitLoader animWaitLoader;
    private bool isLoadingAsset;
    
    /// <summary>
    /// 如果正在加载资源时，调用了Play方法，则会等待资源加载完成后，再播放动画
    /// </summary>
    private bool isWaitPlay;

    private bool isWaitPlayFirstFrame;
    /// <summary>
    /// 如果有等待Play，这个是Play方法的参数
    /// </summary>
    private Direction waitPlayDirection;

    private ActionType waitPlayActionType;
    private bool waitPlayLoop;

    public void SetAnim(uint animId)
    {
        animWaitLoader?.Dispose();
        // Data is recycled only when the id changes; re-setting the current id keeps it.
        if (curAnimData != null && curAnimData.animId != animId)
        {
            Manager<AnimationManager>.Instance.RecycleAnimationData(curAnimData);
            curAnimData = null;
        }

        if (Manager<AnimationManager>.Instance.CanWaitAnimDownLoad(animId))
        {
            if (animWaitLoader == null)
            {
                animWaitLoader = new AnimWaitLoader();
            }
            // isLoadingAsset stays true until the loader calls setAnim, and while it is true Play
            // and PlayFirstAnim store their arguments instead of playing.
            isLoadingAsset = true;
            animWaitLoader.WaitLoad(animId, setAnim);
        }
        else
        {
            setAnim(animId);
        }
    }

    private void setAnim(uint animId)
    {
        isLoadingAsset = false;
        // Loading a new id clears the current action and stops playback, so the old frames do not
        // keep advancing against the new data.
        curAnimInfo = null;
        _curAnimId = animId;
        isPlaying = false;
        curAnimData = Manager<AnimationManager>.Instance.GetAnimationData(_curAnimId); //获取动画资源数据
        // isLoadingAsset is already false at this point, so the replayed call plays at once
        // instead of being stored again.
        if (isWaitPlay)
        {
            if (isWaitPlayFirstFrame)
            {
                PlayFirstAnim(waitPlayLoop);
            }
            else
            {
                Play(waitPlayActionType, waitPlayDirection, waitPlayLoop);
            }
            clearWaitPlayState();
        }
    }
    
    /// <summary>
    /// 播放默认第一个动作，并显示第一动作的第一帧
    /// </summary>
    public void PlayFirstAnim(bool loop)
    {
        // Clearing first means only the latest request is remembered: a later Play replaces a
        // stored PlayFirstAnim, and the reverse also holds.
        clearWaitPlayState();
        if (isLoadingAsset)
        {
            isWaitPlay = true;
            isWaitPlayFirstFrame = true;
            waitPlayLoop = loop;
            return;
        }
        if (curAnimData == null || !curAnimData.IsValid)
        {
            return;
        }
        var tmpAnim = curAnimData.GetFirstAnimInfo();
        if (tmpAnim == null || !tmpAnim.IsValid())
        {
            return;
        }
        IsLoop = loop;
        play(tmpAnim);
        // The first action is always shown unflipped.
        setFlipX(false);
    }

    /// <summary>
    /// 播放动作
    /// </summary>    
    public void Play(ActionType actionType, Direction direction, bool loop)
    {
        clearWaitPlayState();
        if (isLoadingAsset)
        {
            isWaitPlay = true;
            waitPlayActionType = actionType;
            waitPlayDirection = direction;
            waitPlayLoop = loop;
            return;
        }
        if (curAnimData == null || !curAnimData.IsValid)
        {
            return;
        }
        var tmpAnim = curAnimData.GetAnimInfo(actionType, direction); //获取要驱动动画信息
        if (tmpAnim == null || !tmpAnim.IsValid()) //四个方向都没有动作数据
        {
            return;
        }
        IsLoop = loop;
        play(tmpAnim);
        //是否翻转   
        setFlipX(direction.IsFlipX());
    }
    /// <summary>
    /// 停止渲染
    /// </summary>
    public void Stop()
    {
        isPlaying = false;
        curPassTime = 0f;
        clearWaitPlayState();
    }

    public void Pause()
    {
        // Unlike Stop, Pause keeps the elapsed frame time, so Resume continues partway through the
        // current frame.
        isPlaying = false;
        clearWaitPlayState();
    }

    public void Resume()
    {
        isPlaying = true;
    }

    public void Reset()
    {
        isPlaying = false;
        curAnimInfo = null;
        animWaitLoader?.Dispose();
        clearWaitPlayState();
        if (curAnimData != null)
        {
            Manager<AnimationManager>.Instance.RecycleAnimationData(curAnimData);
            curAnimData = null;
        }
        TimeScale = 1;
        // Zeroing curSpriteId makes the next gotoFrame assign a sprite even if the id matches the
        // last one shown.
        curSpriteId = 0;
        
        if (renderModel == ERenderMode.SpriteRender)
        {
            spRender.sprite = null;
            spRender.enabled = false;
        }
        else if (renderModel == ERenderMode.Image)
        {
            img.sprite = null;
            img.enabled = false;
        }
    }

    private void clearWaitPlayState()
    {
        isWaitPlay = false;
        isWaitPlayFirstFrame = false;
    }

    private void setFlipX(bool bl)
    {
        // flipx starts false, which matches an unrotated Image and an unflipped SpriteRenderer.
        if (flipx == bl)
        {
            return;
        }

        flipx = bl;
        
        if (renderModel == ERenderMode.SpriteRender)
        {
            spRender.flipX = bl;
        }
        else if (renderModel == ERenderMode.Image)
        {
            // An Image has no flip flag, so mirroring is done by rotating 180 degrees about Y.
            this.img.transform.localRotation = flipx ? Rotation180 : Quaternion.identity;
        }
    }

    private void play(AnimationInfo animInfo)
    {
        curAnimInfo = animInfo;
        curFrameCount = curAnimInfo.frameCount;
        maxFrameIndex = curFrameCount - 1;
        // For example, a 600 ms action with 10 frames at SpeedScale 1 gives 0.6 / 10 = 0.06 s per
        // frame; SpeedScale 2 halves that to 0.03 s.
        curFrameInterval = curAnimInfo.duration * 0.001f / (curFrameCount * SpeedScale); //获取一帧的执行时间
        curPassTime = 0.0f;
        isPlaying = true;
        gotoFrame(0);
    }

    private void Update()
    {
        if (!isPlaying || renderModel == ERenderMode.None)
        {
            return;
        }

        // A TimeScale of 0 freezes progress while isPlaying stays true.
        curPassTime += Timer.deltaTime * mTimeScale;
        // At most one frame advances per Update; the subtraction carries leftover time forward, so
        // after a long frame playback catches up over the following updates.
        if (curPassTime >= curFrameInterval)
        {
            curPassTime -= curFrameInterval;
            gotoFrame(++curFrameIndex);
            // A non-looping action stops on its last frame: with 10 frames it stops when the index
            // reaches 9. A one-frame action has maxFrameIndex 0, and index 1 wraps to 0, so it
            // stops on the first step.
            if (IsLoop == false && curFrameIndex == maxFrameIndex)
            {
                isPlaying = false;
            }
        }
    }

    private void gotoFrame(int frameIndex)
    {
        // Wrapping by the frame count is what makes looping work: index 10 of a 10-frame action
        // maps back to 0.
        curFrameIndex = frameIndex % curFrameCount;

        var tempSpriteId = curAnimInfo.frameSprites[curFrameIndex];
        // A sprite is fetched only when the id changes, so consecutive frames that share a sprite
        // skip the lookup.
        if (tempSpriteId != curSpriteId)
        {
            curSpriteId = tempSpriteId;
            if (renderModel == ERenderMode.SpriteRender)
            {
                spRender.enabled = true;
                spRender.sprite = curAnimData.GetSprite(curSpriteId); //根据资源 id和帧数 来获取要修改的精灵           
            }
            else if (renderModel == ERenderMode.Image)
            {
                img.enabled = true;
                img.sprite = curAnimData.GetSprite(curSpriteId); //设置贴图     
                // SetNativeSize resizes the Image to each new sprite's own dimensions.
                img.SetNativeSize(); //设置原始大小
            }
        }
    }

    private void OnDestroy()
    {
        curAnimInfo = null;
        if (curAnimData != null)
        {
            Manager<AnimationManager>.Instance.RecycleAnimationData(curAnimData);
            curAnimData = null;    
        }

        isPlaying = false;
        spRender = null;
        img = null;
        
        clearWaitPlayState();
        
        animWaitLoader?.Dispose();
        animWaitLoader = null;
    }
}
