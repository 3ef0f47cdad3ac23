/*
 * Drives one composite sprite character: a body plus optional ride, accessory and halo layers that
 * share one action, direction, speed and loop state inherited from AnimatorBaseSystem. When a ride
 * is shown, the ride's animator drives the whole display. It takes the animation info and sets
 * duration, last frame and width. The body is held on the tiaowu_loop action and placed each
 * update at the ride's current attach coordinate. Without a ride, the body animator drives. Extra
 * layers are created on first use through CharacterLayerCtrl and reused later; the bShow flags
 * decide which of them receive most render changes. Occlusion, depth render, layer and material
 * settings are kept in fields so a layer shown later picks them up. Instances come from Create,
 * which takes one from a class pool or builds a new one and then calls init; OnDestroy clears all
 * state so the object can be pooled again.
 */
using UnityEngine;
using System;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Options;
using UnityEngine.Rendering;
using cfg.Other;

/// <summary>
/// Subclasses may override init, onRideCreate and onAccessoryCreate. Whether the instance is a
/// UICharacterDisplay changes the flag that material setup receives on every layer.
/// </summary>
public class CharacterDisplaySystem : AnimatorBaseSystem
{

    /// <summary>角色形象变化</summary>
    public event Action OnCharacterChange;
    /// <summary>坐骑形象变化</summary>
    public event Action OnRideChange;
    /// <summary>挂件形象变化</summary>
    public event Action OnAccessoryChange;

    /// <summary>渲染类型 UI/2D</summary>
    public ERenderMode renderModel { get; private set; }

    /// <summary>
    /// Set from the result of rideAnimItemSys.SetAnimId. While true, the ride animator supplies
    /// timing, frames and width, and the body animator only follows it.
    /// </summary>
    private bool bShowRide;  //主角色展示时或者切换坐骑时设置成坐标装备动画
    /// <summary>
    /// Created on the first SetRide that reaches the create step. It is kept after clearRide and
    /// ResetData, so the same displayer object is reused for the next ride.
    /// </summary>
    private AnimatorItemSystem rideAnimItemSys;

    /// <summary>
    /// Set from the result of accessoryAnimItemSys.SetAnimId in setAccessory. Cleared by
    /// clearAccessory and ResetData.
    /// </summary>
    private bool bShowAccessory;  //主角色展示时或者切换挂件时设置成坐标装备动画
    private AnimatorItemSystem accessoryAnimItemSys;

    /// <summary>
    /// One-shot flag. AutoBackToIdle sets it, and OnStop clears it after playing idle once.
    /// </summary>
    private bool m_AutoBackToIdle = false;

    /// <summary>
    /// Reads from whichever animation data is driving, so the ride's data answers while a ride is
    /// shown.
    /// </summary>
    public bool StartRun
	{
        get
		{
            return GetCurAnimData().StartRun;
		}
    }

    public bool EndRun
	{ 
		get
		{
            return GetCurAnimData().EndRun;
		}
	}

    public bool ShowRide
    {
        get
        {
            return bShowRide;
        }
    }

    /// <summary>
    /// Non-null only while RotateLoop is running. StopRotateLoop uses this to decide whether to
    /// stop the timer and return to idle.
    /// </summary>
    private Timer rotateTimer;
    private Direction m_DirectionBeforeRotate;

    /// <summary>
    /// A private key object created on first use and passed to DOTween as the tween target.
    /// KillDoColorTween can then kill this display's colour tweens and no others.
    /// </summary>
    private object _doColorTarget;
    private object doColorTarget { 
        get
		{
            if (_doColorTarget == null)
            {
                _doColorTarget = new object();
            }
            return _doColorTarget;
        }
    }

    protected GameObject characterGameObject;
    protected GameObject rideGameObject;

    private Transform parentTransform;

    private CharacterLayerCtrl characterLayerCtrl;

    private AnimationEntity characterEntity;
    private AnimationEntity rideEntity;
    private AnimationEntity accessoryEntity;
    private HaloEntity haloEntity;

    /// <summary>
    /// Pixels from the body's pivot to the top of its frame, plus the body's local y. It is
    /// recomputed by refreshHeight and returned by GetHeight.
    /// </summary>
    private int characterHeadY = 0;  //需换装
    /// <summary>
    /// Half the body frame height minus the pivot height, in pixels. Middle-type attachments use
    /// it.
    /// </summary>
    private int characterMidToPivotH = 0;
    /// <summary>
    /// The same measure for the ride frame. Rider effects with Middle attachment use it.
    /// </summary>
    private int riderMidToPivotH = 0;

    /// <summary>
    /// Remembered so that a ride, accessory or halo shown later opens occlusion with the same
    /// camera event.
    /// </summary>
    private bool isOpenOcclusion = false; //是否开启遮挡显示
    private CameraEvent occlusionCameraEvent = CameraEvent.BeforeImageEffects;

    /// <summary>是否是动画 否是为静态图</summary>
    private bool characterIsAnim = false;
    /// <summary>
    /// Used only when the character id is not an animator. It is reset to Default when an animator
    /// id is set again.
    /// </summary>
    private StaticPicInfo characterPicInfo = StaticPicInfo.Default;
    /// <summary>
    /// Applied to each extra layer when it is shown. A hidden ride, accessory or halo goes back to
    /// DefaultLayer.
    /// </summary>
    private int displayLayer = HotfixDef.DefaultLayer;

    /// <summary>
    /// Always of Head type. Its x/y offsets come from the animation offset config in SetCharacter.
    /// While riding, the body hangs on the ride's head coordinate plus these offsets.
    /// </summary>
    private AttachDes characterAttachDes;
    private AttachDes accessoryAttachDes;

    private HaloSystem haloSys;
    private bool bShowHalo = false;
    private AttachDes haloAttachDes;

    /// <summary>
    /// One loader per layer. Each is disposed before a new request for that layer, and all are
    /// disposed in OnDestroy.
    /// </summary>
    private AnimWaitLoader characterWaitLoader;
    private AnimWaitLoader rideWaitLoader;
    private AnimWaitLoader accessoryWaitLoader;

    /// <summary>
    /// While either effect exists, depth render is opened on the body and on the shown ride and
    /// accessory.
    /// </summary>
    private RoleEffect characterEffect;
    private RoleEffect riderEffect;

    /// <summary>
    /// Forwarded by null check rather than by the show flags, so a created but hidden ride or
    /// accessory also keeps the current speed.
    /// </summary>
    public override float PlaySpeed
    {
        get { return base.gPlaySpeed; }
        set
        {
            base.PlaySpeed = value;
            if (accessoryAnimItemSys != null)
            {
                accessoryAnimItemSys.SetPlaySpeed(value);
            }
            if (rideAnimItemSys != null)
            {
                rideAnimItemSys.SetPlaySpeed(value);
            }
        }
    }

    /// <summary>
    /// Forwarded only to shown layers. setAccessory and finalPlayAnimInfo copy gIsLoop when a layer
    /// starts, so layers shown later still get the value.
    /// </summary>
    public override bool IsLoop
    {
        get { return base.gIsLoop; }
        set
        {
            base.IsLoop = value;
            if (bShowAccessory)
            {
                accessoryAnimItemSys.isLoop = value;
            }
            if (bShowRide)
            {
                rideAnimItemSys.isLoop = value;
            }
        }
    }

