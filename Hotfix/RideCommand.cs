/*
 * Plays a battle command in which a role mounts or dismounts a pet. ParseCommand reads the
 * sub-command fields in a fixed order: the attacker and defender indices, a result flag and, on
 * success, the rider's new data, plus the pet's data when state is 0. Execute then animates one of
 * three paths: a successful mount, a refused mount, or a dismount that brings the pet back through
 * PetReturn. Side animations run as UniRx coroutine subscriptions kept in m_IDisposables, and each
 * removes itself when it completes. Execute sets IsFinished only after that dictionary is empty,
 * and it relies on the fields that ParseCommand filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

/**
 * 战斗指令-骑宠
 */
public class RideCommand : BattleCommandBase
{
    /// <summary>
    /// 上下跳跃高度
    /// </summary>
    private const float m_JumpHigh = 2.0f;
    /// <summary>
    /// 上下跳跃时长
    /// </summary>
    private const float m_JumpDuration = 0.6f;

    /// <summary>
    /// State 1 selects the mount paths in Execute, and any other value takes the dismount path.
    /// Only a state of 0 makes ParseCommand read the pet's data.
    /// </summary>
    private int state;
    /// <summary>
    /// Holds the attacker's data after mounting. Built only when the flag has SUCCESS, and indexed
    /// by attackerIndex.
    /// </summary>
    private BattleRoleData playerRoleData;
    /// <summary>
    /// Holds the pet to restore on dismount, keyed by defenderindex. It stays null unless the flag
    /// has SUCCESS and state is 0, and PetReturn does nothing in that case.
    /// </summary>
    private BattleRoleData PetRoleData;
    /// <summary>
    /// Passed to SetRide when a mount succeeds.
    /// </summary>
    private int m_RideId;

    
    /// <summary>
    /// Each read moves subCmdIndex forward by one, so the reads must keep this order. An extra or
    /// missing read shifts every later field and breaks the commands parsed after this one.
    /// </summary>
    protected override void ParseCommand(ref int subCmdIndex)
    {
        state = getIntNum(subCmdArr[subCmdIndex++]);

        topEntry = new CommandEntry
        {
            attackerIndex = getIntNum(subCmdArr[subCmdIndex++])
        };
        // Both indices go into actionRoleSet.
        actionRoleSet.Add(topEntry.attackerIndex);
        topEntry.defenderindex = getIntNum(subCmdArr[subCmdIndex++]);
        actionRoleSet.Add(topEntry.defenderindex);
        topEntry.CommandFlag = (BM_FLAG)getIntNum(subCmdArr[subCmdIndex++]);

        if (topEntry.CommandFlag.HasFlag(BM_FLAG.SUCCESS))
        {
            playerRoleData = new BattleRoleData();

            var petInfo = new
                Proto_BattleChar
                {
                    Name = subCmdArr[subCmdIndex++],
                };
            // The ride id sits between the name and the head dress in the stream, and it is kept
            // apart from the role data.
            m_RideId = getIntNum(subCmdArr[subCmdIndex++]);
            petInfo.HeadDress = getIntNum(subCmdArr[subCmdIndex++]);
            petInfo.Level = getIntNum(subCmdArr[subCmdIndex++]);
            petInfo.Hp = getIntNum(subCmdArr[subCmdIndex++]);
            petInfo.MaxHp = getIntNum(subCmdArr[subCmdIndex++]);
            petInfo.Mp = getIntNum(subCmdArr[subCmdIndex++]);
            petInfo.MaxMp = getIntNum(subCmdArr[subCmdIndex++]);
            petInfo.Bcflag = getIntNum(subCmdArr[subCmdIndex++]);

            // This record becomes the attacker's own data, so it takes the attacker's index.
            petInfo.Index = topEntry.attackerIndex;

            playerRoleData.Char = petInfo;
            playerRoleData.SetAttr();

            // The pet fields are read only for state 0, so commands with another state are shorter
            // by these sixteen fields.
            if (state ==0)
            {
                PetRoleData = new BattleRoleData();

                var info = new Proto_BattleChar
                {
                    Name = subCmdArr[subCmdIndex++],
                    AnimationId = getIntNum(subCmdArr[subCmdIndex++]),
                    Level = getIntNum(subCmdArr[subCmdIndex++]),
                    Hp = getIntNum(subCmdArr[subCmdIndex++]),
                    MaxHp = getIntNum(subCmdArr[subCmdIndex++]),
                    Mp = getIntNum(subCmdArr[subCmdIndex++]),
                    MaxMp = getIntNum(subCmdArr[subCmdIndex++]),
                    Bcflag = getIntNum(subCmdArr[subCmdIndex++]),

                    Earth = getIntNum(subCmdArr[subCmdIndex++]),
                    Water = getIntNum(subCmdArr[subCmdIndex++]),
                    Fire = getIntNum(subCmdArr[subCmdIndex++]),
                    Wind = getIntNum(subCmdArr[subCmdIndex++]),
                    Halo = getIntNum(subCmdArr[subCmdIndex++]),
                    Perfectpet = getIntNum(subCmdArr[subCmdIndex++]),
                    Mutation = getIntNum(subCmdArr[subCmdIndex++]) == 0 ? false : true,
                    Tribe = getIntNum(subCmdArr[subCmdIndex++]),
                };

                info.Index = topEntry.defenderindex;
                PetRoleData.Char = info;
                PetRoleData.SetAttr();
            }
        }
    }

