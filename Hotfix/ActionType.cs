/// <summary>
/// 动画动作类型
/// </summary>
public enum ActionType
{
    /// <summary>
    /// Implicit values from 0 in declaration order; animation data stores this as a UInt16 and an
    /// anim info id is (int)type * 1000 + direction. fly_start to fly_incream must stay one
    /// contiguous block (CharacterDisplaySystem.IsAnimationLoop).
    /// </summary>
    Idle,
    Stand,
    StandBattle,
    Walk,
    Run,
    StartRun,
    RunStand,
    EndRun,
    Jump,
    Dash,
    DashEnd,
    Step,
    Attack,
    AtkWuQi,
    AtkMagic,
    AtkMonster,
    AtkEnd,
    Special_Attack_1,
    Throw,
    HurtBeat,
    HurtBeated,
    GuardBeat,
    GuardBeated,
    MirrorBeat,
    MirrorBeated,
    MofaDefence,
    ShieldOpen,
    ShieldShake,
    Sacrifice,
    Die,
    idle,
    walk,
    item,
    action_throw,
    tiaowu_loop,
    fly,
    fly_start,
    fly_incream,
}