    /// <summary>
    /// Asks the driving animator: the ride while one is shown, otherwise the body.
    /// </summary>
    public override bool IsLastFrame
    {
        get
        {
            if (bShowRide)
            {
                return rideAnimItemSys.IsLastFrame();
            }
            else
            {
                return animItemSys.IsLastFrame();
            }
        }
    }

    /// <summary>
    /// Hides every extra layer and closes its occlusion effect. The ride and accessory objects stay
    /// alive for reuse, and the halo is hidden through SetHalo(-1).
    /// </summary>
    public override void ResetData()
    {
        base.ResetData();
        if (bShowRide)
        {
            rideAnimItemSys.ResetData();
            rideEntity.renderSys.CloseOcclusionShowEffect();
            rideAnimItemSys.animatorBaseSys = null;
            bShowRide = false;
        }
        if (bShowAccessory)
        {
            accessoryAnimItemSys.ResetData();
            accessoryEntity.renderSys.CloseOcclusionShowEffect();
            bShowAccessory = false;
        }
        if (bShowHalo)
        {
            haloSys.SetHalo(-1);
            haloEntity.renderSys.CloseOcclusionShowEffect();
            bShowHalo = false;
        }
    }

    /// <summary>
    /// Ride durations are stored in milliseconds. For example, 1200 becomes 1.2 seconds.
    /// </summary>
    public override float GetAnimDuration()
    {
        if (bShowRide)
        {
            return (float)rideAnimItemSys.curAnimInfo.duration * 0.001f;
        }
        return base.GetAnimDuration();
    }

    public override float GetActualInterval()
    {
        if (bShowRide)
        {
            return rideAnimItemSys.actualInterval;
        }
        return base.GetActualInterval();
    }

    /// <summary>
    /// Returns 0 when no ride is shown, even if a ride animator exists.
    /// </summary>
    public uint GetCurRideAnimId()
    {
        if (!bShowRide)
        {
            return 0;
        }
        return rideAnimItemSys.curAnimId;
    }

    /// <summary>
    /// Returns 0 when no accessory is shown.
    /// </summary>
    public uint GetCurAccessorAnimId()
    {
        if (!bShowAccessory)
        {
            return 0;
        }
        return accessoryAnimItemSys.curAnimId;
    }

    /// <summary>
    /// Returns 0 when no halo is shown.
    /// </summary>
    public int GetCurHaloId()
    {
        if (!bShowHalo)
        {
            return 0;
        }
        return haloSys.haloId;
    }

    /// <summary>
    /// Freezes on a given frame. Only the driving animator's FixedToFrame result decides whether
    /// anything changes; on failure the current state is kept. While riding, the body is fixed to
    /// the same frame, then moved onto the ride and its heights recomputed. The accessory follows
    /// the body's new frame.
    /// </summary>
    public void PlaySingleFrame(ActionType aniType, Direction dir, int frameIndex)
    {
        AnimatorItemSystem animItemSys = bShowRide ? rideAnimItemSys : this.animItemSys;
        if (animItemSys.FixedToFrame(aniType, dir, frameIndex))
        {
            curAnimDirection = dir;
            curAnimType = aniType;
            IsPlaying = false;

            if (bShowRide)
            {
                this.animItemSys.FixedToFrame(aniType, dir, frameIndex);
                updateCharacterOffset();
                refreshHeight();
            }
            if (bShowAccessory)
            {
                accessoryAnimItemSys.FixedToFrame(aniType, dir, frameIndex);
                updateAccesstoryOffset();
            }
        }
    }

    /// <summary>
    /// Same flow as PlaySingleFrame, but keeps each animator's current frame index. This lets
    /// rotateDir turn the character without restarting the animation.
    /// </summary>
    public void PlaySingleCurrentFrame(ActionType aniType, Direction dir)
    {
        AnimatorItemSystem animItemSys = bShowRide ? rideAnimItemSys : this.animItemSys;
        if (animItemSys.FixedToCurFrame(aniType, dir))
        {
            curAnimDirection = dir;
            curAnimType = aniType;
            IsPlaying = false;

            if (bShowRide)
            {
                this.animItemSys.FixedToCurFrame(aniType, dir);
                updateCharacterOffset();
                refreshHeight();
            }
            if (bShowAccessory)
            {
                accessoryAnimItemSys.FixedToCurFrame(aniType, dir);
                updateAccesstoryOffset();
            }
        }
    }

    /// <summary>
    /// Steps every shown layer by one frame and does not check whether the step succeeded. The body
    /// is repositioned afterwards because its attach point on the ride moves with the ride's frame.
    /// </summary>
    public void NextFrame()
    {
        AnimatorItemSystem animItemSys = bShowRide ? rideAnimItemSys : this.animItemSys;
        animItemSys.NextFrame();
        if (bShowRide)
        {
            this.animItemSys.NextFrame();
            updateCharacterOffset();
            refreshHeight();
        }
        if (bShowAccessory)
        {
            accessoryAnimItemSys.NextFrame();
            updateAccesstoryOffset();
        }
    }

    /// <summary>
    /// Called by the base class once the animation info is resolved. While riding, the info goes to
    /// the ride, which also takes the flip. The body is set to tiaowu_loop in the current direction
    /// and moved onto the ride. Height is recomputed in both branches, and the accessory replays
    /// curAnimType with the shared loop flag.
    /// </summary>
    protected override void finalPlayAnimInfo(AnimationInfo animInfo)
    {
        bool flipX = IsFlipX;
        if (bShowRide)
        {
            rideAnimItemSys.isLoop = gIsLoop;
            rideAnimItemSys.SetAnimationInfo(animInfo);
            rideAnimItemSys.renderSys.SetFlipX(flipX);
            animItemSys.SetActionAndDirection(ActionType.tiaowu_loop, curAnimDirection);
            updateCharacterOffset();
        }
        else
        {
            animItemSys.SetAnimationInfo(animInfo);
            animItemSys.renderSys.SetFlipX(flipX);
        }
        refreshHeight();

        if (bShowAccessory)
        {
            accessoryAnimItemSys.isLoop = gIsLoop;
            accessoryAnimItemSys.SetActionAndDirection(curAnimType, curAnimDirection);
            updateAccesstoryOffset();
        }
    }

    protected override AnimationGroupData GetCurAnimData()
    {
        if (!bShowRide)
        {
            return animItemSys.curAnimData;
        }
        else
        {
            return rideAnimItemSys.curAnimData;
        }
    }

    /// <summary>
    /// displayChange accumulates as it goes. Once the ride reports a change, the accessory offset
    /// is also refreshed even if the accessory frame did not change, because the accessory hangs on
    /// the body, which moved.
    /// </summary>
    protected override void onUpdate(float deltaTime, bool displayChange)
    {
        base.onUpdate(deltaTime, displayChange);
        if (bShowRide)
        {
            displayChange = rideAnimItemSys.Update(deltaTime) || displayChange;
            if (displayChange)
            {
                updateCharacterOffset();
                updateHaloOffset();
            }
        }
        if (bShowAccessory)
        {
            displayChange = accessoryAnimItemSys.Update(deltaTime) || displayChange;
            if (displayChange)
            {
                updateAccesstoryOffset();
            }
        }
    }