    public override IEnumerator Execute()
    {
        // A stopped runner skips the whole animation and leaves IsFinished unset.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }

        this.CheckBattleRole(topEntry);
        Manager<BattleManager>.Instance.BattleLog("RideCommand 骑宠 开始执行");
        var attacker = topEntry.attacker;
        var defender = topEntry.defender;

        //等待角色准备
        yield return attacker.WaitForReturnPosition();
        Singleton<AudioUtil>.Instance.PlaySE(210);
        // This is a successful mount. The pet moves onto the attacker while the attacker jumps,
        // and then the pet is removed.
        if (state == 1 && topEntry.CommandFlag.HasFlag(BM_FLAG.SUCCESS))
        {
            // This is the landing height on top of the pet. For example, an attacker at y 0.5 with
            // a pet of height 180 gives 0.5 + 1.8 = 2.3.
            float y = attacker.CurrentPosition.y +  defender.Entity.DisplaySys.GetHeight() / 100f;
            // The pet's move runs at the same time as the jump instead of being awaited. Its
            // subscription is tracked so that the final wait covers it.
            var _observable = Observable.FromCoroutine(() => defender.MoveToDestination(attacker.CurrentPosition, attacker.CurrentPosition));

            var _id2 = _observable.GetHashCode();
            var token = _observable.Subscribe(_ =>
            {
                if (m_IDisposables.ContainsKey(_id2))
                {
                    m_IDisposables.Remove(_id2);
                }
            });
            m_IDisposables[_id2] = token;

            yield return attacker.Jump(m_JumpHigh, y, m_JumpDuration);
            defender.Hide();
            // The pet's role is destroyed by index, so PetReturn later has to create a fresh role
            // when the pet comes back.
            BattleRoleContainer.DestoryRole(defender.Index);
            
            // ParseCommand reads no animation or element fields for the rider, so they are copied
            // from the attacker's current data before SetAttr recomputes them.
            playerRoleData.Char.AnimationId = attacker.RoleData.Char.AnimationId;
            playerRoleData.Char.Earth = attacker.RoleData.Char.Earth;
            playerRoleData.Char.Water = attacker.RoleData.Char.Water;
            playerRoleData.Char.Fire = attacker.RoleData.Char.Fire;
            playerRoleData.Char.Wind =attacker.RoleData.Char.Wind;
            playerRoleData.SetAttr();
            attacker.debuffEffectManager.ClearAllEffect();
            attacker.RefreshData(playerRoleData);
            attacker.WorldUI.SetSliderEnabled(false);
            attacker.WorldUI.SetNameEnabled(false);
            attacker.Entity.DisplaySys.SetRide((uint)m_RideId);
        }
        else if (state == 1)
        {
            // This is a refused mount. The pet plays its refusal and then rescales if needed,
            // while the attacker jumps in place and plays the item action.
            var _observable = Observable.FromCoroutine(() => defender.DoNoNo());

            var _id = _observable.GetHashCode();
            var token = _observable.Subscribe(_ =>
            {
                if (m_IDisposables.ContainsKey(_id))
                {
                    m_IDisposables.Remove(_id);
                }
                // The rescale is started only after the refusal ends, and it is tracked under its
                // own key so that the final wait includes it.
                if (defender.ChangeScale)
                {
                    var _scaleObservable = Observable.FromCoroutine(() => defender.DoScale());

                    var _id1 = _scaleObservable.GetHashCode();
                    bool complete = false;
                    var _token = _scaleObservable.Subscribe(__ =>
                    {
                        complete = true;
                        if (m_IDisposables.ContainsKey(_id1))
                        {
                            m_IDisposables.Remove(_id1);
                        }
                    });
                    // If the coroutine finished inside Subscribe, its callback has already run.
                    // Storing the token then would leave an entry that is never removed, and the
                    // final wait would never end.
                    if (!complete)
                    {
                        m_IDisposables[_id1] = _token;
                    }
                }
            });
            m_IDisposables[_id] = token;
            yield return attacker.Jump(m_JumpHigh, attacker.CurrentPosition.y, m_JumpDuration);

            attacker.ShowEffectIcon(22331, false, m_JumpDuration);
            attacker.Play(ActionType.item);
            yield return new WaitForSeconds(0.5f);
            attacker.PlayIdle();
        }
        else
        {
            // A failed dismount also takes this branch; PetRoleData is set only on success, so
            // PetReturn then ends at once without restoring a pet.
            attacker.Entity.DisplaySys.SetRide(0);

            // The pet's return runs at the same time as the attacker's jump back to its starting
            // height.
            var _observable = Observable.FromCoroutine(() => PetReturn());

            var _id3 = _observable.GetHashCode();

            bool complete = false;
            var _token1 = _observable.Subscribe(_ =>
            {
                complete = true;
                if (m_IDisposables.ContainsKey(_id3))
                {
                    m_IDisposables.Remove(_id3);
                }
            });
            if (!complete)
            {
                m_IDisposables[_id3] = _token1;
            }

            //向上飞
            float _toHigh = 2.0f;
            // The attacker ends at InitPosition.y, its height before it mounted.
            yield return attacker.Jump(_toHigh, attacker.InitPosition.y, m_JumpDuration);
        }

        //变到正常大小
        if (attacker.ChangeScale)
        {
            // A scale change is awaited here, before the wait for the side animations.
            yield return attacker.DoScale();
        }

        //等待需要销毁的对象都销毁掉
        yield return new WaitUntil(() => m_IDisposables.Count == 0);

        //角色表演完毕
        IsFinished = true;
    }

