/*
 * Plays an assassination skill in a battle as coroutines. DoAction runs the attacker's singing,
 * then calls Attack once per command entry in order. Attack flashes the attacker, places it beside
 * the defender, steps it across, and starts Dead without waiting for it. It then brings the
 * attacker back and waits for Dead to finish. After each yield, a Stop status from
 * BattleCommandRunner ends the coroutine early. m_Disposable holds the running Dead subscription,
 * and OnDestroy disposes it.
 */
using System.Collections;
using UnityEngine;
using Cysharp.Threading.Tasks;
using System;
using UniRx;
using UL.Text;
using UnityUtils;

public class AssassinateAction : BaseAction
{
    /// <summary>
    /// Holds the subscription for the running Dead coroutine; it is null when none is running or
    /// after Dead has completed.
    /// </summary>
    private IDisposable m_Disposable;
    #region 属性
    public override cfg.SKILLACTION_CONFIG AttackMode{
        get {
            return cfg.SKILLACTION_CONFIG.ASSASS;
        }
    }
    #endregion

    #region 通用方法
    public override IEnumerator DoAction() {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("DoAction 开始执行");
        Manager<BattleManager>.Instance.BattleLog("SkillSinging");
        yield return SkillSinging(topEntry.attacker);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("遍历 Attack");
        foreach (CommandEntry entry in topEntry.EntryList) {
            // The AND mask keeps only the listed flags, so any other bit on the entry is cleared
            // before Attack reads it.
            entry.CommandFlag &=
                BM_FLAG.NORMAL |
                BM_FLAG.CRITICAL |
                BM_FLAG.GUARD |
                BM_FLAG.AVOIDANCE |
                BM_FLAG.COUNTER |
                BM_FLAG.DEATH |
                BM_FLAG.STONE |
                BM_FLAG.MIKAWASHI |
                BM_FLAG.BODYGUARD |
                BM_FLAG.SPECIAL_GUARD |
                BM_FLAG.MAGIC_GUARD |
                BM_FLAG.CROSS_COUNTER |
                BM_FLAG.REFLECTION_PHYSICS |
                BM_FLAG.ABSORB_PHYSICS |
                BM_FLAG.INEFFECTIVE_PHYSICS |
                BM_FLAG.REFLECTION_MAGIC |
                BM_FLAG.ABSORB_MAGIC |
                BM_FLAG.INEFFECTIVE_MAGIC |
                BM_FLAG.SUCCESS |
                BM_FLAG.WAKE_UP |
                BM_FLAG.INJURY |
                BM_FLAG.WEAPON_DAMAGE |
                BM_FLAG.WEAPON_BROKEN |
                BM_FLAG.EQUIP_DAMAGE |
                BM_FLAG.EQUIP_BROKEN |
                BM_FLAG.EQUIP_HURT |
                BM_FLAG.PET_EXDAGAGE |
                BM_FLAG.REBIRTH_GUARD |
                BM_FLAG.BARRIER |
                BM_FLAG.DAMAGE_UP |
                BM_FLAG.DAMAGE_DOWN;
            yield return Attack(entry);
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
                yield break;
            }
        }
        // Waits until GetIDisposablesNum returns zero before logging completion.
        yield return new WaitUntil(()=>GetIDisposablesNum() == 0);
        Manager<BattleManager>.Instance.BattleLog("DoAction 完毕");
    }

    public override IEnumerator Attack(CommandEntry entry) {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("Attack 开始");
        BattleRole defender = entry.defender;
        BattleRole attacker = entry.attacker;
        Singleton<AudioUtil>.Instance.PlaySE(62);
        defender.SetAsActionTargetForLookAt(false);
        Manager<BattleManager>.Instance.BattleLog("attacker.Shine 1");
        // The first flash runs at the start position; the second runs after the attacker has been
        // moved.
        yield return attacker.Shine(3);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
            yield break;
        }
        // This is the unit vector opposite the defender's facing. For a defender facing D, the
        // attacker lands 0.5 units away at defender + 0.5·reverse(D), facing D as well.
        Vector2 hitDirect = DirectionExtension.ToNormalizedVector2(DirectionExtension.Reverse(defender.CurrentDirection));
        Vector3 hitDirect3 = hitDirect * 0.5f;
        attacker.CurrentPosition = defender.CurrentPosition + hitDirect3;
        attacker.CurrentDirection = defender.CurrentDirection;
        Manager<BattleManager>.Instance.BattleLog("attacker.Shine 2");
        yield return attacker.Shine(3);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
            yield break;
        }
        // Dividing by BattleTimeScale keeps the pause in step with battle speed: at scale 2 it
        // waits 0.25 seconds.
        yield return new WaitForSeconds(
            0.5f / Manager<BattleManager>.Instance.BattleTimeScale
        );
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
            yield break;
        }
        Singleton<AudioUtil>.Instance.PlaySE(210);
        Manager<BattleManager>.Instance.BattleLog("attacker.EchoesMove");
        // Moves from the first side of the defender to the point 0.5 units on the other side,
        // heading along the defender's own facing.
        yield return attacker.EchoesMove(
            defender.CurrentPosition - hitDirect3,
            (Vector3)(-hitDirect),
            attacker.MoveSpeed,
            ActionType.Step,
            false
        );
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
            yield break;
        }
        Singleton<AudioUtil>.Instance.PlaySE(133);
        defender.SetTimeScale(1);
        // Sleep or stone clears the defender's normal debuff effects before the hit icon is shown.
        if(defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP) ||
           defender.RoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE)){
            defender.debuffEffectManager.ClearNormalDebuffEffect();
        }
        defender.ShowEffectIcon(22403u, false, 0.6f);
        Manager<BattleManager>.Instance.BattleLog("启用 Dead 协程开始");
        #region 启用关键节点的 Dead 协程，不阻塞进度
        bool complete = false;
        // Dead runs as an observable so the attacker can return while it plays. Its completion
        // sets the flag that is awaited further down.
        m_Disposable = Observable.FromCoroutine(()=>Dead(entry))
            .Subscribe(
                _ =>{
                    complete = true;
                    // Clearing the field here means OnDestroy has nothing left to dispose once
                    // Dead has completed.
                    m_Disposable = null;
                }
            );
        #endregion
        yield return new WaitForSeconds(
            0.5f / Manager<BattleManager>.Instance.BattleTimeScale
        );
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("attacker.Return");
        yield return attacker.Return(null, true);
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
            yield break;
        }
        
        // 确保 Dead 执行完成
        Manager<BattleManager>.Instance.BattleLog("等待 complete ");
        // Dead must finish before ActionSequence advances, so the next step sees the defender's
        // final state.
        yield return new WaitUntil(()=>complete);

        if (BattleCommandRunner.runningStatus == RunningStatus.Stop) {
            yield break;
        }
        attacker.ActionSequence++;
        Manager<BattleManager>.Instance.BattleLog("Attack 完毕");
        yield break;
    }

    protected override void OnDestroy(){
        base.OnDestroy();
        if(m_Disposable != null){
            // Disposing stops a Dead coroutine that is still running when this object is
            // destroyed.
            m_Disposable.Dispose();
            m_Disposable = null;
        }
    }

    public override void SetGlobalTimeScale(float value){
        base.SetGlobalTimeScale(value);
    }
    #endregion
}