    /// <summary>
    /// Checks the driving animation data, so while riding this asks whether the ride has a throw
    /// action for that direction.
    /// </summary>
    public bool HasThrowAction(Direction dir)
    {
        return GetCurAnimData().GetAnimInfo(ActionType.action_throw, dir) != null;
    }

    public void Play(ActionType aniType)
    {
        Play(aniType, curAnimDirection);
    }

    public void Play(ActionType aniType, bool restart)
    {
        Play(aniType, curAnimDirection, restart);
    }

    /// <summary>
    /// The loop flag comes from IsAnimationLoop and restart is false. The restart overloads below
    /// pass it through.
    /// </summary>
    public void Play(ActionType aniType, Direction dir)
    {
        bool isLoop = IsAnimationLoop(aniType);
        Play(aniType, dir, isLoop, false);
    }

    public void Play(ActionType aniType, Direction dir, bool restart)
    {
        bool isLoop = IsAnimationLoop(aniType);
        Play(aniType, dir, isLoop, restart);
    }

    /// <summary>
    /// Arms a one-shot return to idle that fires on the next OnStop.
    /// </summary>
    public void AutoBackToIdle()
	{
        m_AutoBackToIdle = true;
    }

    public void Rotate(bool isClockwise = true)
    {
        Direction dir = curAnimDirection.Rotate(isClockwise);
        ChangeDirection(dir);
    }

    /// <summary>
    /// speed is direction steps per second, and the timer interval is 1/speed. For example, 30
    /// gives about 0.033 s per step. The starting direction is recorded before the zero check, so
    /// speed 0 records it but starts no timer. Any running loop is stopped first, which plays idle
    /// in the direction just recorded.
    /// </summary>
    public void RotateLoop(float speed = 30.0f)
    {
        m_DirectionBeforeRotate = curAnimDirection;

        if (speed == 0)
        { 
            return;
        }

        float interval = 1.0f / speed;

        StopRotateLoop();

        rotateTimer = Timer.Create(rotateDir, interval);
        rotateTimer.Start();
	}

    /// <summary>
    /// Advances the direction by one and wraps to 0 after the last value below Direction.max.
    /// PlaySingleCurrentFrame leaves IsPlaying false, so the character turns without playing.
    /// </summary>
    private void rotateDir()
	{
	    int dir = (int)curAnimDirection;
		dir += 1;
		dir %= (int)Direction.max;
        PlaySingleCurrentFrame(curAnimType, (Direction)(byte)dir);
	}

    /// <summary>
    /// Acts only while a loop timer exists. It then plays idle facing the direction recorded when
    /// the loop started.
    /// </summary>
    public void StopRotateLoop()
    {
        if (rotateTimer != null)
        {
            rotateTimer.Stop();
            PlayIdle(m_DirectionBeforeRotate);
            rotateTimer = null;
        }
    }

    /// <summary>
    /// Runs the base stop first, then consumes the one-shot idle request if it is armed.
    /// </summary>
    protected override void OnStop()
    {
        base.OnStop();
        if (m_AutoBackToIdle)
		{
            m_AutoBackToIdle = false;
            PlayIdle();
        }
    }

    public void ChangeDirection(Direction dir)
    {
        Play(curAnimType, dir);
    }

    public void ChangeDirection(Direction dir, bool restart)
    {
        Play(curAnimType, dir, restart);
    }

    /// <summary>
    /// Loop actions are idle, walk, fly and every value from fly_start to fly_incream inclusive.
    /// This relies on the enum's declared order.
    /// </summary>
    public static bool IsAnimationLoop(ActionType aniType)
    {
        bool isLoop = aniType == ActionType.idle || aniType == ActionType.walk
            || aniType == ActionType.fly
            || aniType >= ActionType.fly_start && aniType <= ActionType.fly_incream;

        return isLoop;
    }

    protected CharacterDisplaySystem() : base()
    {
    }

    /// <summary>
    /// Drops the references to the ride and accessory animators and clears the flags. The entities
    /// themselves are destroyed in OnDestroy.
    /// </summary>
    private void animatorDestroy()
    {
        StopRotateLoop();
        m_AutoBackToIdle = false;
        rideAnimItemSys = null;
        accessoryAnimItemSys = null;
        bShowRide = false;
        bShowAccessory = false;
        m_AutoBackToIdle = false;
    }

    /// <summary>
    /// Reuses a pooled instance when one is available. init runs on every call, so pooled and new
    /// objects start from the same state.
    /// </summary>
    public static CharacterDisplaySystem Create(GameObject characterGameObject)
    {
        CharacterDisplaySystem display = SingletonExt<Hotfix.Core.ClassPool>.Instance.Pop<CharacterDisplaySystem>();
        if (display == null)
        {
            display = new CharacterDisplaySystem();
        }
        display.init(characterGameObject);
        return display;
    }

    /// <summary>
    /// The root's parent transform is the anchor for role effects and for GetCenterWorldPos. The
    /// body's local position is reset to the origin so the config offsets apply from zero. Model
    /// roots use DepthLayer and UI roots use DefaultLayer; other render modes keep the current
    /// displayLayer.
    /// </summary>
    protected virtual void init(GameObject characterGameObject)
    {
        this.characterGameObject = characterGameObject;
        parentTransform = characterGameObject.transform.parent;

        characterEntity = new AnimationEntity(characterGameObject);
        renderModel = characterEntity.renderSys.renderModel;
        characterLayerCtrl = new CharacterLayerCtrl(characterGameObject, renderModel);
        characterHeadY = 0;
        characterEntity.gameObjectSys.SetLocalPosition(0, 0, 0);
        characterAttachDes = new AttachDes(EAttachType.Head, 0, 0, 0);
        if (renderModel == ERenderMode.ModelCharacterRoot)
        {
            SetLayer(HotfixDef.DepthLayer);
        }
        else if (renderModel == ERenderMode.UICharacterRoot)
        {
            SetLayer(HotfixDef.DefaultLayer);
        }
    }

    /// <summary>
    /// animItemSys must point at the body animator before base.OnAdd runs.
    /// </summary>
    protected override void OnAdd()
    {
        animItemSys = characterEntity.animatorItemSys;
        base.OnAdd();
    }