    /// <summary>
    /// Rebuilds the dismounted pet at the rider's position and walks it back to its place. It
    /// reuses the role under the pet's index if one exists, or else creates and registers a new
    /// role.
    /// </summary>
    private IEnumerator PetReturn()
    {
        if (PetRoleData == null)
        {
            yield break;
        }
        var id = PetRoleData.Char.Index;//这个角色的唯一 编号
        if (BattleRoleContainer.BattleRoleDic.TryGetValue(id, out BattleRole targetRole))
        {
            // A reused role has its attack callback cleared.
            targetRole.SetAttackCallback(null);
            var debuffEffectManager = targetRole.debuffEffectManager;
        }
        else
        {
            // The new role gets the battle's current time scale, so it animates at the same speed
            // as the others.
            CharacterEntity charEntity = EntityFactory.CreateBattleCharacterEntity(PetRoleData);
            targetRole = new BattleRole(charEntity);
            targetRole.Index = id;
            targetRole.SetGlobalTimeScale(Manager<BattleManager>.Instance.BattleTimeScale);
            BattleRoleContainer.BattleRoleDic[id] = targetRole;
            var debuffEffectManager = targetRole.debuffEffectManager;
        }
        targetRole.debuffEffectManager.ClearAllEffect();
        targetRole.RefreshData(PetRoleData);
        // The pet starts where the rider is and is marked out of position. Return(isMove: true)
        // then moves it to its own place.
        targetRole.CurrentPosition = topEntry.attacker.CurrentPosition;
        targetRole.CurrentDirection = targetRole.InitDirection;
        targetRole.IsInPosition = false;
        targetRole.RefreshAnimator();
        targetRole.WorldUI.SetSliderEnabled(false);
        targetRole.WorldUI.SetNameEnabled(false);
        targetRole.Show();
        yield return new WaitForSeconds(0.1f);
        yield return targetRole.Return(isMove: true);
        targetRole.PlayIdle();
    }

    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();
}
