using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

/// <summary>
/// How one skill plays on screen. ActionFactory hands out one action per TechConfig.Action kind;
/// this base class plays the plain strike (walk up, hit, walk back) that kinds without their own
/// subclass use. The running command sets topEntry before DoAction.
/// </summary>
public class BaseAction : MonoBehaviour
{
    public CommandEntry topEntry;
    /// <summary>
    /// The skill being played; null for a plain attack.
    /// </summary>
    public cfg.Skill.TechConfig Tech;

    protected cfg.SKILLACTION_CONFIG m_AttackMode;
    /// <summary>
    /// Coroutines started aside (deaths) that DoAction waits for, keyed by their observable.
    /// </summary>
    protected Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();

    public virtual cfg.SKILLACTION_CONFIG AttackMode => m_AttackMode;

    public void SetAttackMode(cfg.SKILLACTION_CONFIG mode)
    {
        m_AttackMode = mode;
    }

    public virtual IEnumerator DoAction()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        yield return SkillSinging(topEntry.attacker);
        foreach (CommandEntry entry in topEntry.EntryList)
        {
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            yield return Attack(entry);
        }
        yield return new WaitUntil(() => GetIDisposablesNum() == 0);
    }

    /// <summary>
    /// The cast before the hits: the skill's preparation effect, if it has one.
    /// </summary>
    public virtual IEnumerator SkillSinging(BattleRole attacker)
    {
        if (Tech == null || attacker == null)
        {
            yield break;
        }
        if (Tech.PrevEffectNo > 0)
        {
            yield return attacker.PrevSkillEffect((uint)Tech.PrevEffectNo, false, false);
        }
    }

    public virtual IEnumerator Attack(CommandEntry entry)
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        BattleRole attacker = entry.attacker;
        BattleRole defender = entry.defender;
        yield return attacker.MoveToDestination(defender);
        attacker.Play(ActionType.Attack, true);
        yield return attacker.WaitForAnimationComplete(2f);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Hit(entry);
        if (entry.CommandFlag.HasFlag(BM_FLAG.DEATH))
        {
            var observable = Observable.FromCoroutine(() => Dead(entry));
            int id = observable.GetHashCode();
            bool complete = false;
            var token = observable.Subscribe(_ =>
            {
                complete = true;
                m_IDisposables.Remove(id);
            });
            if (!complete)
            {
                m_IDisposables[id] = token;
            }
        }
        yield return attacker.Return(null, true);
        attacker.ActionSequence++;
    }

    /// <summary>
    /// Applies the entry's HP change to the defender and plays its reaction.
    /// </summary>
    protected virtual void Hit(CommandEntry entry)
    {
        BattleRole defender = entry.defender;
        if (entry.CommandFlag.HasFlag(BM_FLAG.AVOIDANCE))
        {
            defender.ShowEffectIcon(22401u, true);
            return;
        }
        defender.ModifyHp(entry.damage);
        if (!entry.CommandFlag.HasFlag(BM_FLAG.DEATH))
        {
            defender.PlayAndAutoIdle(entry.CommandFlag.HasFlag(BM_FLAG.GUARD) ? ActionType.GuardBeated : ActionType.HurtBeated, 0.5f, false);
        }
    }

    /// <summary>
    /// The defender falls and fades out; its data is marked dead.
    /// </summary>
    protected virtual IEnumerator Dead(CommandEntry entry)
    {
        BattleRole defender = entry.defender;
        defender.RoleData.status |= BC_FLAG.DEATH;
        defender.PlayAndAutoIdle(ActionType.Die, 0f, true);
        yield return new WaitForSeconds(0.5f / Manager<BattleManager>.Instance.BattleTimeScale);
        yield return defender.Disappear();
    }

    protected int GetIDisposablesNum()
    {
        return m_IDisposables.Count;
    }

    public virtual void SetGlobalTimeScale(float value)
    {
    }

    protected virtual void OnDestroy()
    {
        foreach (var disposable in m_IDisposables.Values)
        {
            disposable.Dispose();
        }
        m_IDisposables.Clear();
    }
}