    /// <summary>
    /// Switches the body. For an animator id, a download that is still pending shows a substitute
    /// (weapons id, else base id, else a fixed default) and later calls changeAnim. For any other
    /// id, a static sprite is loaded and all extra layers are reset. In both cases, config offsets
    /// for animId (0 if absent) are applied and positions and heights are refreshed.
    /// </summary>
    public void SetCharacter(uint animId, uint weaponsAnimid = 0, uint baseAnimid = 0, string materialName = "")
    {
        characterWaitLoader?.Dispose();

        characterIsAnim = HotfixDef.CheckIsAnimator(animId);
        if (characterIsAnim)
        {
            if (characterPicInfo.IsValid)
            {
                characterPicInfo = StaticPicInfo.Default;
            }
            // A fixed default id, used when neither the weapons nor the base asset is available
            // locally.
            uint playAnimId = 100002u;
            if (Manager<AnimationManager>.Instance.CanWaitAnimDownLoad(animId))
            {
                if (weaponsAnimid != 0 && Manager<AnimationManager>.Instance.HaveAnimAsset(weaponsAnimid))
                {
                    playAnimId = weaponsAnimid;
                }
                else if (baseAnimid != 0 && Manager<AnimationManager>.Instance.HaveAnimAsset(baseAnimid))
                {
                    playAnimId = baseAnimid;
                }
                if (characterWaitLoader == null)
                {
                    characterWaitLoader = new AnimWaitLoader();
                }
                characterWaitLoader.WaitLoad(animId, changeAnim);
            }
            else
            {
                playAnimId = animId;
            }
            // The current action and direction are replayed with restart after switching the id,
            // so the new body continues the same pose.
            Direction dir = curAnimDirection;
            ActionType action = curAnimType;
            SetAnimId(playAnimId);
            // SetMaterial looks up the material by the body's current anim id, so it runs after
            // SetAnimId.
            SetMaterial(materialName);
            Play(action, dir, true);
        }
        else
        {
            // A static picture never carries a ride, accessory or halo, because ResetData hides
            // them all.
            Stop();
            ResetData();
            SetMaterial(materialName);
            characterPicInfo = ExternalAbManager.GetStaticPicInfo(animId);
            animItemSys.renderSys.LoadSprite(characterPicInfo.assetPath, true);
        }

        // The offset config is keyed by animId cast to int. Ids with no entry get zero offsets.
        AnimationOffectConfig offectCof;
        var tbOffectCof = Manager<cfg.ConfigManager>.Instance.GetTbAnimationOffectConfig();
        if (tbOffectCof.DataMap.TryGetValue((int)animId, out offectCof))
        {
            characterAttachDes.SetOffsetX(offectCof.OffectX);
            characterAttachDes.SetOffsetY(offectCof.OffectY);
        }
        else
        {
            characterAttachDes.SetOffsetX(0);
            characterAttachDes.SetOffsetY(0);
        }
        updateCharacterOffset();
        refreshHeight();

        OnCharacterChange?.Invoke();
    }

    /// <summary>
    /// Id 0 removes the effect and closes depth render if no rider effect remains. An unchanged id
    /// does nothing. Otherwise the old effect is destroyed before lookup, so an id missing from
    /// config leaves no body effect at all.
    /// </summary>
    public void SetCharacterEffect(int roleEffectId)
    {
        if (roleEffectId == 0)
        {
            characterEffect?.Destroy();
            characterEffect = null;
            tryCloseDepthRender();
            return;
        }
        if (characterEffect != null)
        {
            if (roleEffectId == characterEffect.id)
            {
                return;
            }
            characterEffect.Destroy();
            characterEffect = null;
        }
        RoleEffectConfig roleEffectCfg = Manager<cfg.ConfigManager>.Instance.GetTbRoleEffectConfig().Get(roleEffectId);
        if (roleEffectCfg == null)
        {
            return;
        }
        characterEffect = new RoleEffect(roleEffectCfg);
        // The effect is parented under the root's parent and loaded for the body's current anim id
        // and render mode.
        characterEffect.LoadEffect(parentTransform, characterEntity.animatorItemSys.curAnimId, renderModel);
        tryOpenDepthRender();
        updateCharacterEffectOffset();
    }

    /// <summary>
    /// Wait-loader callback for SetCharacter. It swaps in the downloaded id and replays the current
    /// action and direction with restart.
    /// </summary>
    private void changeAnim(uint animdid)
    {
        var dir = curAnimDirection;
        var action = curAnimType;
        SetAnimId(animdid);
        Play(action, dir, true);
    }

    public RenderSystem GetCharacterRenderSys()
    {
        return characterEntity.renderSys;
    }
    
    /// <summary>
    /// Returns null when no ride is shown, even if a ride entity exists.
    /// </summary>
    public RenderSystem GetRideRenderSystem()
    {
        if (bShowRide)
        {
            return rideEntity.renderSys;
        }
        return null;
    }

    /// <summary>
    /// The id is unsigned, so this catches only 0, which removes the ride.
    /// </summary>
    public void SetRide(uint animId)
    {
        if (animId <= 0)
        {
            clearRide();
            return;
        }
        // While the asset still has to be downloaded, any shown ride is cleared and SetRide is
        // called again with the same id once the download finishes.
        rideWaitLoader?.Dispose();

        if (HotfixDef.CheckIsAnimator(animId) && Manager<AnimationManager>.Instance.CanWaitAnimDownLoad(animId))
        {
            clearRide();
            if (rideWaitLoader == null)
            {
                rideWaitLoader = new AnimWaitLoader();
            }
            rideWaitLoader.WaitLoad(animId, SetRide);
            return;
        }

        // The ride displayer is created behind the body on first use. It copies the body's scale,
        // material, blend colour and effect strengths.
        if (rideAnimItemSys == null)
        {
            rideGameObject = characterLayerCtrl.GetDisplayer(ECharacterLayer.Ride, ECharacterLayerDirection.Back);
            rideGameObject.transform.localScale = characterEntity.gameObjectSys.originalLocalScale;
            rideEntity = new AnimationEntity(rideGameObject);
            rideEntity.gameObjectSys.SetLocalRotation(Quaternion.identity);
            copyEffect(characterEntity.renderSys, rideEntity.renderSys);
            rideAnimItemSys = rideEntity.animatorItemSys;

            onRideCreate();
        }

        // syncLoadAtlas comes from the base class and is passed negated. A failed SetAnimId leaves
        // bShowRide false and skips the rest.
        bShowRide = rideAnimItemSys.SetAnimId(animId, !syncLoadAtlas);
        if (bShowRide)
        {
            if (isOpenOcclusion)
            {
                rideEntity.renderSys.OpenOcclusionShowEffect(occlusionCameraEvent);
            }
            if (characterEffect != null || riderEffect != null)
            {
                rideEntity.renderSys.OpenDepthRender();
            }
            rideEntity.gameObjectSys.SetLayer(displayLayer);
            // Only one animator reports back to this display at a time. While riding, that is the
            // ride; clearRide gives the role back to the body.
            rideAnimItemSys.animatorBaseSys = this;
            animItemSys.animatorBaseSys = null;
            Play(curAnimType, curAnimDirection, IsLoop, true);
            updateCharacterOffset();
            refreshHeight();
            updateHaloOffset();
            OnRideChange?.Invoke();
        }
    }

    /// <summary>
    /// Id 0 removes the rider effect even without a ride. Any other id is ignored while no ride is
    /// shown. Repeat and missing-config handling match SetCharacterEffect.
    /// </summary>
    public void SetRiderEffect(int roleEffectId)
    {
        if (roleEffectId == 0)
        {
            riderEffect?.Destroy();
            riderEffect = null;
            tryCloseDepthRender();
            return;
        }
        if (!bShowRide)
        {
            return;
        }
        if (riderEffect != null)
        {
            if (roleEffectId == riderEffect.id)
            {
                return;
            }
            riderEffect.Destroy();
            riderEffect = null;
        }
        RoleEffectConfig roleEffectCfg = Manager<cfg.ConfigManager>.Instance.GetTbRoleEffectConfig().Get(roleEffectId);
        if (roleEffectCfg == null)
        {
            return;
        }
        riderEffect = new RoleEffect(roleEffectCfg);
        riderEffect.LoadEffect(parentTransform, rideEntity.animatorItemSys.curAnimId, renderModel);
        tryOpenDepthRender();
        updateRiderEffectOffset();
    }

