/*
 * Wraps one battle fighter's CharacterEntity. It keeps the fighter's slot, side, home spot and
 * facing, and drives its animation, movement tweens, skill effects, HP and MP display and tap
 * input. The constructor hooks the display's frame events, and those handlers set IsHit,
 * currentAnimationCompleted and AnimatorLoop, which the coroutines here poll with WaitUntil. Most
 * coroutines check BattleCommandRunner.runningStatus before and after each wait and end early on
 * Stop. Every tween, timer subscription and spawned effect is recorded in one of three
 * collections, so DestroyAction can cancel or release them. Dispose runs that cleanup, unhooks the
 * events and despawns the entity. RefreshData supplies the role data that the HP, MP, layout and
 * refresh code read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using cfg;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Teardown runs through Dispose, which calls Dispose(true) exactly once. The IDescriptor members
/// return an empty description and white.
/// </summary>
public class BattleRole : System.IDisposable, IDescriptor
{
    /// <summary>
    /// Backing store for Index. Write it through the property so that Side stays in step with the
    /// slot.
    /// </summary>
    private int _index;


    #region 翻译Index

    public static int[] placeOfIndex = { 2, 3, 1, 4, 0, 7, 8, 6, 9, 5, 12, 13, 11, 14, 10, 17, 18, 16, 19, 15 };
    public static int[] placeToIndex = { 9, 7, 5, 6, 8, 4, 2, 0, 1, 3, 19, 17, 15, 16, 18, 14, 12, 10, 11, 13 };
    /// <summary>
    /// Maps each slot to the matching slot on the other side: 0..9 goes to 10..19 and back. Within
    /// each group of five, the second and third swap, as do the fourth and fifth. For example, 1
    /// goes to 12 and 12 comes back to 1. Applying it twice gives the original index.
    /// </summary>
    public static int[] indexOfOtherSide =
        {
         10,12,11,14,13,
         15,17,16,19,18,
         0,2,1,4,3,
         5,7,6,9,8
    };
    #endregion
    /// <summary>
    /// The setter is the only place Side is written, so Side keeps its default until Index has been
    /// assigned at least once.
    /// </summary>
    public int Index
    {
        get
        {
            return _index;
        }
        set
        {
            _index = value;
            // Slots 0..9 are the Right side and 10..19 the Left side. Every side check depends on
            // this split.
            Side = _index < 10 ? EntrySide.Right : EntrySide.Left;
        }
    }

    /// <summary>
    /// Returns an empty string when RoleData has no Char, rather than null.
    /// </summary>
    public string Name
    {
        get
        {
            var name = "";
            if (RoleData.Char != null)
            {
                name = RoleData.Char.Name;
            }
            return name;
        }
    }

    /// <summary>
    /// Both player flags come from the world UI and read false when there is no UI.
    /// </summary>
    public bool IsPlayer => m_WorldUI?.isPlayer ?? false;
    public bool IsPlayerPet => m_WorldUI?.isPlayerPet ?? false;
    /// <summary>
    /// Speed in units per second for the speed-based walk tween in ChangePostion. The tween uses
    /// SetSpeedBased, so this is not a duration.
    /// </summary>
    public float MoveSpeed { get; set; } = 2.4f;

    /// <summary>
    /// Private setter. Only the Index setter changes it.
    /// </summary>
    public EntrySide Side { get; private set; }

    /// <summary>
    /// The home spot. The look-at poll, Return, WaitForReturnPosition and RefreshData compare
    /// against it or move the fighter to it. The layout methods and a finished ChangePostion set
    /// it.
    /// </summary>
    public Vector3 InitPosition { get; set; }

    public Direction InitDirection { get; set; }

    /// <summary>
    /// Where a fighter flagged as appearing is placed by RefreshData before its entry move.
    /// </summary>
    public Vector3 OutScreenPosition { get; set; }

    /// <summary>
    /// Set false for an appearing fighter and true for one placed at home or dead. This class only
    /// writes it.
    /// </summary>
    public bool IsInPosition { get; set; }

    /// <summary>
    /// Reads and writes the entity transform directly. Writing moves the fighter at once but does
    /// not stop a move tween already running on the transform.
    /// </summary>
    public Vector3 CurrentPosition
    {
        get => Entity.transform.position;
        set => Entity.transform.position = value;
    }
    

    public Direction CurrentDirection
    {
        get => Entity.direction;
        set => Entity.direction = value;
    }

    /// <summary>
    /// The animation type the display is playing right now. Return and the look-at poll decide on
    /// it.
    /// </summary>
    public ActionType CurrentAnimationType => Entity.DisplaySys.curAnimType;

    public BattleRoleData RoleData { get; set; }

    /// <summary>
    /// Passes straight through to the world UI, so it needs m_WorldUI to be set.
    /// </summary>
    public bool HasSecondAction
    {
        get { return m_WorldUI.HasSecondAction; }
        set { m_WorldUI.HasSecondAction = value; }
    }

    /// <summary>
    /// Starts at 1, and RefreshUI sets it back to 1 on every data refresh.
    /// </summary>
    private int m_ActionSequence = 1;

    public int ActionSequence
    {
        get { return m_ActionSequence; }
        set
        {
            // Values above 2 are ignored. Any other value picks the matching action mark sprite.
            if (value > 2)
            {
                return;
            }
            m_ActionSequence = value;
            SpriteLoader.Get(m_WorldUI.battleIndeximg.gameObject).LoadSprite($"assets/res/art/ui/atlastex/moli_battle/action_mark_{m_ActionSequence}.png", null, true, true);
        }
    }

    public Transform EntityTransform => Entity.transform;

    public FrameItem frame => m_WorldUI.FrameItem;

    /// <summary>
    /// Cached by the debuffEffectManager getter. It is protected so subclasses can reach it.
    /// </summary>
    protected DebuffEffectManager m_DebuffEffectManager;

    public DebuffEffectManager debuffEffectManager
    {
        get
        {
            // Looked up lazily and cached after the first hit.
            if (!m_DebuffEffectManager)
            {
                // GetComponentInChildren also searches the entity's own object. If nothing is
                // found the field stays null, and the search runs again on the next access.
                m_DebuffEffectManager = Entity.GetComponentInChildren<DebuffEffectManager>();
            }
            return m_DebuffEffectManager;
        }
    }

    /// <summary>
    /// Gate for SetSelected. While it is false, every call deselects.
    /// </summary>
    public bool CanSelect { get; set; }

    /// <summary>
    /// Written only by SetSelected. The delayed ring hide reads it to see whether the fighter was
    /// selected again.
    /// </summary>
    public bool IsSelected { get; private set; }

	public CharacterEntity Entity => m_Entity;

    /// <summary>
    /// Falls back to the feet position while the entity or its display is missing.
    /// </summary>
    public Vector3 Center => Entity == null || Entity.DisplaySys == null ? CurrentPosition : Entity.DisplaySys.GetCenterWorldPos();

    public BattleUnitUI WorldUI => m_WorldUI;
    /// <summary>
    /// Live timer and coroutine subscriptions, keyed by the hash of the observable or subscription
    /// that made them. Each finishing path removes its own key. DestroyAction disposes whatever is
    /// left and empties the table.
    /// </summary>
    private Dictionary<int, System.IDisposable> m_IDisposables = new Dictionary<int, System.IDisposable>();
    /// <summary>
    /// Tweens started by this role. SetGlobalTimeScale rescales the active ones, and DestroyAction
    /// completes and kills them. Only some paths remove their entry when they end, so the list can
    /// hold finished tweens until DestroyAction clears it.
    /// </summary>
    private List<Tweener> m_Tweeners = new List<Tweener>();
    /// <summary>
    /// Effects spawned for this role, keyed by the effect's hash. Completion callbacks remove their
    /// own entry. DestroyAction stops all that remain and despawns those that do not despawn
    /// themselves.
    /// </summary>
    private Dictionary<int, EffectEntityBase> m_AnimationEffects = new Dictionary<int, EffectEntityBase>();
    private EffectEntityBase[] m_VariantEffects = new EffectEntityBase[3];

    /// <summary>
    /// The display's play speed. The look-at poll treats 0 as paused and will not turn the fighter.
    /// EchoesMove raises it to 8 for a dash and sets it back to 1.
    /// </summary>
    public float AnimationSpeed
    {
        get { return m_Entity.DisplaySys.PlaySpeed; }
        set { m_Entity.DisplaySys.PlaySpeed = value; }
    }

    /// <summary>
    /// The display's current frame interval. EchoesMove reads it once to time its afterimages.
    /// </summary>
    public float ActualInterval => m_Entity.DisplaySys.GetActualInterval();

    /// <summary>
    /// The order matters here. The world UI is taken first, the frame events are hooked, and
    /// m_Entity is stored before debuffEffectManager is touched, because that getter looks the
    /// manager up through Entity.
    /// </summary>
    public BattleRole(CharacterEntity entity)
    {
        m_WorldUI = entity.worldUI as BattleUnitUI;
        entity.DisplaySys.OnFrameChanged += Animator_OnFrameChanged;
        entity.DisplaySys.OnFirstFrame += Animator_OnFirstFrame;
        entity.DisplaySys.OnLastFrame += Animator_OnLastFrame;
        m_Entity = entity;
        // The debuff manager is given this role and then re-centred under the entity.
        debuffEffectManager.Init(this);
        debuffEffectManager.transform.localPosition = Vector3.zero;
        // The scale captured here is the entity's scale before any DoScale tween runs.
        initScale = EntityTransform.localScale;
        // Facing updates start at construction and run until Dispose, unless the player preference
        // turns them off.
        StartLookAtTarget();
        // The long-press slider's maximum is the same 0.3 s threshold OnLongPress uses, so the bar
        // is full just as the info panel opens.
        WorldUI.LongPressAnimation.maxValue = longPressMaxTime;
    }

    /// <summary>
    /// Disposes any earlier poll before starting a new one, so calling it again never leaves two
    /// timers turning the same fighter.
    /// </summary>
    private void StartLookAtTarget()
    {
        // Setting the "BattleLook" player preference to 1 turns off automatic facing for this
        // fighter altogether.
        if (PlayerPrefs.HasKey("BattleLook") && PlayerPrefs.GetInt("BattleLook") == 1)
        {
            return;
        }

        m_LookAtTargetAction?.Dispose();
        // Polls about every 30 ms and turns at most one facing step per tick, so a turn toward the
        // target is spread over several ticks. It only turns when the fighter is alive, idle,
        // resting on its home spot, not paused and not sneak-attacking. This keeps it from
        // fighting against moves and attacks.
        m_LookAtTargetAction = Observable.Interval(System.TimeSpan.FromSeconds(0.03f)).Subscribe(_ =>
        {
            if (!IsDead && CurrentPosition == InitPosition && CurrentAnimationType == ActionType.Idle && AnimationSpeed != 0 && !SneakAttack)
            {
                // Fighters at 0..9 face the target held for 10..19, and fighters at 10..19 face
                // the one held for 0..9. Any index outside 0..19 never turns.
                if (Index >= 0 && Index <= 9)
                {
                    LookAtTarget(BattleDataHolder.actionTarget_index10to19);
                    return;
                }
                if (Index >= 10 && Index <= 19)
                {
                    LookAtTarget(BattleDataHolder.actionTarget_index0to9);
                }
            }
        });
    }

    /// <summary>
    /// Turns the fighter by at most one facing step toward the target per call. It does nothing
    /// when the target is null or stands exactly on this fighter, so a zero-length direction is
    /// never converted.
    /// </summary>
    public void LookAtTarget(Transform target)
    {
        if (target != null && target.position != CurrentPosition)
        {
            // Facings are compared as their byte values, 0 to 7, with 8 steps making the full
            // circle.
            int targetDir = (byte)DirectionExtension.Vector2ToDirection((target.position - CurrentPosition).normalized);
            // The current facing is read from the entity rather than from the cached
            // InitDirection, so a facing left by a move or attack is the starting point.
            int currentDir = (byte)m_Entity.direction;
            if (targetDir != currentDir)
            {
                // Turns one step per call the shorter way round. When the gap is exactly 4, either
                // way is the same length, and this branch steps forward. For example, current 1
                // and target 6 give a gap of 5, so it steps back: 1 goes to 0, and the next call
                // takes 0 to -1, which wraps to 7. The call after that reaches 6.
                if (currentDir < targetDir && targetDir - currentDir <= 4 || currentDir > targetDir && currentDir - targetDir >= 4)
                {
                    currentDir++;
                }
                else
                {
                    currentDir--;
                }
                // Stepping back from 0 gives -1, so 8 is added before the modulo. This keeps the
                // value inside 0..7 before it is cast to Direction.
                if (currentDir < 0)
                {
                    currentDir += 8;
                }
                currentDir %= 8;
                CurrentDirection = (Direction)(byte)currentDir;
            }
        }
    }

    /// <summary>
    /// Stores this fighter's transform in BattleDataHolder under its Index, or clears it with null.
    /// The look-at poll reads the targets held for each half of the slots, so the other side turns
    /// toward a fighter registered here.
    /// </summary>
    public void SetAsActionTargetForLookAt(bool isActionTarget)
    {
        if (isActionTarget)
        {
            BattleDataHolder.SetActionTarget(Index, EntityTransform);
            return;
        }
        BattleDataHolder.SetActionTarget(Index, null);
    }

    /// <summary>
    /// Resets the action mark and second-action state before handing this role to the world UI, so
    /// nothing from the previous round carries over.
    /// </summary>
    private void RefreshUI()
    {
        ActionSequence = 1;
        HasSecondAction = false;
        m_WorldUI.SetData(this);
    }

    /// <summary>
    /// Rebuilds the fighter from fresh data. It stores the data, resets the UI, shows the entity,
    /// then chooses the layout, which sets InitPosition, OutScreenPosition and InitDirection. Later
    /// steps rely on those values, so placement must come after the layout call. After that it sets
    /// the animation and spot, applies the per-animation scale and offset, freezes the dead, and
    /// refreshes the main pet's data.
    /// </summary>
    public void RefreshData(BattleRoleData data)
    {
        RoleData = data;
        beUsedSkill = BeUsedSkillFlg.None;
        RefreshUI();
        // Show is skipped for a fighter that is both hidden and dead, so a refresh does not bring
        // a hidden corpse back.
        Show();
        // Own-side players at 0..9 and all watch or replay modes use the normal layout. Otherwise
        // the layout is mirrored, so the local player's side always appears in the same screen
        // place.
        if (BattleDataHolder.selfRoleIndex < 10 ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
        {
            SetNormalSidePosition();
        }
        else
        {
            SetMirrorSidePosition();
        }

        var newMat = "";
        // Reports whether the role has a material override, and returns the material's name
        // through newMat.
        var haveNewMat = EntityFactory.GetAniMatConfig(RoleData, out newMat);
        // When Perfectpet is 1 the animation id is swapped for the skin id from PetManager.
        // Otherwise the character's own AnimationId is used. The outline choice further down
        // compares against this swap.
        var animId = RoleData.Char.Perfectpet == 1 ? Manager<PetManager>.Instance.GetPerfectPetSkin(data.Char.AnimationId) : data.Char.AnimationId;
        // Entering fighters start off screen at full alpha, and the entry move is expected to
        // bring them in. Fighters already present are placed on their home spot straight away.
        if (RoleData.status.HasFlag(BC_FLAG.APPEAR))
        {
            NowAnimId = (uint)animId;
            // The appear path passes the weapon id, base id and material name in one SetCharacter
            // call. The refresh path below goes through SetAnim, which passes zeros and an empty
            // material name, and applies any material afterwards.
            m_Entity.DisplaySys.SetCharacter(NowAnimId, (uint)data.Char.WeaponsAnimid, (uint)data.Char.BaseAnimid, newMat);
            IsInPosition = false;
            CurrentPosition = OutScreenPosition;
            CurrentDirection = InitDirection;
            SetAlpha(1.0f);
        }
        else
        {
            IsInPosition = true;
            CurrentPosition = InitPosition;
            // The character animation is only reloaded when the id changed, so a fighter that is
            // already showing the right one keeps its current pose.
            if (NowAnimId != (uint)animId)
            {
                // SetAnim also records the new id in NowAnimId, which the offset lookup below
                // reads.
                SetAnim((uint)animId);
            }

            if (!SneakAttack)
            {
                // A fighter already facing home replays its current animation type on the home
                // facing, or idle in a replay. Otherwise only its facing is reset. A sneak
                // attacker keeps both.
                if (CurrentDirection == InitDirection)
                {
                    var animType = m_Entity.DisplaySys.curAnimType;
                    // During a replay, living fighters are forced back to idle instead of
                    // replaying whatever animation was last running.
                    if (Manager<BattleRelpayManager>.Instance.rePlayBattle && !IsDead)
                    {
                        animType = ActionType.Idle;
                    }
                    m_Entity.DisplaySys.Play(animType, InitDirection, true);
                }
                else
                {
                    CurrentDirection = InitDirection;
                }
            }

            // In PvP the opposing side's bars are hidden, and in PvP watch every fighter's bars
            // are hidden. Everyone else gets bars. Dead fighters lose them again further down.
            if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P && !Manager<BattleManager>.Instance.IsPlayerSide(Side) ||
                BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
            {
                m_WorldUI.SetSliderEnabled(false);
            }
            else
            {
                m_WorldUI.SetSliderEnabled(true);
            }
            m_WorldUI.SetNameEnabled(true);

            if (haveNewMat)
            {
                var material = Singleton<MaterialManager>.Instance.GetMaterial(newMat);
                m_Entity.DisplaySys.SetMaterial(material);
            }
        }

        // With a perfect-pet skin the outline is always off. Otherwise the outline follows whether
        // a material override exists.
        if (animId != data.Char.AnimationId)
        {
            m_Entity.DisplaySys.SetOutline(false);
        }
        else
        {
            m_Entity.DisplaySys.SetOutline(haveNewMat);
        }

        // The lookup uses NowAnimId. It is set above for the appear and changed-animation paths,
        // and otherwise keeps its earlier value.
        var offsetConfig = Manager<cfg.ConfigManager>.Instance.GetTbBattlePetPosOffsetConfig().GetOrDefault((int)NowAnimId);
        if (offsetConfig != null)
        {
            // The config scale is applied only while ScaleBigPet is on. Otherwise the current
            // character scale is left alone.
            if (Manager<BattleManager>.Instance.ScaleBigPet)
            {
                m_Entity.SetCharacterScal(Vector3.one * offsetConfig.Scale);
            }
            // Exactly two entries are needed, taken as X and Y. Z is always 0.
            if (offsetConfig.PosOffset != null && offsetConfig.PosOffset.Count == 2)
            {
                var posOffset = new Vector3(offsetConfig.PosOffset[0], offsetConfig.PosOffset[1], 0);
                // The config offset is flipped for fighters whose screen side is reversed:
                // mirrored slots 0..9 and normal slots 10..19.
                if (isMirrorSide && Index < 10 || !isMirrorSide && Index >= 10)
                {
                    posOffset *= -1;
                }
                m_Entity.SetCharacterTranPos(posOffset);
            }
        }
        else
        {
            m_Entity.SetCharacterScal(Vector3.one);
        }

        // Dead fighters count as in position and lose their bars. In replays, the Left side
        // outside PvP modes, and fighters flown out, are hidden. Either way they freeze on the
        // last death frame.
        if (IsDead)
        {
            IsInPosition = true;
            m_WorldUI.SetSliderEnabled(false);
            var replayManager = Manager<BattleRelpayManager>.Instance;
            if (replayManager.rePlayBattle)
            {
                if (replayManager.realBattleType != BATTLE_TYPE.P_vs_P &&
                    replayManager.realBattleType != BATTLE_TYPE.PVP_WATCH &&
                    Side == EntrySide.Left)
                {
                    Hide();
                    isHide = true;
                }
                else if (replayManager.CheckFlyOut(Index))
                {
                    Hide();
                    isHide = true;
                }
            }
            // int.MaxValue asks for the final frame of the Die animation, whatever its length.
            PlaySingleFrame(ActionType.Die, int.MaxValue);
        }

        // Runs last so the pet refresh sees the final HP, MP and death state set above.
        RefreshMainPetData(true);
    }

	/// <summary>
	/// Example: a per-fighter scale of 0.5 under a global scale of 2 plays the display at 1.0.
	/// </summary>
	public void SetTimeScale(float value)
    {
        m_TimeScale = value;
        // The display speed is always the product of the per-fighter scale and the global scale.
        if (m_Entity.DisplaySys != null) m_Entity.DisplaySys.timeScale = m_TimeScale * m_GlobalTimeScale;
    }

	/// <summary>
	/// The display gets the per-fighter scale times the global value. Active tweens get the global
	/// value alone.
	/// </summary>
	public void SetGlobalTimeScale(float value)
    {
        m_GlobalTimeScale = value;
        m_Entity.DisplaySys.timeScale = m_TimeScale * m_GlobalTimeScale;

        // Only live tweens are rescaled, and finished ones are left in the list.
        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
            {
                tweener.timeScale = value;
            }
        }
    }

    /// <summary>
    /// Missing RoleData counts as dead, so the look-at poll and Show treat an unfilled role as a
    /// corpse.
    /// </summary>
    public bool IsDead
    {
        get
        {
            var data = RoleData;
            if (data == null) return true;
            return data.status.HasFlag(BC_FLAG.DEATH);
        }
    }

    /// <summary>
    /// Flags driven by frame events and callers. IsHit is set on damage frames and cleared by
    /// Throw. IsContinueHit is set on continue-attack frames.
    /// </summary>
    public bool IsEquipDamage { get; set; }
	public bool IsHit { get; set; }
    public bool IsContinueHit{ get; set; }
    /// <summary>
    /// While true, the look-at poll, RefreshData and Return leave the fighter's facing as it is.
    /// </summary>
    public bool SneakAttack { get; set; }

	/// <summary>
	/// Reset to 0 on an animation's first frame and raised by one on each last frame.
	/// </summary>
	public int AnimatorLoop { get; set; }

    /// <summary>
    /// False from an animation's first frame until its last. WaitForAnimationComplete and
    /// DestroyAction force it true.
    /// </summary>
    public bool currentAnimationCompleted { get; private set; }

    public bool ChangeScale { get { return m_changeScale; } }

    //是否坐骑
    public bool m_IsRiding{
        get{return Entity.DisplaySys.ShowRide;}
    }
  
    /// <summary>
    /// Global factor multiplied into the display time scale by SetTimeScale and SetGlobalTimeScale.
    /// </summary>
    public float m_GlobalTimeScale = 1.0f;
    private float m_TimeScale = 1.0f;
    private bool m_changeScale;
    /// <summary>
    /// Captured in the constructor. DoScale tweens to absolute values and does not read it.
    /// </summary>
    public Vector3 initScale;
    public BeUsedSkillFlg beUsedSkill = BeUsedSkillFlg.None;

    /// <summary>
    /// OnPointerDown and OnPointerUp are raised from the frame item's handlers, with this role as
    /// the argument.
    /// </summary>
    public BattleUnitEvent OnPointerEnter { get; } = new BattleUnitEvent();
    public BattleUnitEvent OnPointerExit { get; } = new BattleUnitEvent();
    public BattleUnitEvent OnPointerUp { get; } = new BattleUnitEvent();
    public BattleUnitEvent OnPointerDown { get; } = new BattleUnitEvent();

    /// <summary>
    /// Spawns an effect at the fighter's feet and waits until it is playing. Optionally it flashes
    /// the map background, then waits for the effect's completion callback. The effect is
    /// registered so DestroyAction can stop it if the runner stops midway.
    /// </summary>
    public IEnumerator PrevSkillEffectShine(uint effectNo, Color shineColor = default, bool needShine = true)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"PrevSkillEffectShine 开始");

        var complete = false;
        var effect = EffectFactory.Spawn<EffectEntity>(CurrentPosition,
                                                      "Top")
            .SetAnimationDataID(effectNo).SetSpeed(1.0f).OnCompleted(a =>
            {
                complete = true;
                m_AnimationEffects.Remove(a.GetHashCode());
            });

        m_AnimationEffects[effect.GetHashCode()] = effect;

        Manager<BattleManager>.Instance.BattleLog($"等待 effect.isPlaying");
        yield return new WaitUntil(() => effect.isPlaying);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        if(needShine)
        {
            // The flash lasts half the duration of the effect's first clip. For example, a 1.2 s
            // clip gives a 0.6 s flash.
            MonoSingleton<MapManager>.instance.ShineBack(shineColor, (effect as EffectEntity).animatorSys.GetDuration(0) / 2);
        }

        Manager<BattleManager>.Instance.BattleLog($"等待 effect.isStopped");
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"PrevSkillEffectShine 完毕");
    }

    /// <summary>
    /// With bottom the effect sits at the feet. Otherwise it sits at the body centre's height,
    /// keeping the feet's x and z. A looping effect is ended when the fighter's own animation
    /// completes, and a one-shot effect when its own completion fires. Both are stopped at the end.
    /// </summary>
    public IEnumerator PrevSkillEffect(uint effectNo, bool bottom = false, bool loop = true)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"PrevSkillEffect 开始");
        EffectEntity effect = EffectFactory.Spawn<EffectEntity>(bottom
                                                               ? CurrentPosition
                                                               : new Vector3(CurrentPosition.x, Center.y,
                                                                             CurrentPosition.z),
                                                               "Top");

        var isCompleted = false;
        effect.SetAnimationDataID(effectNo).SetSpeed(1.0f).SetLoop(loop).OnCompleted(a =>
        {
            m_AnimationEffects.Remove(a.GetHashCode());
            isCompleted = true;
        });
        m_AnimationEffects[effect.GetHashCode()] = effect;

        if (loop)
        {
            Manager<BattleManager>.Instance.BattleLog($"WaitForAnimationComplete");
            // The timeout passed is the fighter's current animation duration. The wait therefore
            // ends on the fighter's last frame or after that many seconds, whichever comes first.
            yield return WaitForAnimationComplete(Entity.DisplaySys.GetAnimDuration());
        }
        else
        {
            Manager<BattleManager>.Instance.BattleLog($"等待 effect.isStopped");
            yield return new WaitUntil(() => isCompleted);
        }

        effect.Stop();

        Manager<BattleManager>.Instance.BattleLog($"PrevSkillEffect 完毕");
    }

    /// <summary>
    /// Flies a looping effect along path at 4 units per second on a Catmull-Rom curve, dropping
    /// trail effects every 0.1 s. At the end it pauses every fighter briefly, then starts
    /// EndSkillEffect to carry the effect off screen. It returns once that coroutine is started,
    /// not when it ends. path needs at least two points for the final direction.
    /// </summary>
    public IEnumerator SkillEffectWind(Vector3[] path, uint effectNo, int level)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"SkillEffectWind 开始");
        EffectEntityBase effect = EffectFactory.Spawn<EffectEntity>(Vector3.zero,
                                                        "Top")
            .SetAnimationDataID(effectNo).SetSpeed(1.0f).SetLoop(true).OnCompleted(a =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
            });

        m_AnimationEffects[effect.GetHashCode()] = effect;

        bool doComplete = false;
        Tweener tweener = null;
        // SetSpeedBased turns 4.0 into a speed, so a longer path takes longer rather than moving
        // faster.
        tweener = effect.transform.DOPath(path, 4.0f, PathType.CatmullRom, PathMode.TopDown2D).SetEase(Ease.Linear).SetSpeedBased().OnComplete(() =>
        {
            doComplete = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        // Levels below 7 use the lighter trail effect.
        var subId = level < 7 ? 110006 : 110007;

        Manager<BattleManager>.Instance.BattleLog($"启用 时钟");
        var observable = Observable.Interval(System.TimeSpan.FromSeconds(0.1f));
        // The observable's hash is the dictionary key. It is handed to EndSkillEffect, which
        // removes the entry when it disposes the trail timer.
        var _id1 = observable.GetHashCode();
        var disposable1 = observable.Subscribe(_ =>
        {
            // Each trail piece spawns 0.15 above the effect and one unit toward negative z, on the
            // "Tile" layer, at speed 0.2 and alpha 0.6.
            EffectEntityBase subEffect = EffectFactory.Spawn<EffectEntity>(effect.transform.position + Vector3.up * 0.15f - Vector3.forward,
                                                            "Tile")
                .SetAnimationDataID((uint)subId).SetSpeed(0.2f).SetAlpha(0.6f).OnCompleted(a =>
                {
                    m_AnimationEffects.Remove(a.GetHashCode());
                });

            m_AnimationEffects[subEffect.GetHashCode()] = subEffect;
        });
        m_IDisposables[_id1] = disposable1;

        Manager<BattleManager>.Instance.BattleLog($"等待 doComplete");
        yield return new WaitUntil(() => doComplete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        // The pause is divided by BattleTimeScale. For example, at BattleTimeScale 2 the pause
        // lasts about 0.15 s of game time.
        BattleRoleContainer.SetAllRoleTimeScale(0.1f);
        Manager<BattleManager>.Instance.BattleLog($"WaitForSeconds(0.03f)");
        // Slows every fighter to 0.1 for about 0.3 s of battle time as an impact pause, then
        // restores normal speed.
        yield return new WaitForSeconds(0.29999998f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        BattleRoleContainer.SetAllRoleTimeScale(1.0f);

        Manager<BattleManager>.Instance.BattleLog($"启用 EndSkillEffect 协程");
        // FromCoroutine emits when EndSkillEffect finishes, which runs the subscription callback
        // that clears the key.
        var observableEndSkillEffect = Observable.FromCoroutine(() =>
        {
            return EndSkillEffect(effect as EffectEntity,
                                  path[path.Length - 1],
                                  path[path.Length - 2],
                                  disposable1,
                                  _id1);
        });
        var _id2 = observableEndSkillEffect.GetHashCode();
        bool complete = false;
        var disposableEndSkillEffect = observableEndSkillEffect.Subscribe(_ =>
        {
            complete = true;
            if (m_IDisposables.ContainsKey(_id2))
            {
                m_IDisposables.Remove(_id2);
            }
        });

        // If the coroutine already finished during Subscribe, complete is true and nothing is
        // stored. Otherwise the subscription is kept so DestroyAction can cancel it.
        // SkillEffectEarth, SkillEffectSingle and MoveSkillEffect repeat this pattern.
        if(!complete)
        {
            m_IDisposables[_id2] = disposableEndSkillEffect;
        }

        Manager<BattleManager>.Instance.BattleLog($"SkillEffectWind 完毕");
    }

    /// <summary>
    /// shadow is the trail subscription and _id its key in m_IDisposables. Both are released here
    /// once the effect has left the screen or finished its run.
    /// </summary>
    IEnumerator EndSkillEffect(EffectEntity effect, Vector3 targetPos, Vector3 prevPos, System.IDisposable shadow, int _id)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"EndSkillEffect 开始");
        bool doComplete = false;
        var cameraBounds = MonoSingleton<CameraManager>.instance.MainCamera.OrthographicBounds();
        cameraBounds.Expand(2.0f);

        // The exit direction is the path's last segment. For example, a path ending (0,0) then
        // (3,4) gives (0.6,0.8), so the tween moves the effect 12 units in x and 16 in y. The
        // tween keeps itself after completing and is killed explicitly below.
        var normal = (targetPos - prevPos).normalized;
        {
            // Carries on 20 units along the last path direction. It stops early once it leaves the
            // camera bounds grown by 2.
            var tweener = effect.transform.DOMove(normal * 20.0f, 4.0f).SetEase(Ease.Linear).SetSpeedBased().SetRelative().SetAutoKill(false).OnComplete(() =>
            {
                doComplete = true;
            });
            m_Tweeners.Add(tweener);
            tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

            Manager<BattleManager>.Instance.BattleLog($"等待 doComplete || !cameraBounds.Contains(effect.transform.position)");
            yield return new WaitUntil(() => doComplete || !cameraBounds.Contains(effect.transform.position));
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            // The tween is not auto-killed, so it is removed from the list and killed here.
            m_Tweeners.Remove(tweener);
            tweener.Kill();
        }
        // Ending the trail timer stops new trail pieces from spawning behind the exiting effect.
        shadow?.Dispose();

        if (m_IDisposables.ContainsKey(_id))
        {
            m_IDisposables.Remove(_id);
        }

        effect.Stop();

        Manager<BattleManager>.Instance.BattleLog($"EndSkillEffect 完毕");
    }

    /// <summary>
    /// Drops a looping effect from a fixed point above the field onto the fighter's feet at 6 units
    /// per second. Trail pieces are added above level 3. On impact it plays level-dependent sounds,
    /// shakes the camera, freezes the effect's animation and starts EffectDisappare, whose
    /// subscription stops the effect.
    /// </summary>
    public IEnumerator SkillEffectEarth(uint effectNo, int skillLevel)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"SkillEffectEarth 开始");
        // The start point sits 1.2 units to the right of centre for Left-side fighters and 1.2 to
        // the left for Right-side fighters, always 3.6 up.
        var pos = new Vector3(Side == EntrySide.Left ? 1.2f : -1.2f, 3.6f, 0);
        EffectEntityBase effect = EffectFactory.Spawn<EffectEntity>(pos,
                                                        "Top")
            .SetAnimationDataID(effectNo).SetSpeed(1.0f).SetLoop(true).OnCompleted(a =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
            });

        m_AnimationEffects[effect.GetHashCode()] = effect;

        var doPathComplete = false;
        Tweener tweener = null;
        // The target is read once at start. If the fighter moves during the fall, the effect still
        // lands on the old spot.
        tweener = effect.transform.DOMove(CurrentPosition, 6.0f).SetEase(Ease.Linear).SetSpeedBased().OnComplete(() =>
        {
            doPathComplete = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        Singleton<AudioUtil>.Instance.PlaySE(262);

        System.IDisposable disposable1 = null;
        int _id1 = -1;
        // Trail effects only spawn above level 3, and level 10 uses the other trail id.
        if (skillLevel > 3)
        {
            Manager<BattleManager>.Instance.BattleLog($"启用时钟");
            var observable = Observable.Interval(System.TimeSpan.FromSeconds(0.05f));
            _id1 = observable.GetHashCode();
            disposable1 = observable.Subscribe(_ =>
            {
                EffectEntityBase subEffect = EffectFactory.Spawn<EffectEntity>(effect.transform.position,
                                                                "Top")
                    .SetAnimationDataID(skillLevel == 10 ? 110007u : 110006u).SetSpeed(0.5f).SetAlpha(0.6f).SetLoop(false).OnCompleted(a =>
                    {
                        m_AnimationEffects.Remove(a.GetHashCode());
                    });

                m_AnimationEffects[subEffect.GetHashCode()] = subEffect;
            });

            m_IDisposables[_id1] = disposable1;
        }

        Manager<BattleManager>.Instance.BattleLog($"等待 doPathComplete");
        yield return new WaitUntil(() => doPathComplete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        // Sounds by level: below 4, 4 to 6, and 7 to 9 each play one sound, and level 10 and above
        // plays two.
        if (skillLevel < 4)
        {
            Singleton<AudioUtil>.Instance.PlaySE(131);
        }
        else if (skillLevel < 7)
        {
            Singleton<AudioUtil>.Instance.PlaySE(132);
        }
        else if (skillLevel < 10)
        {
            Singleton<AudioUtil>.Instance.PlaySE(263);
        }
        else
        {
            Singleton<AudioUtil>.Instance.PlaySE(263);
            Singleton<AudioUtil>.Instance.PlaySE(132);
        }

        // After the camera shake, the effect's animation is paused so it holds its impact frame
        // while EffectDisappare waits.
        MonoSingleton<CameraManager>.instance.Shake(0.2f, 40, 0.1f);
        (effect as EffectEntity).animatorSys.Pause();

        // When skillLevel is 3 or less, _id1 is -1 and no entry exists, so nothing is removed.
        if (m_IDisposables.ContainsKey(_id1))
        {
            m_IDisposables.Remove(_id1);
        }

        disposable1?.Dispose();

        Manager<BattleManager>.Instance.BattleLog($"启用 EffectDisappare 协程");

        // immediately is true here, so EffectDisappare only waits 0.2 s before the subscription
        // stops the effect.
        var observableEffectDisappare = Observable.FromCoroutine(() =>
        {
            return EffectDisappare(effect as EffectEntity, true);
        });
        var _id2 = observableEffectDisappare.GetHashCode();
        bool complete = false;
        var disposableEffectDisappare = observableEffectDisappare.Subscribe(_ =>
        {
            effect.Stop();
            complete = true;
            if (m_IDisposables.ContainsKey(_id2))
            {
                m_IDisposables.Remove(_id2);
            }
        });

        if(!complete)
        {
            m_IDisposables[_id2] = disposableEffectDisappare;
        }

        Manager<BattleManager>.Instance.BattleLog($"SkillEffectEarth 完毕");
    }

	/// <summary>
	/// Both branches first wait 0.2 s divided by BattleTimeScale. For example, at BattleTimeScale 2
	/// that is 0.1 s. Only the non-immediate branch then fades the effect over 0.5 s. Stopping or
	/// despawning the effect is left to the caller's subscription.
	/// </summary>
	private IEnumerator EffectDisappare(EffectEntity effect, bool immediately = false)
	{
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"EffectDisappare 开始");
        
        if(immediately)
        {
            Manager<BattleManager>.Instance.BattleLog($"WaitForSeconds(0.2f) 1");
            // Both branches log and wait the same way. They differ only in the fade that follows.
            yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }
        else
        {
            Manager<BattleManager>.Instance.BattleLog($"WaitForSeconds(0.2f) 2");
            yield return new WaitForSeconds(0.2f / Manager<BattleManager>.Instance.BattleTimeScale);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            Manager<BattleManager>.Instance.BattleLog($"effect.animatorSys.FadeOut");
            // The fade's length is passed as 0.5 and not divided by BattleTimeScale.
            yield return effect.FadeOut(0.5f);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }

		Manager<BattleManager>.Instance.BattleLog($"EffectDisappare 完毕");
	}



    /// <summary>
    /// Plays a one-shot effect at targetPos and reports hits through soundAction, with true for
    /// damage frames and false for continue-attack frames. A magic effect reports once, with true,
    /// at the end. The effect does not auto-play or auto-despawn, so this method starts it and
    /// later despawns it after a 0.2 s wait and a 0.5 s fade.
    /// </summary>
    public IEnumerator SkillEffectSingle(Vector3 targetPos, uint effectNo, bool magic = false, System.Action<bool> soundAction = null)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"SkillEffectSingle 开始");

        System.Action<SoundIDType> callback = null;
        // Auto-play is off so the frame callback can be attached before the first frame.
        // Auto-despawn is off so the effect survives until the fade below is done.
        var effect = (EffectEntity)EffectFactory.Spawn<EffectEntity>(targetPos,
                                                       "Top")
            .SetAnimationDataID(effectNo).SetAlpha(0.8f).SetSpeed(1.0f).SetLoop(false).SetAutoPlay(false).SetAutoDespawn(false);

        // The effect is registered before any wait, so DestroyAction can stop and despawn it if
        // the runner stops.
        m_AnimationEffects[effect.GetHashCode()] = effect;

        if (soundAction != null)
        {
            callback = soundtype =>
            {
                if (!magic)
                {
                    // On physical hits the effect freezes for 0.15 s of unscaled time at each
                    // damage or continue frame, giving a hit-stop. Magic skips this and reports
                    // once at the end.
                    if (soundtype == SoundIDType.ContinueAttack || soundtype == SoundIDType.DamageEffect)
                    {
                        soundAction(soundtype == SoundIDType.DamageEffect);
                        effect.SetTimeScale(0);

                        Manager<BattleManager>.Instance.BattleLog($"延迟执行");
                        // The timer's hash is its key in m_IDisposables. The callback clears that
                        // key and restores the effect's time scale.
                        var observable = Observable.Timer(System.TimeSpan.FromSeconds(0.15f), Scheduler.MainThreadIgnoreTimeScale);
                        var timerId = observable.GetHashCode();
                        var disposable =  observable.Subscribe(_ =>
                        {
                            effect.SetTimeScale(1);

                            if (m_IDisposables.ContainsKey(timerId))
                            {
                                m_IDisposables.Remove(timerId);
                            }
                        });
                        // Storing the timer lets DestroyAction cancel a hit-stop that is still
                        // pending.
                        m_IDisposables[timerId] = disposable;
                    }
                }
            };

            // The callback is hooked only when there is a soundAction, and it is unhooked after
            // the wait below.
            effect.animatorSys.OnFrameChanged += callback;
        }
        effect.Play();

        var startTime = Time.time;
        // The fallback timeout is the duration of clip 0, measured with Time.time from just after
        // Play.
        var dur = effect.animatorSys.GetDuration(0);
        Manager<BattleManager>.Instance.BattleLog($"等待 effect.animatorSys.IsLastFrame");
        // Also stops waiting after the clip's duration, in case the last-frame flag is missed.
        yield return new WaitUntil(() => effect.animatorSys.IsLastFrame || Time.time - startTime >= dur);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        if(magic)
        {
            // Magic reports a single damage hit, and only after the effect has run.
            soundAction?.Invoke(true);
        }
        if (soundAction != null)
        {
            effect.animatorSys.OnFrameChanged -= callback;

            var elapse = Time.time - startTime;
            // If the wait ended by time rather than by frame, one damage report is sent here so
            // the hit is not lost.
            if (elapse >= dur)
            {
                // For magic the callback ignores every frame, so this adds nothing. For a physical
                // hit it reports damage and also starts a hit-stop.
                callback(SoundIDType.DamageEffect);
            }
        }

        Manager<BattleManager>.Instance.BattleLog($"开始 EffectDisappare 协程");
        var observableEffectDisappare = Observable.FromCoroutine(() =>
        {
            return EffectDisappare(effect, false);
        });
        var _id = observableEffectDisappare.GetHashCode();
        bool complete = false;
        var disposableEffectDisappare = observableEffectDisappare.Subscribe(_ =>
        {
            effect.Stop();
            // The effect was spawned without auto-despawn, so it is returned to the pool here and
            // its table entry removed.
            EffectFactory.Despawn(effect, true);
            complete = true;

            m_AnimationEffects.Remove(effect.GetHashCode());
            if (m_IDisposables.ContainsKey(_id))
            {
                m_IDisposables.Remove(_id);
            }
        });

        if(!complete)
        {
            m_IDisposables[_id] = disposableEffectDisappare;
        }

        Manager<BattleManager>.Instance.BattleLog($"SkillEffectSingle 完毕");
    }

    /// <summary>
    /// Flies an effect from startPos toward the fighter's centre at 6 units per second and stops
    /// 0.4 short. It waits until the effect is ready, plays it when the tween starts, and then runs
    /// the immediate disappear.
    /// </summary>
    public IEnumerator MoveSkillEffect(Vector3 startPos, uint effectNo)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"MoveSkillEffect 开始");
        var effect = (EffectEntity)EffectFactory.Spawn<EffectEntity>(startPos,
                                                       "Top")
            .SetAnimationDataID(effectNo).SetSpeed(1.0f).SetLoop(true).SetAutoPlay(false).OnCompleted(a =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
            });

        m_AnimationEffects[effect.GetHashCode()] = effect;

        Manager<BattleManager>.Instance.BattleLog($"等待 effect.isReady");
        // The tween only starts once the effect reports isReady, so Play in OnStart does not run
        // on an effect that is still loading.
        yield return new WaitUntil(() => effect.isReady);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        var actionCompleted = false;
        var killFlag = false;
        // Clears any tween left on the transform before starting this one.
        DOTween.Kill(effect.transform);
        // Centre and direction are read once. For example, start (0,0) with centre (2,0) gives
        // direction (1,0), so the effect ends at (1.6,0).
        var normal = (Center - startPos).normalized;
        Tweener tweener = null;
        // The wait below ends on completion or on a kill, so another caller killing this
        // transform's tweens still lets the coroutine go on.
        tweener = effect.transform.DOMove(Center - normal * 0.4f, 6.0f).SetEase(Ease.Linear).SetSpeedBased().OnStart(() =>
        {
            effect.Play();
        }).OnComplete(() =>
        {
            actionCompleted = true;
        }).OnKill(() =>
        {
            killFlag = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog($"等待 (actionCompleted || killFlag)");
        yield return new WaitUntil(() => actionCompleted || killFlag);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"启用 EffectDisappare 协程");
        var observableEffectDisappare = Observable.FromCoroutine(() =>
        {
            return EffectDisappare(effect, true);
        });
        var _id = observableEffectDisappare.GetHashCode();
        bool complete = false;
        var disposableEffectDisappare = observableEffectDisappare.Subscribe(_ =>
        {
            effect.Stop();
            complete = true;
            if (m_IDisposables.ContainsKey(_id))
            {
                m_IDisposables.Remove(_id);
            }
        });

        if(!complete)
        {
            m_IDisposables[_id] = disposableEffectDisappare;
        }

        Manager<BattleManager>.Instance.BattleLog($"MoveSkillEffect 完毕");
    }

    /// <summary>
    /// Moves a looping effect along path at 6 units per second on a Catmull-Rom curve, leaving
    /// afterimages every 0.02 s. At the end it pauses all fighters at 0.1 time scale for 0.03 s,
    /// then kills the tween and stops the effect. This method does not check runningStatus.
    /// </summary>
    public IEnumerator SkillEffectBezier(Vector3[] path, uint effectNo)
    {
        Manager<BattleManager>.Instance.BattleLog($"SkillEffectParabloa 开始");

        EffectEntityBase effect = EffectFactory.Spawn<EffectEntity>(path[0],
                                                                    "Top")
            .SetAnimationDataID(effectNo).SetSpeed(1.0f).SetLoop(true).OnCompleted(a =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
            });

        // Add, unlike the indexer used by the other methods, throws if the key is already present.
        m_AnimationEffects.Add(effect.GetHashCode(), effect);
        
        bool doComplete = false;
        {
            Tweener tweener = effect.transform.DOPath(path, 6.0f, PathType.CatmullRom, PathMode.TopDown2D).SetSpeedBased().SetEase(Ease.Linear).OnComplete(() =>
            {
                doComplete = true;
            });
            m_Tweeners.Add(tweener);
            tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

            Manager<BattleManager>.Instance.BattleLog($"开启 时钟");
            var observable = Observable.Interval(System.TimeSpan.FromSeconds(0.02f));
            var _id = observable.GetHashCode();
            var disposable = observable.Subscribe(_ =>
            {
                EffectEntity element = effect as EffectEntity;
                // Each tick takes an afterimage of the effect's render system from the shadow
                // pool, passing 0.5.
                MonoSingleton<ShadowPool>.instance.GetFromPool(element.renderSys, 0.5f);
            });
            m_IDisposables[_id] = disposable;

            Manager<BattleManager>.Instance.BattleLog($"等待 doComplete");
            yield return new WaitUntil(() => doComplete);
            m_IDisposables.Remove(_id);
            disposable.Dispose();

            BattleRoleContainer.SetAllRoleTimeScale(0.1f);
            Manager<BattleManager>.Instance.BattleLog($"WaitForSeconds(0.03f)");
            // This wait is not divided by BattleTimeScale, unlike the other pauses here.
            yield return new WaitForSeconds(0.03f);
            BattleRoleContainer.SetAllRoleTimeScale(1.0f);

            m_Tweeners.Remove(tweener);
            tweener.Kill();
        }
        effect.Stop();
    }
    /// <summary>
    /// Time held during the current press. Pointer-down resets it, and OnLongPress adds
    /// Time.deltaTime on each call.
    /// </summary>
    private float LongPressAnimaTimes = 0;
    /// <summary>
    /// Threshold in seconds for opening the info panel, and also the slider's maximum.
    /// </summary>
    private const float longPressMaxTime = 0.3f;

    public void SetAlpha(float alpha)
    {
        m_Entity.DisplaySys.SetAlpha(alpha);
    }

    /// <summary>
    /// Play, PlayIdle and the direction overload do nothing while the entity or its display is
    /// missing.
    /// </summary>
    public void Play(ActionType aniType, bool restart = false)
    {
        if (m_Entity == null || m_Entity.DisplaySys == null) return;
        m_Entity.DisplaySys.Play(aniType, restart);
    }

    public void PlayIdle()
    {
        if (m_Entity == null || m_Entity.DisplaySys == null) return;
        m_Entity.DisplaySys.PlayIdle();
    }

    public void PlayIdle(Direction direction)
    {
        if (m_Entity == null || m_Entity.DisplaySys == null) return;
        m_Entity.DisplaySys.PlayIdle(direction);
    }

    public void Stop()
    {
        m_Entity.DisplaySys.Stop();
    }

    public void PlayAndAutoIdle(ActionType aniType, float delaySeconds, bool death)
    {
        // A new call cancels any pending return to idle. On death the fighter freezes on the last
        // frame instead.
        disposeAutoIdle?.Dispose();

        if (!death)
        {
            Play(aniType);
            // After delaySeconds the fighter goes back to idle, and the timer releases its own
            // handle.
            disposeAutoIdle = CommonUtils.DelaySecondDoAction(delaySeconds, () =>
            {
                PlayIdle();
                disposeAutoIdle.Dispose();
            });
        }
        else
        {
            PlaySingleFrame(aniType, int.MaxValue);
        }
    }

    /// <summary>
    /// Keeps the display's current facing. A frameIndex of int.MaxValue is used elsewhere to ask
    /// for the last frame.
    /// </summary>
    public void PlaySingleFrame(ActionType aniType, int frameIndex)
    {
        m_Entity.DisplaySys.PlaySingleFrame(aniType, m_Entity.DisplaySys.curAnimDirection, frameIndex);
    }

    public void AutoBackToIdle()
    {
        m_Entity.DisplaySys.AutoBackToIdle();
    }

    /// <summary>
    /// Stops any colour tween and restores full alpha.
    /// </summary>
    public void ResetColor()
    {
        m_Entity.DisplaySys.KillDoColorTween();
        SetAlpha(1.0f);
    }

    /// <summary>
    /// Flashes the fighter to a fully transparent white and back, shineTimes times. For example,
    /// shineTimes 3 gives 6 yoyo loops of 0.05 s, about 0.3 s at time scale 1.
    /// </summary>
    public IEnumerator Shine(int shineTimes)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"Shine 开始");
        var shineColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        var complete = false;
        m_Entity.DisplaySys.KillDoColorTween();
        Tweener tweener = null;
        // Loops shineTimes * 2 because each yoyo half is one loop, so each flash is there and
        // back. Each half takes 0.05 s.
        tweener = m_Entity.DisplaySys.DOColor(shineColor, 0.05f).SetLoops(shineTimes * 2, LoopType.Yoyo).OnComplete(() =>
        {
            complete = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog($"等待 complete");
        yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog($"Shine 完毕");
    }

    /// <summary>
    /// Dashes the fighter to targetPos at speed times 2.5 units per second. It faces dir,
    /// optionally registers as the look target, and spawns afterimages of the rider, if there is
    /// one, and of the character. When the dash ends it restores animation speed and stops the
    /// afterimages. Idle is played only when the dash finished rather than being killed.
    /// </summary>
    public IEnumerator EchoesMove(Vector3 targetPos, Vector3 dir, float speed, ActionType type = ActionType.Run, bool look = true)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"EchoesMove 开始");
        var targetTrans = EntityTransform;

        CurrentDirection =DirectionExtension.Vector2ToDirection(dir);
        bool actionCompleted = false;
        bool killFlag = false;
        // Killing the transform's tweens first stops any earlier move, whose OnKill flag then lets
        // that coroutine end.
        DOTween.Kill(targetTrans);
        SetAsActionTargetForLookAt(look);
        // Runs the animation at 8x during the dash, with afterimages at 0.9 of the frame interval,
        // and goes back to 1x after.
        AnimationSpeed = 8;
        Tweener tweener = null;
        tweener = targetTrans.DOMove(targetPos, speed * 2.5f).SetEase(Ease.Linear).SetSpeedBased().OnStart(() =>
        {
            m_Entity.DisplaySys.Play(type);
        }).OnComplete(() =>
        {
            actionCompleted = true;
        }).OnKill(() =>
        {
            killFlag = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog($"开启 时钟");
        // The interval is read once, after the speed change. For example, an interval of 0.1 s
        // gives afterimages every 0.09 s.
        var observable = Observable.Interval(System.TimeSpan.FromSeconds(ActualInterval * 0.9f));
        var rideRSys = m_Entity.DisplaySys.GetRideRenderSystem();
        // dr stays -1 when there is no rider, and it is only used when a rider exists.
        var dr = -1;
        System.IDisposable disposableRide = null;
        if (rideRSys != null)
        {
            disposableRide = observable.Subscribe(_ =>
            {
                MonoSingleton<ShadowPool>.instance.GetFromPool(rideRSys, speed * 0.4f);
            });
            dr = disposableRide.GetHashCode();
            m_IDisposables[dr] = disposableRide;
        }

        // Subscribing twice to the same Interval starts two separate timers, one for the rider's
        // afterimages and one for the character's.
        var disposableCharacter = observable.Subscribe(_ =>
        {
            MonoSingleton<ShadowPool>.instance.GetFromPool(m_Entity.DisplaySys.GetCharacterRenderSys(), speed * 0.4f);
        });
        var hc = disposableCharacter.GetHashCode();
        m_IDisposables[hc] = disposableCharacter;

        Manager<BattleManager>.Instance.BattleLog($"等待 actionCompleted || killFlag");
        yield return new WaitUntil(() => actionCompleted || killFlag);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        AnimationSpeed = 1;

        m_IDisposables.Remove(hc);
        if (rideRSys != null)
        {
            m_IDisposables.Remove(dr);
            disposableRide.Dispose();
        }
        disposableCharacter?.Dispose();

        if (actionCompleted)
        {
            m_Entity.DisplaySys.PlayIdle();
        }

        Manager<BattleManager>.Instance.BattleLog($"EchoesMove 完毕");
    }

    /// <summary>
    /// Moves the fighter toward targetPos. An optional StartRun clip plays first. It stops at
    /// movePos, or 0.7 short of the target, at speed 6, or 9 when fast. A fast move drops trail
    /// effects every 0.05 s. An optional EndRun clip and then idle follow a move that finished.
    /// </summary>
    public IEnumerator MoveToDestination(Vector3 targetPos, Vector3? movePos = null, bool fast = false)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"MoveToDestination1 开始");
        // StartRun and EndRun report whether the display has those clips, so fighters without them
        // go straight into Run and stop without a stopping clip.
        if (m_Entity.DisplaySys.StartRun)
        {
            Play(ActionType.StartRun);
            Manager<BattleManager>.Instance.BattleLog($"WaitForAnimationComplete");
            yield return WaitForAnimationComplete();
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }

        var targetTrans = EntityTransform;

        // Example: current (0,0) and target (3,4) give direction (0.6,0.8), so the fighter stops
        // at (2.58,3.44).
        var normal = (targetPos - CurrentPosition).normalized;
        CurrentDirection =DirectionExtension.Vector2ToDirection(normal);

        // Without an explicit stop point, the fighter stops 0.7 units short of the target along
        // the approach line.
        var tempPos = !movePos.HasValue ? (targetPos - normal * 0.7f) : movePos.Value;
        bool actionCompleted = false;
        bool killFlag = false;
        // Killing the transform's tweens ends any earlier move, which lets that coroutine's wait
        // end through its kill flag.
        DOTween.Kill(m_Entity.transform);
        // Every approach registers this fighter as a look target, unlike EchoesMove, where it is
        // optional.
        SetAsActionTargetForLookAt(true);
        Tweener tweener = null;
        var speed = fast ? 9.0f : 6.0f;
        tweener = targetTrans.DOMove(tempPos, speed).SetEase(Ease.Linear).SetSpeedBased().OnStart(() =>
        {
            m_Entity.DisplaySys.Play(ActionType.Run);
        }).OnComplete(() =>
        {
            actionCompleted = true;
        }).OnKill(() =>
        {
            killFlag = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        System.IDisposable disposable1 = null;
        if (fast)
        {
            Manager<BattleManager>.Instance.BattleLog($"启用 时钟");
            var observable = Observable.Interval(System.TimeSpan.FromSeconds(0.05f));
            var _id1 = observable.GetHashCode();
            disposable1 = observable.Subscribe(_ =>
            {
                // Each trail piece spawns at the fighter's feet on the "Tile" layer. Its callback
                // removes the entry only if it is still present, because DestroyAction may already
                // have cleared the table.
                EffectEntityBase subEffect = EffectFactory.Spawn<EffectEntity>(CurrentPosition,
                                                                "Tile")
                    .SetAnimationDataID(110007).SetSpeed(0.2f).SetAlpha(0.6f).OnCompleted(a =>
                    {
                        var key = a.GetHashCode();
                        if (m_AnimationEffects.ContainsKey(key))
                        {
                            m_AnimationEffects.Remove(key);
                        }
                    });

                m_AnimationEffects[subEffect.GetHashCode()] = subEffect;
            });

            m_IDisposables[_id1] = disposable1;
        }

        Manager<BattleManager>.Instance.BattleLog($"等待 actionCompleted || killFlag");
        yield return new WaitUntil(() => actionCompleted || killFlag);
        // The trail timer is disposed before the stop check, so it never outlives the move.
        if (disposable1 != null)
        {
            if (m_IDisposables.ContainsKey(disposable1.GetHashCode()))
            {
                m_IDisposables.Remove(disposable1.GetHashCode());
            }
            disposable1.Dispose();
        }
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        if (m_Entity.DisplaySys.EndRun)
        {
            Play(ActionType.EndRun);

            Manager<BattleManager>.Instance.BattleLog($"WaitForAnimationComplete");
            yield return WaitForAnimationComplete();
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
        }

        // Idle is only played when the move finished. A killed tween leaves the animation to
        // whoever killed it.
        if (actionCompleted)
        {
            m_Entity.DisplaySys.PlayIdle();
        }

        Manager<BattleManager>.Instance.BattleLog($"MoveToDestination1 完毕");
    }

    /// <summary>
    /// The target's position is taken once, when the call starts, and the default stop distance and
    /// speed are used.
    /// </summary>
    public IEnumerator MoveToDestination(BattleRole target)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"MoveToDestination 开始");
        Manager<BattleManager>.Instance.BattleLog($"MoveToDestination");
        yield return MoveToDestination(target.CurrentPosition);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"MoveToDestination 完毕");
    }

    /// <summary>
    /// Same approach as above, but at speed 9 with trail effects.
    /// </summary>
    public IEnumerator MoveToTargetFast(BattleRole target)
    {
        Manager<BattleManager>.Instance.BattleLog($"MoveToTargetFast 开始");
        yield return MoveToDestination(target.CurrentPosition, null, true);
        Manager<BattleManager>.Instance.BattleLog($"MoveToTargetFast 完毕");
    }

    /// <summary>
    /// Walks the fighter to the screen spot of slot index at MoveSpeed. Once the walk finishes it
    /// becomes the new home spot and home facing. Index itself is not changed here.
    /// </summary>
    public IEnumerator ChangePostion(int index)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"ChangePostion 开始");
        // The facing held before the walk is restored after it, and becomes the new home facing.
        var lastDir = CurrentDirection;
        var targetTrans = EntityTransform;
        var pos = targetTrans.position;
        Vector3 newPos;
        Vector3 outerPos;
        if(isMirrorSide)
        {
            // In the mirrored layout the new slot is translated to the other side before looking
            // up the screen spot.
            Manager<BattleManager>.Instance.GetBattlePosition(indexOfOtherSide[index], out newPos, out outerPos); 
        }
        else
        {
            Manager<BattleManager>.Instance.GetBattlePosition(index, out newPos, out outerPos); 
        }
        // The walk's facing comes from the straight line to the new spot.
        var normal = (newPos - pos).normalized;
        CurrentDirection =DirectionExtension.Vector2ToDirection(normal);

        var actionCompleted = false;
        var killFlag = false;
        DOTween.Kill(m_Entity.transform);
        Tweener tweener = null;
        // The wait below ends on completion or on a kill, so a killed walk still lets the
        // coroutine end, but leaves the home spot unchanged.
        tweener = targetTrans.DOMove(newPos, MoveSpeed).SetEase(Ease.Linear).SetSpeedBased().OnStart(() =>
        {
            Play(ActionType.Walk);
        }).OnComplete(() =>
        {
            actionCompleted = true;
        }).OnKill(() =>
        {
            killFlag = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog($"等待 actionCompleted || killFlag");
        yield return new WaitUntil(() => actionCompleted || killFlag);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        // The home spot and facing are only updated when the walk finishes. The facing reverts to
        // the one held before the walk.
        if(actionCompleted)
        {
            CurrentDirection = lastDir;
            InitDirection = lastDir;
            InitPosition = newPos;
            PlayIdle();
        }

        Manager<BattleManager>.Instance.BattleLog($"ChangePostion 完毕");
    }

    public void ResetDirection()
    {
        CurrentDirection = InitDirection;
    }

    /// <summary>
    /// Sends the fighter home. A running attack is allowed to finish first, and then the optional
    /// StartRun clip plays. The fighter runs to InitPosition and turns to its home facing unless
    /// sneak-attacking. The optional EndRun clip and idle follow, and returnCompleted is set. A
    /// fighter already home does nothing, and returnCompleted is not touched. isMove false skips
    /// the two run clips but still moves.
    /// </summary>
    public IEnumerator Return(float? moveSpeedFactor = null, bool isMove = true)
    {
        // Replays may set ignoreStopState so fighters still walk home after the runner stops.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop && !Manager<BattleRelpayManager>.Instance.ignoreStopState)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"Return 开始");
        // An attack in progress is allowed to finish, for up to 10 s, before turning back.
        if (CurrentAnimationType == ActionType.Attack)
        {
            Manager<BattleManager>.Instance.BattleLog($"WaitForAnimationComplete 1");
            yield return WaitForAnimationComplete(10);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop && !Manager<BattleRelpayManager>.Instance.ignoreStopState)
            {
                yield break;
            }
        }
        // Unity's Vector3 equality is approximate, so a fighter a tiny fraction off home counts as
        // home and does not move.
        if (CurrentPosition != InitPosition)
        {
            if (m_Entity.DisplaySys.StartRun && isMove)
            {
                Play(ActionType.StartRun);
                Manager<BattleManager>.Instance.BattleLog($"WaitForAnimationComplete 2");
                yield return WaitForAnimationComplete(10);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop && !Manager<BattleRelpayManager>.Instance.ignoreStopState)
                {
                    yield break;
                }
            }

            var targetTrans = EntityTransform;

            var normal = (InitPosition - CurrentPosition).normalized;
            Direction direction = DirectionExtension.Vector2ToDirection(normal);

            DOTween.Kill(targetTrans);
            CurrentDirection = direction;
            // Run is played at once, so the fighter is shown running before the tween's first
            // update, and played again when the tween starts.
            Play(ActionType.Run);
            var actionCompleted = false;
            var killFlag = false;
            // moveSpeedFactor is used as the speed itself. For example, 9 moves the fighter home
            // at 9 units per second.
            var speed = !moveSpeedFactor.HasValue ? 6.0f : moveSpeedFactor.Value;
            Tweener tweener = null;
            tweener = targetTrans.DOMove(InitPosition, speed).SetEase(Ease.Linear).SetSpeedBased().OnStart(() =>
            {
                Play(ActionType.Run);
            }).OnComplete(() =>
            {
                actionCompleted = true;
            }).OnKill(() =>
            {
                killFlag = true;
            });
            m_Tweeners.Add(tweener);
            tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

            Manager<BattleManager>.Instance.BattleLog($"等待 actionCompleted || killFlag");
            yield return new WaitUntil(() => actionCompleted || killFlag);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop && !Manager<BattleRelpayManager>.Instance.ignoreStopState)
            {
                yield break;
            }

            if (!SneakAttack)
            {
                CurrentDirection = InitDirection;
            }

            if (m_Entity.DisplaySys.EndRun && isMove)
            {
                Play(ActionType.EndRun);
                // AutoBackToIdle is asked for before waiting on EndRun, and PlayIdle below then
                // forces idle anyway.
                AutoBackToIdle();

                Manager<BattleManager>.Instance.BattleLog($"WaitForAnimationComplete");
                yield return WaitForAnimationComplete(10);
                if (BattleCommandRunner.runningStatus == RunningStatus.Stop && !Manager<BattleRelpayManager>.Instance.ignoreStopState)
                {
                    yield break;
                }
            }

            PlayIdle();
            // Set only here. WaitForReturnPosition waits on it together with the home-spot check.
            returnCompleted = true;
        }

        Manager<BattleManager>.Instance.BattleLog($"Return 完毕");
    }

    /// <summary>
    /// Shows str as a chat bubble and ends on its first step.
    /// </summary>
    public IEnumerator Speek(int color, int size, int type, string str)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"Speek 开始");
        ShowChatBubble(str);
        yield break;
    }

    public void ShowChatBubble(string str)
    {
        m_WorldUI.ShowBubble(str);
    }

    /// <summary>
    /// Calling it without an argument clears the callback. The frame handler invokes it on hit
    /// frames.
    /// </summary>
    public void SetAttackCallback(UnityAction<bool> action = null)
    {
        hitEffectAction = action;
    }

    /// <summary>
    /// Plays a throw, or an attack when there is no throw clip for this facing, then waits until
    /// the frame handler sets IsHit on a damage frame. If no damage frame comes, the wait ends only
    /// when DestroyAction forces IsHit.
    /// </summary>
    public IEnumerator Throw()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"Throw 开始");
        IsHit = false;
        // Automatic sound effects are muted until the hit frame, where the throw sound plays once.
        SetSEAutoPlay(false);
        // Falls back to the attack animation when there is no throw clip for this facing.
        if (m_Entity.DisplaySys.HasThrowAction(CurrentDirection))
        {
            m_Entity.DisplaySys.Play(ActionType.Throw, true);
        }
        else
        {
            m_Entity.DisplaySys.Play(ActionType.Attack, true);
        }

        // The display is asked to return to idle when the clip ends, so nothing else in this
        // method plays idle.
        m_Entity.DisplaySys.AutoBackToIdle();

        Manager<BattleManager>.Instance.BattleLog($"等待 IsHit");
        yield return new WaitUntil(() => IsHit);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Singleton<AudioUtil>.Instance.PlaySE(111);

        SetSEAutoPlay(true);
        Manager<BattleManager>.Instance.BattleLog($"Throw 关闭");
    }

    public void SetSEAutoPlay(bool auto)
    {
        m_Entity.DisplaySys.PlaySeFlag = auto;
    }

    public void ShowSkillName(string skill)
    {
        m_WorldUI.ShowSkillName(skill);
    }

    /// <summary>
    /// Returns this so calls can be chained. For example, Hp 50, MaxHp 100 and deltaHp +80 store
    /// 100 and still show +80 in green.
    /// </summary>
    public BattleRole ModifyHp(int deltaHp, bool isHealthWhileZero = true, bool exdamage = false)
    {
        // HP is clamped to 0..MaxHp, but the floating number still shows the raw deltaHp, even
        // past either bound.
        RoleData.Char.Hp += deltaHp;
        if (RoleData.Char.Hp < 0)
        {
            RoleData.Char.Hp = 0;
        }

        if (RoleData.Char.Hp > RoleData.Char.MaxHp)
        {
            RoleData.Char.Hp = RoleData.Char.MaxHp;
        }

        // The second argument says whether this fighter is on the player's side.
        m_WorldUI.SetHp(RoleData.Char.Hp, Manager<BattleManager>.Instance.IsPlayerSide(Side));

        var color = FontStyleColor.Red;
        if (deltaHp > 0)
        {
            color = FontStyleColor.Green;
        }
        else if (deltaHp < 0)
        {
            color = FontStyleColor.Red;
        }
        else
        {
            // A zero change shows white when counted as a heal and gray otherwise. When exdamage
            // is set, orange and a 30-unit upward offset override this.
            color = isHealthWhileZero ? FontStyleColor.White : FontStyleColor.Gray;
        }

        Vector2 operation = Vector2.zero;
        if (exdamage)
        {
            color = FontStyleColor.Orange;
            operation = new Vector2(0, 30.0f);
            
        }

        // operation is the text's offset, zero unless exdamage moved it 30 up.
        FloatingTextCreater.CreateAndShowMultiTexts(deltaHp, color, m_Entity.transform, operation);

        RefreshMainPlayerAndPetData();

        return this;
    }

    /// <summary>
    /// Returns this so calls can be chained. Only the lower bound of 0 is applied to Mp here.
    /// </summary>
    public BattleRole ModifyMp(int deltaMp)
    {
        var color = FontStyleColor.Blue;
        if (deltaMp > 0)
        {
            color = FontStyleColor.Yellow;
        }
        else if (deltaMp < 0)
        {
            color = FontStyleColor.Blue;
        }

        // The floating number shows the MP actually lost, not the loss that was asked for. For
        // example, Mp 20 with deltaMp -30 leaves Mp at -10 for a moment, so showMp = -30 - (-10) =
        // -20, and then Mp is clamped to 0.
        RoleData.Char.Mp += deltaMp;
        var showMp = deltaMp;
        if (RoleData.Char.Mp < 0)
        {
            showMp = showMp - RoleData.Char.Mp;
            RoleData.Char.Mp = 0;
        }
        // The bar gets the clamped value, and the floating text below gets showMp.
        m_WorldUI.SetMp(RoleData.Char.Mp, Manager<BattleManager>.Instance.IsPlayerSide(Side));



        FloatingTextCreater.CreateAndShowMultiTexts(showMp, color, m_Entity.transform);
        RefreshMainPlayerAndPetData();
        return this;
    }
    /// <summary>
    /// SetHp and SetMp clamp negatives to 0, show no floating text, and still refresh the main
    /// player or pet data.
    /// </summary>
    public void SetHp(int hp)
    {
        if (hp < 0)
        {
            hp = 0;
        }

        RoleData.Char.Hp = hp;

        m_WorldUI.SetHp(hp, Manager<BattleManager>.Instance.IsPlayerSide(Side));

        RefreshMainPlayerAndPetData();
    }

    public void SetMp(int mp)
    {
        if (mp < 0)
        {
            mp = 0;
        }
        RoleData.Char.Mp = mp;
        m_WorldUI.SetMp(mp, Manager<BattleManager>.Instance.IsPlayerSide(Side));

        RefreshMainPlayerAndPetData();
    }

    /// <summary>
    /// Finds the main player's slot through AccountIndexDic. Nothing happens when the main player
    /// has no slot in this battle.
    /// </summary>
    private void RefreshMainPlayerAndPetData()
    {
        // Watching and replaying never touch the local player's own stats.
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH ||
            BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
        {
            return;
        }

        if (BattleRoleContainer.AccountIndexDic.TryGetValue(PlayerDataHolder.MainPlayerUid, out var index))
        {
            if (Manager<BattleManager>.Instance.mPosAction.ContainsKey(index))
            {
                // Within each block of ten, slots 0..4 and 5..9 pair up by plus or minus 5. For
                // example, 3 becomes 8 and 7 becomes 2. If the main player's slot has an entry in
                // mPosAction, the pairing is swapped first.
                index = (index % 10 < 5) ? index + 5 : index - 5;
            }
            // A match refreshes the main player's HP and MP. Any other fighter is handed on to the
            // pet check, which looks at the slot paired with the player's.
            if (index == Index)
            {
                // The payload is 1 followed by the current HP and MP.
                var list = new List<int>() { 1, RoleData.Char.Hp, RoleData.Char.Mp };
                Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.REFRESHMAINPLAYER, list);
            }
            else
            {
                RefreshMainPetData();
            }
        }
    }

    /// <summary>
    /// Only a fighter flagged as the player's pet, in a mode other than watch or replay, can
    /// dispatch the pet refresh.
    /// </summary>
    public void RefreshMainPetData(bool hpmpChange = true)
    {
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH ||
    BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH ||
    BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
        {
            return;
        }
        if (IsPlayerPet && BattleRoleContainer.AccountIndexDic.TryGetValue(PlayerDataHolder.MainPlayerUid, out var index))
        {
            if (Manager<BattleManager>.Instance.mPosAction.ContainsKey(index))
            {
                index = (index % 10 < 5) ? index + 5 : index - 5;
            }

            // The pet sits in the slot paired with the player's after any swap above. For example,
            // a player at 2 has the pet at 7.
            var petIndex = (index % 10 < 5) ? index + 5 : index - 5;
            // Only the fighter in the computed pet slot dispatches. Every other pet fighter does
            // nothing.
            if (petIndex == Index)
            {
                var petBestIndex = PlayerDataHolder.playerData.battlePetID;
                // A negative battlePetID, or hpmpChange false, sends the refresh with a null
                // payload instead of HP and MP.
                if (hpmpChange && petBestIndex >= 0)
                {
                    var bestPetData = PlayerDataHolder.petDatas[petBestIndex];
                    var list = new List<int>() { 1, RoleData.Char.Hp, RoleData.Char.Mp };
                    Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.REFRESHMAINPET, list);
                }
                else
                {
                    Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.REFRESHMAINPET, null);
                }
            }
        }
    }

    /// <summary>
    /// Set true by Return after it brings the fighter home, and read by WaitForReturnPosition.
    /// </summary>
    public bool returnCompleted { get; set; }

    /// <summary>
    /// Both calls hand the work to the entity's character effect manager unchanged.
    /// </summary>
    public void HideCharacterEffect(CharacterEffectType type)
    {
        m_Entity.characterEffectManager.HideEffect(type);
    }

    public void DoCharacterEffect(CharacterEffectType animationType, int effect, int effectArg0 = -1, int effectArg1 = -1, bool isLoop = true)
    {

        m_Entity.characterEffectManager.DoEffect(animationType, effect, effectArg0, effectArg1, isLoop);
    }

    public IEnumerator Jump(float high, float ground, float duration)
    {
        // Splits the duration in proportion to the distance each half travels, so the rise and the
        // fall move at the same linear speed. offset is the drop from the peak down to ground. For
        // example, y=0, high=1, ground=0 and duration=0.6 give offset 1, upTime 0.3 and downTime
        // 0.3.
        var currentPos = CurrentPosition.y;
        var offset = currentPos + high - ground;
        var upTime = high / (high + offset) * duration;
        var downTime = duration - upTime;

        DOTween.Kill(m_Entity.transform);
        var selfTrans = EntityTransform;
        Tweener tweener = null;
        bool actionCompleted = false;
        bool killFlag = false;
        // The rise goes linearly to the current Y plus high over upTime, playing the Jump clip
        // when it starts.
        tweener = selfTrans.DOMoveY(currentPos + high, upTime).SetEase(Ease.Linear).OnStart(() =>
        {
            Play(ActionType.Jump);
        }).OnComplete(() =>
        {
            actionCompleted = true;
        }).OnKill(() =>
        {
            killFlag = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        // The spin runs on its own for the whole duration. Its completion plays idle whether or
        // not the fall has finished.
        Tweener tweener1 = null;
        // Spins one full turn over the whole jump. The rotation is then reset and the fighter goes
        // back to idle.
        tweener1 = selfTrans.DORotate(new Vector3(0, 0, -360), duration).SetEase(Ease.Linear).SetRelative().OnComplete(() =>
        {
            PlayIdle();
            selfTrans.localRotation = new Quaternion(0, 0, 0, 0);
        });
        m_Tweeners.Add(tweener1);
        tweener1.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog($"等待 actionCompleted || killFlag");
        yield return new WaitUntil(() => actionCompleted || killFlag);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        actionCompleted = false;
        killFlag = false;

        // The fall goes to the absolute Y given by ground over downTime. This tween is not added
        // to m_Tweeners, so SetGlobalTimeScale and DestroyAction do not reach it.
        tweener = selfTrans.DOMoveY(ground, downTime).SetEase(Ease.Linear).OnComplete(() =>
        {
            actionCompleted = true;
        }).OnKill(() =>
        {
            killFlag = true;
        });
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        yield return new WaitUntil(() => actionCompleted || killFlag);
        // Snaps to the home spot once the fall finishes or is killed, whatever Y the fall reached.
        CurrentPosition = InitPosition;
    }

    /// <summary>
    /// Wraps any int into a facing from 0 to 7. For example, -1 gives 7 and 9 gives 1.
    /// </summary>
    private Direction CalculateSafeDirection(int i)
    {
        while (i < 0)
            i += 8;
        return (Direction)(System.Byte)(i % 8);
    }


    /// <summary>
    /// Shakes the head by flicking the idle facing one step either side of InitDirection, each step
    /// a short pause. InitDirection is used rather than the current facing, so the shake always
    /// ends facing the resting direction.
    /// </summary>
    public IEnumerator DoNoNo()
    {
        // Shows an icon from this sprite id before the shake starts.
        ShowEffectIcon(22334);
        // The facing is taken from InitDirection as a byte, so a step either side can leave the
        // range and is wrapped by CalculateSafeDirection.
        int direction = (System.Byte)InitDirection;
        PlayIdle(CalculateSafeDirection(direction + 1));
        yield return new WaitForSeconds(0.1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        PlayIdle(CalculateSafeDirection(direction));
        yield return new WaitForSeconds(0.025f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        PlayIdle(CalculateSafeDirection(direction - 1));
        yield return new WaitForSeconds(0.1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        PlayIdle(CalculateSafeDirection(direction));
        yield return new WaitForSeconds(0.025f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        PlayIdle(CalculateSafeDirection(direction + 1));
        yield return new WaitForSeconds(0.1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        PlayIdle(CalculateSafeDirection(direction));
        yield return new WaitForSeconds(0.025f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        PlayIdle(CalculateSafeDirection(direction - 1));
        yield return new WaitForSeconds(0.1f / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        PlayIdle(CalculateSafeDirection(direction));
        yield return new WaitForSeconds(0.025f / Manager<BattleManager>.Instance.BattleTimeScale);
    }
    /// <summary>
    /// Back to normal size.
    /// </summary>
    public IEnumerator DoScale()
    {
        // Tweening back to 1 also clears m_changeScale.
        return DoScale(1.0f);
    }

    /// <summary>
    /// Tweens the transform to a uniform absolute scale over 1 s and waits for it to finish. For
    /// example, 1.5 sets ChangeScale true and 1.0 sets it false.
    /// </summary>
    public IEnumerator DoScale(float scale)
    {
        // Any scale other than exactly 1 marks the fighter as scaled.
        m_changeScale = scale != 1.0f;
        bool complete = false;
        Tweener tweener = null;
        // The scale is absolute, not a multiple of initScale.
        tweener = EntityTransform.DOScale(scale, 1f).OnComplete(() =>
        {
            complete = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

        Manager<BattleManager>.Instance.BattleLog($"等待 complete");
        yield return new WaitUntil(() => complete);
    }

    /// <summary>
    /// Returns the opposite of Side: Left gives Right, and anything else gives Left.
    /// </summary>
    public EntrySide GetReverseSide()
    {
        if (Side == EntrySide.Left)
        {
            return EntrySide.Right;
        }

        return EntrySide.Left;
    }

    /// <summary>
    /// Both descriptor members return fixed values: an empty string and white.
    /// </summary>
    public string GetDescription()
    {
        return string.Empty;
    }

    public Color GetDescriptionColor()
    {
        return Color.white;
    }

    /// <summary>
    /// Cancels everything this role started: timers and coroutine subscriptions first, then tweens,
    /// then effects. Finally it forces the flags that coroutines wait on, so waits end instead of
    /// hanging.
    /// </summary>
    public void DestroyAction()
    {
        // Iterates over a copy, since disposing a subscription can run completion code that
        // removes entries from this dictionary.
        foreach (var disposable in m_IDisposables.ToList())
        {
            disposable.Value.Dispose();
        }

        // Cleared after the loop, because some disposals remove their own keys while others leave
        // them.
        m_IDisposables.Clear();

        foreach (var tweener in m_Tweeners)
        {
            if (tweener.IsActive())
            {
                // onComplete is invoked before Kill so that coroutines waiting on completion flags
                // can resume rather than hang.
                tweener.onComplete?.Invoke();
                tweener.Kill();
            }
        }
        // Only active tweens get their completion callback and a kill. Finished ones are dropped
        // with the clear.
        m_Tweeners.Clear();

        foreach (var element in m_AnimationEffects.ToList())
        {
            element.Value.Stop();
            // Effects that despawn themselves are only stopped, while the rest are despawned here.
            if (!element.Value.autoDespawn)
            {
                EffectFactory.Despawn(element.Value, true);
            }
        }
        // Cleared after the loop. Completion callbacks fired by Stop may already have removed some
        // entries.
        m_AnimationEffects.Clear();

        // IsHit and currentAnimationCompleted are forced true so that any WaitUntil on them ends
        // at once.
        IsHit = true;
        currentAnimationCompleted = true;
        // Resets the damage-frame counter for the special animation id, so a new attack starts
        // counting from zero.
        AttackTimes = 0;
    }

    /// <summary>
    /// Set by the appear path of RefreshData and by SetAnim. RefreshAnimator does not change it.
    /// </summary>
    private uint NowAnimId = 0; //动作动画Id

    /// <summary>
    /// Sets only the character animation, with weapon and base ids of 0 and no material, and
    /// records the id.
    /// </summary>
    public void SetAnim(uint aniId)
    {
        m_Entity.DisplaySys.SetCharacter(aniId, 0, 0, "");
        NowAnimId = aniId;
    }

    /// <summary>
    /// Counts damage frames for the one animation id that reports only every second hit.
    /// </summary>
    private int AttackTimes = 0;
    /// <summary>
    /// Handle for the pending return to idle from PlayAndAutoIdle.
    /// </summary>
    private System.IDisposable disposeAutoIdle;

    /// <summary>
    /// Runs on every first frame. It puts the world UI slightly in front of the entity and
    /// reassigns the frame item's handlers. Assignment replaces any earlier handlers instead of
    /// stacking them.
    /// </summary>
    private void Animator_OnStarted()
    {
        WorldUI.transform.localPosition = new Vector3(0, 0, -0.003f);

        WorldUI.FrameItem.SetDOScale();
        WorldUI.FrameItem.OnPointerUp = Entity_OnPointerUp;
        WorldUI.FrameItem.OnPointerDown = Entity_OnPointerDown;
        WorldUI.FrameItem.OnLongPress = OnLongPress;
        WorldUI.FrameItem.OnDoubleClick = OnDoubleClick;
    }

    /// <summary>
    /// Each loop restart resets the completion flag and re-binds the frame's pointer handlers.
    /// </summary>
    private void Animator_OnFirstFrame()
    {
        AnimatorLoop = 0;
        currentAnimationCompleted = false;
        Animator_OnStarted();
    }

    /// <summary>
    /// AnimatorLoop counts completed loops since the first frame.
    /// </summary>
    private void Animator_OnLastFrame()
    {
        AnimatorLoop++;
        currentAnimationCompleted = true;
    }

    public void StartShake()
    {
        // Only one shake runs at a time. It loops forever until StopShake kills the transform's
        // tweens.
        if (m_IsShaking)
        {
            return;
        }

        if(!m_IsShaking)
        {
            m_IsShaking = true;
            // The offset points away from the resting facing. For example, a facing vector of
            // (1,0) moves the fighter to (-0.07,0) and back.
            var offset = -InitDirection.ToNormalizedVector2();
            // Kills tweens targeting the entity object, completing them first.
            DOTween.Kill(m_Entity, true);
            Tweener tweener = null;
            // Each shake step moves 0.07 units against the resting facing and back.
            tweener = m_Entity.transform.DOMove((offset * 0.07f), 0.03f).SetLoops(-1, LoopType.Yoyo).SetRelative().SetUpdate(true);
            m_Tweeners.Add(tweener);
            tweener.timeScale = BattleRoleContainer.GlobalTimeScale;
        }
    }

    /// <summary>
    /// Killing the transform's tweens ends the shake. It also ends any move tween running on the
    /// same transform.
    /// </summary>
    public void StopShake()
    {
        m_IsShaking = false;
        DOTween.Kill(m_Entity.transform);
    }

    /// <summary>
    /// Set by SetAttackCallback, and called with true on damage frames and false on continue-attack
    /// frames.
    /// </summary>
    private UnityAction<bool> hitEffectAction;

    /// <summary>
    /// Turns display frame events into hit signals. For the special animation id, the first damage
    /// frame only raises the counter to 1, and the second raises it to 2, reports a hit and resets
    /// it.
    /// </summary>
    private void Animator_OnFrameChanged(SoundIDType soundType)
    {
        if (soundType == SoundIDType.DamageEffect)
        {
            // For this animation id only every second damage frame counts as a hit. The counter
            // resets after each reported hit.
            if (NowAnimId == 112800)
            {
                AttackTimes += 1;
                if (AttackTimes > 1)
                {
                    IsHit = true;
                    hitEffectAction?.Invoke(true);
                    AttackTimes = 0;
                }
            }
            else
            {
                IsHit = true;
                hitEffectAction?.Invoke(true);
            }
        }
        else if (soundType == SoundIDType.ContinueAttack)
        {
            // A continue-attack frame reports false to the hit callback, while a damage frame
            // reports true.
            IsContinueHit = true;
            hitEffectAction?.Invoke(false);
        }
    }

    /// <summary>
    /// Selecting needs CanSelect. Any other call hides the frame at once and schedules the ring to
    /// hide.
    /// </summary>
    public void SetSelected(bool isSelected)
    {
        if (CanSelect && isSelected)
        {
            frame.SetVisible(true);
            Entity.ShowSelectRing(true);
            IsSelected = true;
        }
        else
        {
            frame.SetVisible(false);
            // Hides the ring 0.23 s later, unless the fighter was selected again in between.
            CommonUtils.DelaySecondDoAction(0.23f, () =>
            {
                if (!IsSelected)
                {
                    Entity.ShowSelectRing(false);
                }
            });
            IsSelected = false;
        }
    }

    /// <summary>
    /// Raises the role's pointer-down event, then starts a fresh long-press count.
    /// </summary>
    private void Entity_OnPointerDown()
    {
        OnPointerDown.Invoke(this);
        LongPressAnimaTimes = 0;
    }

    /// <summary>
    /// Hides the long-press bar if it was showing, so releasing early cancels the progress display.
    /// </summary>
    private void Entity_OnPointerUp()
    {
        OnPointerUp.Invoke(this);
        if (WorldUI.LongPressAnimation.gameObject.activeSelf)
        {
            WorldUI.LongPressAnimation.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only active in PvE. In every other mode the long-press callback returns without showing
    /// progress.
    /// </summary>
    private void OnLongPress()
    {
        if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.P_vs_E)
        {
            return;
        }
        // Time pressed builds up on each long-press callback. At 0.3 s the progress bar hides and
        // the info panel opens, once only, in PvE.
        LongPressAnimaTimes += Time.deltaTime;
        if (LongPressAnimaTimes < longPressMaxTime)
        {
            WorldUI.LongPressAnimation.gameObject.SetActive(true);
            WorldUI.LongPressAnimation.value = LongPressAnimaTimes;
        }
        else
        {
            WorldUI.LongPressAnimation.gameObject.SetActive(false);

            var ui = UIManager.GetUIPanel<BattleMessageTips>();

            // An open panel is not reopened, and the call returns without doing anything else.
            if (ui.eUIState == EUIState.Open)
            {
                return;
            }
            ui.Open(RoleData.Char);
        }
    }

    /// <summary>
    /// Sets auto-battle targets. It is ignored for team members who are not the leader, outside
    /// auto battle, during replays, and on dead fighters.
    /// </summary>
    private void OnDoubleClick()
    {
        // Team members who are not the leader cannot set auto targets.
        if (Manager<TeamManager>.Instance.IsTeam(PlayerDataHolder.MainPlayerUid) &&
            !Manager<TeamManager>.Instance.IsLeader(PlayerDataHolder.MainPlayerUid))
        {
            return;
        }

        if (Manager<BattleManager>.Instance.IsAutoBattle &&
            !Manager<BattleRelpayManager>.Instance.rePlayBattle && !IsDead)
        {
            // Double-tapping a foe toggles the single focus-fire target and clears the old mark.
            // Double-tapping an ally toggles it in the guard list.
            if (BattleDataHolder.battlePlayerUnitSide != Side)
            {
                if (Manager<BattleAutoSkillManager>.Instance.focusFireIndex == Index)
                {
                    Manager<BattleAutoSkillManager>.Instance.focusFireIndex = -1;
                    m_WorldUI.ShowAutoTarget(false, 0);
                }
                else
                {
                    // Clears the mark on the previous focus target, if there is one, before
                    // marking this fighter.
                    if (BattleRoleContainer.BattleRoleDic.TryGetValue(Manager<BattleAutoSkillManager>.Instance.focusFireIndex,
                        out var battleRole))
                    {
                        battleRole.WorldUI.ShowAutoTarget(false, 0);
                    }
                    Manager<BattleAutoSkillManager>.Instance.focusFireIndex = Index;
                    m_WorldUI.ShowAutoTarget(true, 0);
                }
            }
            else
            {
                // The guard table maps the slot to 1, and ShowAutoTarget uses type 1 for guard
                // marks and 0 for focus marks.
                if (!Manager<BattleAutoSkillManager>.Instance.needGuardDict.ContainsKey(Index))
                {
                    Manager<BattleAutoSkillManager>.Instance.needGuardDict.Add(Index, 1);
                    m_WorldUI.ShowAutoTarget(true, 1);
                }
                else
                {
                    Manager<BattleAutoSkillManager>.Instance.needGuardDict.Remove(Index);
                    m_WorldUI.ShowAutoTarget(false, 0);
                }
            }
            // Focus and guard choices are only sent when the two team counts differ.
            if (Manager<TeamManager>.Instance.GetTeamMulitCount() != Manager<TeamManager>.Instance.GetTeamNum())
            {
                Manager<BattleAutoSkillManager>.Instance.SendFocusAndGuardData();
            }
        }
    }

    /// <summary>
    /// Deactivates the entity only. Callers set isHide themselves where they need Show to keep the
    /// fighter hidden.
    /// </summary>
    public void Hide()
    {
        Entity.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears isHide and reactivates the entity, unless the fighter is both hidden and dead.
    /// </summary>
    public void Show()
    {
        // A fighter hidden while dead stays hidden. Only a live or not-hidden fighter is shown
        // again.
        if (isHide && IsDead)
        {
            return;
        }

        // Setting Show here tells a running Disappear not to hide the entity when its fade ends.
        disparingFlag = EnumDisappear.Show;

        isHide = false;
        Entity.gameObject.SetActive(true);
    }

    /// <summary>
    /// Read-only view of where Disappear and Show have left the fade.
    /// </summary>
    public EnumDisappear DisparingFlag
    {
        get { return disparingFlag; }
    }

    public bool NeedWaitDeadAction { get; set; } = false;

    public bool IsHide
    {
        get
        {
            return isHide;
        }
    }

    private UnityEngine.Color disappearColor = new Color(255.0f, 255.0f, 255.0f, 0.0f);

    /// <summary>
    /// Only EffectEntity entries take the new scale, and others are skipped. The loop runs over a
    /// copy of the table.
    /// </summary>
    public void SetEffectTimeScale(float time)
    {
        foreach (var element in m_AnimationEffects.ToList())
        {
            (element.Value as EffectEntity)?.SetGlobalTimeScale(time);
        }
    }

    /// <summary>
    /// Fades the fighter out over 2.5 s with a death effect at its feet. It marks the fighter
    /// hidden at once, so Show refuses to bring it back while it is dead. When the fade ends it
    /// hides the entity and restores its colour.
    /// </summary>
    public IEnumerator Disappear()
	{
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

		Manager<BattleManager>.Instance.BattleLog($"Disappear 角色慢慢消失 开始");
        disparingFlag = EnumDisappear.Disappear;

		bool complete = false;

        // isHide is set before the fade starts, so a dead fighter refreshed during the fade stays
        // hidden.
        isHide = true;
        // Removing the key is guarded, because DestroyAction may already have cleared the table.
        EffectEntityBase effect = EffectFactory.Spawn("DeathEffect", CurrentPosition, "Top").OnCompleted(a =>
        {
            var key = a.GetHashCode();
            if (m_AnimationEffects.ContainsKey(key))
            {
                m_AnimationEffects.Remove(key);
            }
        });
        m_AnimationEffects[effect.GetHashCode()] = effect;
		Tweener tweener = null;
        // Fades to a zero-alpha color over 2.5 s. When it ends, the colour goes back to white and
        // the flag resets. The entity is hidden unless Show was called during the fade.
        tweener = m_Entity.DisplaySys.DOColor(disappearColor, 2.5f).OnComplete(() => {
            effect.gameObject.SetActive(false);
            effect.Stop();
            if (disparingFlag != EnumDisappear.Show)
            {
                Hide();
            }
            
            m_Entity.DisplaySys.SetRenderColor(UnityEngine.Color.white);
            disparingFlag = EnumDisappear.None;
            complete = true;
        });
        m_Tweeners.Add(tweener);
        tweener.timeScale = BattleRoleContainer.GlobalTimeScale;

		Manager<BattleManager>.Instance.BattleLog($"等待 complete");
		yield return new WaitUntil(() => complete);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

		Manager<BattleManager>.Instance.BattleLog($"Disappear 角色慢慢消失 结束");
    }

    /// <summary>
    /// Both rotation calls do nothing while the entity or its display is missing.
    /// </summary>
    public void RotateLoop(float speed = 30.0f)
    {
        if (m_Entity != null && m_Entity.DisplaySys != null)
        {
            m_Entity.DisplaySys.RotateLoop(speed);
        }
    }

    public void StopRotateLoop()
    {
        if (m_Entity != null && m_Entity.DisplaySys != null)
        {
            m_Entity.DisplaySys.StopRotateLoop();
        }
    }

    /// <summary>
    /// 变身
    /// </summary>
    public IEnumerator BodyScale(float scaleRat)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        yield return true;
    }

    /// <summary>
    /// Hands the sprite id and display options to the world UI's icon generator.
    /// </summary>
    public void ShowEffectIcon(uint mapSpriteID, bool animated = false, float duration = 0.6f, Vector3 offset = default)
    {
        m_WorldUI.GenerateIcon(mapSpriteID, animated, duration, offset);
    }

    /// <summary>
    /// Does nothing once this role has been disposed.
    /// </summary>
    public void ShowDeadEffect()
    {
        if (disposedValue)
        {
            return;
        }

        debuffEffectManager?.ShowDeadEffect();
    }

    /// <summary>
    /// Reloads the animation only for a living fighter. It uses the base AnimationId without the
    /// perfect-pet swap, and leaves NowAnimId unchanged.
    /// </summary>
    public void RefreshAnimator()
    {
        if (!IsDead)
        {
            var newMat = "";
            var haveNewMat = EntityFactory.GetAniMatConfig(RoleData, out newMat);
            m_Entity.DisplaySys.SetCharacter((uint)RoleData.Char.AnimationId, (uint)RoleData.Char.WeaponsAnimid, (uint)RoleData.Char.BaseAnimid, newMat);
            m_Entity.DisplaySys.SetOutline(haveNewMat);
        }
    }

    /// <summary>
    /// Returns at once if the flag is already true, which is the case when the last clip ended and
    /// no new first frame has come since.
    /// </summary>
    public IEnumerator WaitForAnimationComplete(float max = 10)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        // The start time is taken with Time.time. For example, with max 10 the wait gives up 10 s
        // of game time after this line.
        float exitTime = Time.time;
        Manager<BattleManager>.Instance.BattleLog($"WaitForAnimationComplete 开始");
        Manager<BattleManager>.Instance.BattleLog($"等待 currentAnimationCompleted");
        // Waits at most max seconds, measured with Time.time, in case the last-frame event never
        // fires. The flag is then forced true.
        yield return new WaitUntil(() => currentAnimationCompleted || Time.time - exitTime > max);
        // Forced true even after a timeout, so a following wait does not block on the same clip.
        currentAnimationCompleted = true;
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog($"WaitForAnimationComplete 完毕");
    }

    /// <summary>
    /// Waits until Return has set returnCompleted and the fighter stands on its home spot. Nothing
    /// in this class clears returnCompleted.
    /// </summary>
    public IEnumerator WaitForReturnPosition()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"WaitForReturnPosition 开始");
        Manager<BattleManager>.Instance.BattleLog($"等待 returnCompleted && CurrentPosition == InitPosition");
        yield return new WaitUntil(() => returnCompleted && CurrentPosition == InitPosition);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog($"WaitForReturnPosition 完毕");
    }

    /// <summary>
    /// Waits the clip's full length, read once at start, divided by BattleTimeScale. It does not
    /// watch the frame events.
    /// </summary>
    public IEnumerator WaitForAnimationDuration()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        Manager<BattleManager>.Instance.BattleLog($"WaitForAnimationDuration 开始");
        var currentAnimationDuration = m_Entity.DisplaySys.GetAnimDuration();
        Manager<BattleManager>.Instance.BattleLog($"WaitForSeconds(currentAnimationDuration)");
        // Example: a 1.2 s clip at BattleTimeScale 2 waits 0.6 s.
        yield return new WaitForSeconds(currentAnimationDuration / Manager<BattleManager>.Instance.BattleTimeScale);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog($"WaitForAnimationDuration 完毕");
    }

    /// <summary>
    /// Turning the effect off passes zeros to Variant.
    /// </summary>
    public void ShowVariantEffect(bool show)
    {
        if (show)
        {
            // Entries 2..4 of the variant data drive the effect, and zeros clear it.
            var data = BattleDataHolder.GetVariantData(RoleData.Char.AnimationId);
            m_Entity.Variant(data[2], data[3], data[4]);
        }
        else
        {
            m_Entity.Variant(0, 0, 0);
        }
    }

    /// <summary>
    /// Spawns a one-shot effect at the body centre at alpha 0.6. Its completion callback removes it
    /// from the table.
    /// </summary>
    public void ShowAttackEffect(uint effectNo)
    {
        // Ids below 100000 are skipped and show no effect.
        if (effectNo < 100000)
        {
            return;
        }

        EffectEntityBase effect = EffectFactory.Spawn<EffectEntity>(Center, "Top")
            .SetAnimationDataID(effectNo).SetAlpha(0.6f).SetLoop(false).OnCompleted(a =>
            {
                m_AnimationEffects.Remove(a.GetHashCode());
            });

        m_AnimationEffects[effect.GetHashCode()] = effect;
    }

    /// <summary>
    /// Public entry point, which runs the full teardown.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
    }

    /// <summary>
    /// None means no fade is running. Disappear marks the fade in progress. Show tells the fade's
    /// end not to hide the entity.
    /// </summary>
    public enum EnumDisappear
    {
        None,
        Disappear,
        Show,
    }

    /// <summary>
    /// Guards Dispose so teardown runs once, and makes ShowDeadEffect a no-op afterwards.
    /// </summary>
    private bool disposedValue = false;
    /// <summary>
    /// Set by Disappear and Show, and reset to None when the fade ends.
    /// </summary>
    private EnumDisappear disparingFlag = EnumDisappear.None;
    /// <summary>
    /// Set while hidden by Disappear or by death handling in replays, and cleared by Show and by
    /// Dispose.
    /// </summary>
    private bool isHide = false;

    /// <summary>
    /// The look-at poll subscription, replaced by StartLookAtTarget and released in Dispose.
    /// </summary>
    private System.IDisposable m_LookAtTargetAction = null;
    private CharacterEntity m_Entity;
    private BattleUnitUI m_WorldUI;

    /// <summary>
    /// True after SetMirrorSidePosition. It flips the config offset in RefreshData and the slot
    /// translation in ChangePostion.
    /// </summary>
    public bool isMirrorSide = false;

    /// <summary>
    /// Places the fighter at its own slot's spot. The Right side, slots 0 to 9, rests facing
    /// LeftUp, and the Left side rests facing RightDown.
    /// </summary>
    public void SetNormalSidePosition()
    {
        isMirrorSide = false;
        Manager<BattleManager>.Instance.GetBattlePosition(Index, out var battlePos, out var outScreenPoint);
        InitPosition = battlePos;
        OutScreenPosition = outScreenPoint;
        InitDirection = Side == EntrySide.Right ? Direction.LeftUp : Direction.RightDown;
    }

    /// <summary>
    /// For example, slot 1 takes the spot of slot 12, and slot 12 takes the spot of slot 1.
    /// </summary>
    public void SetMirrorSidePosition()
    {
        isMirrorSide = true;
        // The mirrored layout takes the other side's screen spot and the opposite resting facing
        // of the normal layout.
        Manager<BattleManager>.Instance.GetBattlePosition(indexOfOtherSide[Index], out var battlePos, out var outScreenPoint);
        InitPosition = battlePos;
        OutScreenPosition = outScreenPoint;
        InitDirection = Side == EntrySide.Right ? Direction.RightDown : Direction.LeftUp;
    }

    /// <summary>
    /// Each cleanup step runs once, guarded by disposedValue. Exceptions in the main block are
    /// swallowed, so the finally block always clears effects, stops facing updates, hides the
    /// auto-target mark and despawns the entity.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        // Every cleanup in the try block depends on the entity and UI still existing, and any
        // exception there is dropped so the finally block still runs.
        if (!disposedValue)
        {
            if (disposing)
            {
                try
                {
                    DestroyAction();
                    DOTween.Kill(EntityTransform);

                    EntityTransform.localScale = Vector3.one;
                    m_changeScale = false;
                    // Unhooking the frame events stops the pooled display from calling back into
                    // this role after despawn.
                    m_Entity.DisplaySys.OnFrameChanged -= Animator_OnFrameChanged;
                    m_Entity.DisplaySys.OnFirstFrame -= Animator_OnFirstFrame;
                    m_Entity.DisplaySys.OnLastFrame -= Animator_OnLastFrame;
                    WorldUI.FrameItem.OnPointerUp = null;
                    WorldUI.FrameItem.OnPointerDown = null;
                    m_Entity.DisplaySys.StopRotateLoop();
                    DOTween.Kill(m_Entity.transform);
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    // The debuff manager is cleared even when the earlier cleanup threw.
                    debuffEffectManager?.ClearAllEffect();
                    if (m_LookAtTargetAction != null)
                    {
                        m_LookAtTargetAction.Dispose();
                        m_LookAtTargetAction = null;
                    }
                    WorldUI.ShowAutoTarget(false, 0);
                    // Hands the entity back to EntityFactory. isHide is cleared so a later Show
                    // check is not skewed.
                    EntityFactory.Despawn(m_Entity);
                    isHide = false;
                }
            }
            // Set whether or not disposing is true, so a second call does nothing.
            disposedValue = true;
        }
    }

    /// <summary>
    /// True while StartShake's looping tween runs, and cleared by StopShake.
    /// </summary>
    private bool m_IsShaking = false;
}