    /// <summary>
    /// Does nothing unless a ride is shown. Otherwise it hides the ride, returns control to the
    /// body and replays the current action with restart. It drops the rider effect, places the body
    /// back at its plain config offset, and raises OnRideChange.
    /// </summary>
    private void clearRide()
    {
        if (!bShowRide)
        {
            return;
        }
        rideAnimItemSys.ResetData();
        rideAnimItemSys.animatorBaseSys = null;
        rideEntity.renderSys.CloseOcclusionShowEffect();
        rideEntity.renderSys.CloseDepthRender();
        rideEntity.gameObjectSys.SetLayer(HotfixDef.DefaultLayer);
        bShowRide = false;
        animItemSys.animatorBaseSys = this;
        rideWaitLoader?.Dispose();
        Play(curAnimType, curAnimDirection, IsLoop, true);
        riderEffect?.Destroy();
        riderEffect = null;
        updateCharacterOffset();
        refreshHeight();
        OnRideChange?.Invoke();
    }

    /// <summary>
    /// Same download pattern as SetRide: id 0 clears the accessory, and a pending download clears
    /// the current accessory and calls setAccessory once the asset is ready.
    /// </summary>
    public void SetAccessory(uint animId)
    {
        if (animId <= 0)
        {
            clearAccessory();
            return;
        }
        accessoryWaitLoader?.Dispose();
        if (HotfixDef.CheckIsAnimator(animId) && Manager<AnimationManager>.Instance.CanWaitAnimDownLoad(animId))
        {
            clearAccessory();
            if (accessoryWaitLoader == null)
            {
                accessoryWaitLoader = new AnimWaitLoader();
            }
            accessoryWaitLoader.WaitLoad(animId, setAccessory);
        }
        else
        {
            setAccessory(animId);
        }
    }

    /// <summary>
    /// Ids of 0 or less hide the halo, and do nothing if no halo has been created. Halo config
    /// decides front or back (IsFront maps to 1, otherwise -1, cast to ECharacterLayerDirection)
    /// and the attach type and offsets. A missing config gives back, Root and zero offsets.
    /// </summary>
    public void SetHalo(int haloId) 
    {
        if (haloId <= 0)
        {

            if (haloSys == null)
            {
                return;
            }
            haloSys.SetHalo(haloId);
            haloEntity.renderSys.CloseOcclusionShowEffect();
            haloEntity.gameObjectSys.SetLayer(HotfixDef.DefaultLayer);
            bShowHalo = false;
            return;
        }

        var attachPos = ECharacterLayerDirection.Back;
        var haloCfg = Manager<cfg.ConfigManager>.Instance.GetTbHaloConfig().GetOrDefault(haloId);
        if (haloCfg != null)
        {
            attachPos = (ECharacterLayerDirection)(haloCfg.IsFront ? 1 : -1);
            haloAttachDes = new AttachDes((EAttachType)haloCfg.AttachType, haloCfg.AttachOffsetX, haloCfg.AttachOffsetY, 0);
        }
        else
        {
            haloAttachDes = new AttachDes(EAttachType.Root, 0, 0, 0);
        }


        // The first shown halo creates its displayer. Later calls only re-sort the existing
        // displayer to the new front/back side.
        if (haloSys == null)
        {
            GameObject haloGo = characterLayerCtrl.GetDisplayer(ECharacterLayer.Halo, attachPos);
            haloGo.transform.localScale = characterEntity.gameObjectSys.originalLocalScale;
            haloEntity = new HaloEntity(haloGo);
            haloEntity.gameObjectSys.SetLocalRotation(Quaternion.identity);
            haloEntity.renderSys.SetMaterial(Singleton<MaterialManager>.Instance.defaultMat, isUI: this is UICharacterDisplay == false);
            haloSys = haloEntity.haloSys;
        }
        else
        {
            characterLayerCtrl.UpdateDisplayerSort(ECharacterLayer.Halo, attachPos);
        }
        bShowHalo = true;
        haloSys.SetHalo(haloId);
        updateHaloOffset();

        if (isOpenOcclusion)
        {
            haloEntity.renderSys.OpenOcclusionShowEffect(occlusionCameraEvent);
        }
        haloEntity.gameObjectSys.SetLayer(displayLayer);
    }

    /// <summary>
    /// Touches only the body and a shown ride. The accessory and halo keep their current strength.
    /// </summary>
    public void SetOutline(bool isOutline)
    {
        float strength = isOutline ? 1 : 0;
        characterEntity.renderSys.SetEffectStrength(strength);
        if (bShowRide)
        {
            rideEntity.renderSys.SetEffectStrength(strength);
        }
    }

    /// <summary>
    /// Gray strength is 1 or 0, applied to every shown layer.
    /// </summary>
    public void SetStony(bool isStony)
    {
        float strength = isStony ? 1 : 0;
        characterEntity.renderSys.SetGrayStrength(strength);
        if (bShowRide)
        {
            rideEntity.renderSys.SetGrayStrength(strength);
        }
        if (bShowAccessory)
        {
            accessoryEntity.renderSys.SetGrayStrength(strength);
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.SetGrayStrength(strength);
        }
    }

    /// <summary>
    /// Blends every shown layer with purple for poison, or white for normal.
    /// </summary>
    public void SetPoison(bool isPoison)
    {
        Color blendColor = isPoison ? HotfixDef.ColorPurple : HotfixDef.ColorWhite;
        characterEntity.renderSys.SetBlendColor(blendColor);
        if (bShowRide)
        {
            rideEntity.renderSys.SetBlendColor(blendColor);
        }
        if (bShowAccessory)
        {
            accessoryEntity.renderSys.SetBlendColor(blendColor);
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.SetBlendColor(blendColor);
        }
    }

    /// <summary>
    /// Only model roots support occlusion. The setting and camera event are stored so layers shown
    /// later open it too.
    /// </summary>
    public void OpenOcclusionShowEffect(CameraEvent cameraEvent = CameraEvent.BeforeImageEffects)
    {
        if (renderModel != ERenderMode.ModelCharacterRoot)
        {
            return;
        }
        isOpenOcclusion = true;
        occlusionCameraEvent = cameraEvent;
        characterEntity.renderSys.OpenOcclusionShowEffect(cameraEvent);
        if (bShowAccessory)
        {
            accessoryEntity.renderSys.OpenOcclusionShowEffect(cameraEvent);
        }
        if (bShowRide)
        {
            rideEntity.renderSys.OpenOcclusionShowEffect(cameraEvent);
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.OpenOcclusionShowEffect(cameraEvent);
        }
    }

    /// <summary>
    /// Also ignored for non-model roots. Clearing the stored flag stops later layers from opening
    /// occlusion.
    /// </summary>
    public void CloseOcclusionShowEffect()
    {
        if (renderModel != ERenderMode.ModelCharacterRoot)
        {
            return;
        }
        isOpenOcclusion = false;
        characterEntity.renderSys.CloseOcclusionShowEffect();
        if (bShowAccessory)
        {
            accessoryEntity.renderSys.CloseOcclusionShowEffect();
        }
        if (bShowRide)
        {
            rideEntity.renderSys.CloseOcclusionShowEffect();
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.CloseOcclusionShowEffect();
        }
    }

    /// <summary>
    /// Opens depth render while either effect exists. The halo is not included.
    /// </summary>
    private void tryOpenDepthRender()
    {
        if (characterEffect != null || riderEffect != null)
        {
            characterEntity.renderSys.OpenDepthRender();
            if (bShowRide)
            {
                rideEntity.renderSys.OpenDepthRender();
            }
            if (bShowAccessory)
            {
                accessoryEntity.renderSys.OpenDepthRender();
            }
        }
    }

    /// <summary>
    /// Closes depth render only after both the body and rider effects are gone.
    /// </summary>
    private void tryCloseDepthRender()
    {
        if (characterEffect == null && riderEffect == null)
        {
            characterEntity.renderSys.CloseDepthRender();
            if (bShowRide)
            {
                rideEntity.renderSys.CloseDepthRender();
            }
            if (bShowAccessory)
            {
                accessoryEntity.renderSys.CloseDepthRender();
            }
        }
    }

    /// <summary>
    /// 设置渲染材质 状态
    /// </summary>
    public void SetMaterial(Material mat)
    {
        characterEntity.renderSys.SetMaterial(mat, this is UICharacterDisplay == false);

        if (bShowRide)
        {
            rideEntity.renderSys.SetMaterial(mat, isUI: this is UICharacterDisplay == false);
        }
    }

    /// <summary>
    /// An empty name, or "sprites_default" in any letter case, is replaced by
    /// "Role_Sprites_Default". The material is looked up for the body's current anim id.
    /// </summary>
    public void SetMaterial(string materialName)
    {
        if (string.IsNullOrEmpty(materialName) || materialName.ToLower() == "sprites_default")
        { 
            materialName = "Role_Sprites_Default";
        }

        SetMaterial(Singleton<MaterialManager>.Instance.GetMaterial(characterEntity.animatorItemSys.curAnimId,
            materialName));
    }

    /// <summary>
    /// 设置2d，UI下渲染颜色
    /// </summary>
    public void SetRenderColor(Color col)
    {
        characterEntity.renderSys.SetRenderColor(col);
        if (bShowRide)
        {
            rideEntity.renderSys.SetRenderColor(col);
        }
        if (bShowAccessory)
        {
            accessoryEntity.renderSys.SetRenderColor(col);
        }
        if (bShowHalo)
        {
            haloEntity.renderSys.SetRenderColor(col);
        }
    }

    /// <summary>
    /// Goes through the animators' render systems for the body, ride and accessory, and through the
    /// halo entity for the halo.
    /// </summary>
    public void SetAlpha(float alpha)
    {
        animItemSys.renderSys.SetAlpha(alpha);
        if (bShowRide)
        {
            rideAnimItemSys.renderSys.SetAlpha(alpha);
        }
        if (bShowAccessory)
        {
            accessoryAnimItemSys.renderSys.SetAlpha(alpha);
        }
        if(bShowHalo)
        {
            haloEntity.renderSys.SetAlpha(alpha);
        }
    }

    /// <summary>
    /// The layer is stored first, so layers shown later receive it too.
    /// </summary>
    public void SetLayer(int layer)
    {
        displayLayer = layer;
        characterEntity.gameObjectSys.SetLayer(layer);
        if (bShowRide)
        {
            rideEntity.gameObjectSys.SetLayer(layer);
        }
        if (bShowAccessory)
        {
            accessoryEntity.gameObjectSys.SetLayer(layer);
        }
        if (bShowHalo)
        {
            haloEntity.gameObjectSys.SetLayer(layer);
        }
    }

    /// <summary>
    /// Returns the cached value, which is only as current as the last refreshHeight call.
    /// </summary>
    public override int GetHeight()
    {
        return characterHeadY;
    }

    /// <summary>
    /// Width is taken from the ride's frame first, then from a static picture, then from the body
    /// animation.
    /// </summary>
    public override int GetWidth()
    {
        if (bShowRide)
        {
            return rideAnimItemSys.curAnimData.width;
        }
        else if (!characterIsAnim)
        {
            return characterPicInfo.width;
        }
        else
        {
            return animItemSys.curAnimData.width;
        }
    }

    /// <summary>
    /// Always the body's pivot, even while riding. It uses the static picture's pivot when the body
    /// is not animated.
    /// </summary>
    public Vector2 GetPivot()
    {
        if (characterIsAnim)
        {
            return new Vector2(animItemSys.curAnimData.pivotx, animItemSys.curAnimData.pivoty);
        }
        else
        {
            return new Vector2(characterPicInfo.pivotx, characterPicInfo.pivoty);
        }
    }

    /// <summary>
    /// Adds height times 0.005, which is half the height at the 0.01 pixel-to-unit scale used
    /// elsewhere. For example, a head height of 200 raises the point by 1.0.
    /// </summary>
    public Vector3 GetCenterWorldPos()
    {
        Vector3 centerPos = parentTransform.position;
        centerPos.y += GetHeight() * 0.005f;

        return centerPos;
    }

    /// <summary>
    /// Checks the backing field so that no target object is created just to kill nothing.
    /// </summary>
    public void KillDoColorTween()
    {
        if (_doColorTarget != null)
        {
            DOTween.Kill(_doColorTarget);
        }
    }

    /// <summary>
    /// Reads the start colour from the body and writes each step through SetRenderColor, so every
    /// shown layer fades together. The shared target lets KillDoColorTween stop it.
    /// </summary>
    public Tweener DOColor(Color col, float duration)
    {
        return DOTween.To(characterEntity.renderSys.GetRenderColor, SetRenderColor, col, duration)
            .SetAutoKill()
            .SetTarget(doColorTarget);
    }

    /// <summary>
    /// Hook called once, when the ride displayer is first created.
    /// </summary>
    protected virtual void onRideCreate()
    {
    }

    /// <summary>
    /// Hook called once, when the accessory displayer is first created.
    /// </summary>
    protected virtual void onAccessoryCreate()
    {
    }

    /// <summary>
    /// Guarded by the animator's existence rather than bShowAccessory, so it runs for a created but
    /// hidden accessory and raises OnAccessoryChange each time.
    /// </summary>
    private void clearAccessory()
    {
        if (accessoryAnimItemSys == null)
        {
            return;
        }
        accessoryAnimItemSys.ResetData();
        accessoryEntity.renderSys.CloseOcclusionShowEffect();
        accessoryEntity.renderSys.CloseDepthRender();
        accessoryEntity.gameObjectSys.SetLayer(HotfixDef.DefaultLayer);
        accessoryWaitLoader?.Dispose();
        bShowAccessory = false;
        OnAccessoryChange?.Invoke();
    }

    /// <summary>
    /// The headdress frame config for animId decides the sort side and attachment. A missing config
    /// means front, Head and zero offsets. The new accessory takes on speed, loop, action and
    /// direction so it starts in step. The attach description is replaced only if SetAnimId
    /// succeeds.
    /// </summary>
    private void setAccessory(uint animId)
    {
        var frameCfg = Manager<cfg.ConfigManager>.Instance.GetHeaddressFrameConfig(animId);
        var isFront = frameCfg == null ? true : frameCfg.IsFront;
        var layerDirection = isFront ? ECharacterLayerDirection.Front : ECharacterLayerDirection.Back;
        if (accessoryAnimItemSys == null)
        {
            GameObject accessoryGo = characterLayerCtrl.GetDisplayer(ECharacterLayer.Accessory, layerDirection);
            accessoryGo.transform.localScale = characterEntity.gameObjectSys.originalLocalScale;
            accessoryEntity = new AnimationEntity(accessoryGo);
            accessoryEntity.gameObjectSys.SetLocalRotation(Quaternion.identity);
            accessoryEntity.renderSys.SetMaterial(Singleton<MaterialManager>.Instance.defaultMat, isUI: this is UICharacterDisplay == false);
            accessoryAnimItemSys = accessoryEntity.animatorItemSys;

            onAccessoryCreate();
        }
        else
        {
            characterLayerCtrl.UpdateDisplayerSort(ECharacterLayer.Accessory, layerDirection);
        }

        bShowAccessory = accessoryAnimItemSys.SetAnimId(animId, !syncLoadAtlas);
        if (bShowAccessory)
        {
            if (isOpenOcclusion)
            {
                accessoryEntity.renderSys.OpenOcclusionShowEffect(occlusionCameraEvent);
            }
            if (characterEffect != null || riderEffect != null)
            {
                accessoryEntity.renderSys.OpenDepthRender();
            }
            accessoryEntity.gameObjectSys.SetLayer(displayLayer);
            accessoryAnimItemSys.SetPlaySpeed(gPlaySpeed);
            accessoryAnimItemSys.isLoop = gIsLoop;
            accessoryAnimItemSys.SetActionAndDirection(curAnimType, curAnimDirection);

            if (frameCfg != null)
            {
                accessoryAttachDes = new AttachDes((EAttachType)frameCfg.AttachType, frameCfg.AttachOffsetX, frameCfg.AttachOffsetY, 0);
            }
            else
            {
                accessoryAttachDes = new AttachDes(EAttachType.Head, 0, 0, 0);
            }
            
            updateAccesstoryOffset();
            OnAccessoryChange?.Invoke();
        }
    }

    /// <summary>
    /// While riding, the body is placed at the ride's current attach coordinate. Otherwise it sits
    /// at the config offset: whole pixels for UI roots, float units for the other modes.
    /// </summary>
    private void updateCharacterOffset()
    {
        if (bShowRide)
        {
            updateOffset(rideEntity.animatorItemSys, characterEntity.gameObjectSys, characterAttachDes);
        }
        else
        {
            if (renderModel == ERenderMode.UICharacterRoot)
            {
                characterEntity.gameObjectSys.SetLocalPosition(characterAttachDes.offsetX, characterAttachDes.offsetY, 0);
            }
            else
            {
                characterEntity.gameObjectSys.SetLocalPosition(characterAttachDes.offsetXf, characterAttachDes.offsetYf, 0);
            }
        }
    }

    /// <summary>
    /// The accessory always attaches to the body animator, which follows the ride when one is
    /// shown.
    /// </summary>
    private void updateAccesstoryOffset()
    {
        updateOffset(characterEntity.animatorItemSys, accessoryEntity.gameObjectSys, accessoryAttachDes);
    }

    /// <summary>
    /// Model roots use float offsets and scale characterMidToPivotH by 0.01; UI roots use pixels.
    /// CharacterRoot follows the body's local position and Middle follows the body's x plus the mid
    /// height. For example, a model root with mid height 60 and zero offsets puts a Middle halo at
    /// y 0.6. Any other type uses the config offset alone.
    /// </summary>
    private void updateHaloOffset()
    {
        if (!bShowHalo)
        {
            return;
        }
        float offsetX = 0;
        float offsetY = 0;
        float denominator = 0.01f;  //从配置转换成真实偏移值的分母
        if (renderModel == ERenderMode.ModelCharacterRoot)
        {
            offsetX = haloAttachDes.offsetXf;
            offsetY = haloAttachDes.offsetYf;
        }
        else
        {
            denominator = 1;
            offsetX = haloAttachDes.offsetX;
            offsetY = haloAttachDes.offsetY;
        }
        if (haloAttachDes.type == EAttachType.CharacterRoot)
        {
            Vector3 charaLocalPos = characterEntity.gameObjectSys.transform.localPosition;
            offsetX += charaLocalPos.x;
            offsetY += charaLocalPos.y;
        }
        else if (haloAttachDes.type == EAttachType.Middle)
        {
            Vector3 charaLocalPos = characterEntity.gameObjectSys.transform.localPosition;
            offsetX += charaLocalPos.x;
            offsetY += characterMidToPivotH * denominator;
        }
        haloEntity.gameObjectSys.Set2DLocalPosition(offsetX, offsetY);
    }

    /// <summary>
    /// Each art effect in the body effect is placed relative to the body entity.
    /// </summary>
    private void updateCharacterEffectOffset()
    {
        if (characterEffect == null)
        {
            return;
        }

        for (int i = 0, len = characterEffect.aryArtEffects.Length; i < len; i++)
        {
            updateArtEffectOffset(characterEffect.aryArtEffects[i], characterEntity, characterMidToPivotH);
        }
    }

    /// <summary>
    /// Runs only while a ride is shown and has an effect.
    /// </summary>
    private void updateRiderEffectOffset()
    {
        if (!bShowRide || riderEffect == null)
        {
            return;
        }

        for (int i = 0, len = riderEffect.aryArtEffects.Length; i < len; i++)
        {
            updateArtEffectOffset(riderEffect.aryArtEffects[i], rideEntity, riderMidToPivotH);
        }
    }

    /// <summary>
    /// Starts from the entity's local position and adds offsets by attach type: float units for
    /// model roots, pixels for UI roots. Middle adds the mid height, and Head adds the current
    /// frame's head coordinate. Other attach types, or other render modes, keep the entity
    /// position.
    /// </summary>
    private void updateArtEffectOffset(ArtEffect artEffect, AnimationEntity animEntity, int midToPivotH)
    {
        Vector3 localPos = animEntity.gameObjectSys.transform.localPosition;
        if (artEffect.attachDes.type == EAttachType.CharacterRoot)
        {
            if (renderModel == ERenderMode.ModelCharacterRoot)
            {
                localPos.x += artEffect.attachDes.offsetXf;
                localPos.y += artEffect.attachDes.offsetYf;
                localPos.z += artEffect.attachDes.offsetZf;
            }
            else if (renderModel == ERenderMode.UICharacterRoot)
            {
                localPos.x += artEffect.attachDes.offsetX;
                localPos.y += artEffect.attachDes.offsetY;
                localPos.z += artEffect.attachDes.offsetZ;
            }
        }
        else if (artEffect.attachDes.type == EAttachType.Middle)
        {
            if (renderModel == ERenderMode.ModelCharacterRoot)
            {
                localPos.x += artEffect.attachDes.offsetXf;
                localPos.y += artEffect.attachDes.offsetYf + midToPivotH * 0.01f;
                localPos.z += artEffect.attachDes.offsetZf;
            }
            else if (renderModel == ERenderMode.UICharacterRoot)
            {
                localPos.x += artEffect.attachDes.offsetX;
                localPos.y += artEffect.attachDes.offsetY + midToPivotH;
                localPos.z += artEffect.attachDes.offsetZ;
            }
        }
        else if (artEffect.attachDes.type == EAttachType.Head)
        {
            Vector2 headAttachOffset = getHeadAttachOffset(animEntity.animatorItemSys);
            if (renderModel == ERenderMode.ModelCharacterRoot)
            {
                localPos.x += headAttachOffset.x * 0.01f + artEffect.attachDes.offsetXf;
                localPos.y += headAttachOffset.y * 0.01f + artEffect.attachDes.offsetYf;
                localPos.z += artEffect.attachDes.offsetZf;
            }
            else if (renderModel == ERenderMode.UICharacterRoot)
            {
                localPos.x += headAttachOffset.x + artEffect.attachDes.offsetX;
                localPos.y += headAttachOffset.y + artEffect.attachDes.offsetY;
                localPos.z += artEffect.attachDes.offsetZ;
            }
        }

        artEffect.SetLocalPosition(localPos);
    }

    /// <summary>
    /// The y sign of the frame coordinate is inverted, and x is mirrored while the display is
    /// flipped.
    /// </summary>
    private Vector2 getHeadAttachOffset(AnimatorItemSystem baseAnim)
    {
        Vector2 curCoord = baseAnim.GetCurCoord();
        curCoord.y = -curCoord.y;
        if (IsFlipX)
        {
            curCoord.x *= -1;
        }
        return curCoord;
    }

    /// <summary>
    /// Makes a newly created ride match the body's current look. Later changes reach it through the
    /// broadcast setters.
    /// </summary>
    private void copyEffect(RenderSystem fromRenderSys, RenderSystem toRenderSys)
	{
        toRenderSys.SetMaterial(fromRenderSys.GetMaterial(), isUI: this is UICharacterDisplay == false);
        toRenderSys.SetBlendColor(fromRenderSys.blendColor);
        toRenderSys.SetEffectStrength(fromRenderSys.effectStrength);
        toRenderSys.SetGrayStrength(fromRenderSys.grayStrength);
    }

    /// <summary>
    /// Head uses the base animator's current frame coordinate with y inverted, and Middle uses (0,
    /// characterMidToPivotH). CharacterRoot ignores the base position. For example, coordinate (20,
    /// -80), flipped, with zero root and offsets, gives (-0.2, 0.8) on a model root. UI roots set
    /// an anchored pixel position instead, and other render modes leave the object unmoved.
    /// </summary>
    private void updateOffset(AnimatorItemSystem baseAnim, GameObjectSystem offsetObjSys, AttachDes attachDes)
    {
        Vector2 curCoord = Vector2.zero;
        if (attachDes.type == EAttachType.Head)
        {
            curCoord = baseAnim.GetCurCoord();
            curCoord.y = -curCoord.y;
        }
        else if (attachDes.type == EAttachType.Middle)
        {
            curCoord.y = characterMidToPivotH;
        }

        int attachFlip = IsFlipX ? -1 : 1;
        Vector3 rootPos = attachDes.type == EAttachType.CharacterRoot ? Vector3.zero : baseAnim.gameObjectSys.transform.localPosition;
        Vector3 accessPos = offsetObjSys.transform.localPosition;

        switch (renderModel)
        {
            case ERenderMode.ModelCharacterRoot:
                accessPos.x = curCoord.x * 0.01f * attachFlip + rootPos.x + attachDes.offsetXf;
                accessPos.y = curCoord.y * 0.01f + rootPos.y + attachDes.offsetYf;
                offsetObjSys.SetLocalPosition(accessPos);
                break;
            case ERenderMode.UICharacterRoot:
                accessPos.x = curCoord.x * attachFlip + rootPos.x + attachDes.offsetX;
                accessPos.y = curCoord.y + rootPos.y + attachDes.offsetY;
                offsetObjSys.SetAnchoredPosition(accessPos.x, accessPos.y);
                break;
        }
    }

    /// <summary>
    /// Uses the live sprite's rect and pivot when one exists, otherwise the animation data. For
    /// example, height 200 and pivoty 0.1 give pivot 20. With a model body at local y 0.3 (30 px),
    /// head Y is 200-20+30=210 and mid is 100-20=80. The halo and effects are repositioned
    /// afterwards because they depend on these values.
    /// </summary>
    private void refreshHeight()
    {
        int height = 0;
        int pivotPosY = 0;
        if (characterIsAnim)
        {
            Sprite sprite = characterEntity.renderSys.GetSprite();
            if (sprite == null)
            {
                height = animItemSys.curAnimData.height;
                pivotPosY = (int)(animItemSys.curAnimData.pivoty * height);
            }
            else
            {
                //下面是使用当前sprite来计算像素偏移，会不精确
                height = (int)sprite.rect.height;
                pivotPosY = (int)sprite.pivot.y;
            }
        }
        else
        {
            height = characterPicInfo.height;
            pivotPosY = (int)(characterPicInfo.pivoty * height);
        }

        float charaLocalPosY = characterEntity.gameObjectSys.transform.localPosition.y;
        if (renderModel == ERenderMode.ModelCharacterRoot)
        {
            charaLocalPosY *= 100;
        }
        characterHeadY = (int)(height - pivotPosY + charaLocalPosY);
        characterMidToPivotH = (int)(height * 0.5f - pivotPosY);
        if (bShowRide)
        {
            int rideHeight = 0;
            int ridePivotPosY = 0;
            Sprite sprite = rideEntity.renderSys.GetSprite();
            if (sprite == null)
            {
                rideHeight = rideEntity.animatorItemSys.curAnimData.height;
                ridePivotPosY = (int)(rideEntity.animatorItemSys.curAnimData.pivoty * rideHeight);
            }
            else
            {
                //下面是使用当前sprite来计算像素偏移，会不精确
                rideHeight = (int)sprite.rect.height;
                ridePivotPosY = (int)sprite.pivot.y;
            }
            riderMidToPivotH = (int)(rideHeight * 0.5f - ridePivotPosY);
        }

        updateHaloOffset();
        updateCharacterEffectOffset();
        updateRiderEffectOffset();
    }

    /// <summary>
    /// Occlusion is closed while the entities still exist. Then all layers, loaders, effects and
    /// event subscribers are released so a pooled instance starts empty. The base teardown runs
    /// last.
    /// </summary>
    protected override void OnDestroy()
    {
        CloseOcclusionShowEffect();
        animatorDestroy();

        OnCharacterChange = null;
        OnRideChange = null;
        OnAccessoryChange = null;
        renderModel = ERenderMode.None;

        KillDoColorTween();
        _doColorTarget = null;

        parentTransform = null;
        characterGameObject = null;
        rideGameObject = null;

        characterLayerCtrl.Destroy();
        characterLayerCtrl = null;
        characterEntity?.Destroy();
        characterEntity = null;
        rideEntity?.Destroy();
        rideEntity = null;
        accessoryEntity?.Destroy();
        accessoryEntity = null;
        bShowHalo = false;
        haloSys = null;
        haloEntity?.Destroy();
        haloEntity = null;
        characterWaitLoader?.Dispose();
        characterWaitLoader = null;
        rideWaitLoader?.Dispose();
        rideWaitLoader = null;
        accessoryWaitLoader?.Dispose();
        accessoryWaitLoader = null;
        characterEffect?.Destroy();
        characterEffect = null;
        riderEffect?.Destroy();
        riderEffect = null;


        characterHeadY = 0;
        isOpenOcclusion = false;
        characterIsAnim = false;
        if (characterPicInfo.IsValid)
        {
            characterPicInfo = StaticPicInfo.Default;
        }
        base.OnDestroy();
    }
}
