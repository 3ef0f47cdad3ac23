/*
 * Keeps the battle's roles in shared static dictionaries keyed by index, and applies bulk
 * operations to them: disposal, time scaling, lookup by object index, and a reset to each role's
 * rest state. The selector and other battle code read BattleRoleDic directly, so a role exists for
 * them only while it is in that dictionary.
 */
using System.Collections.Generic;

public class BattleUnitEvent : UnityEngine.Events.UnityEvent<BattleRole>
{
}
public static class BattleRoleContainer
{
    /// <summary>
    /// Maps an account string to a role index; the selector uses it to find the player's own unit.
    /// </summary>
    public static Dictionary<string,int> AccountIndexDic = new Dictionary<string, int>();
    public static Dictionary<int, BattleRole> BattleRoleDic = new Dictionary<int, BattleRole>();

    public static List<int> ActiveUnitIndexs = new List<int>();
    
    public static float GlobalTimeScale = 1;


    public static bool TIMEFLAG= false;
    /// <summary>
    /// Disposes every role before emptying the dictionary; AccountIndexDic and ActiveUnitIndexs are
    /// left untouched.
    /// </summary>
    public static void Clear()
    {
        foreach (var battleRole in BattleRoleDic.Values)
        {
            battleRole.Dispose();
        }
        BattleRoleDic.Clear();
    }
    
    public static void DestoryRole(int index)
    {
        if (BattleRoleDic.ContainsKey(index))
        {
            BattleRoleDic[index].Dispose();
            BattleRoleDic.Remove(index);
        }
    }

    public static void SetAllRoleTimeScale(float time)
    {
        // The requested scale is multiplied by the battle manager's scale, so 2 with a battle
        // scale of 1.5 applies, dispatches and stores 3.
        time *= Manager<BattleManager>.Instance.BattleTimeScale;
        foreach (var battleRole in BattleRoleDic.Values)
        {
            battleRole.SetGlobalTimeScale(time);
            battleRole.SetEffectTimeScale(time);
        }
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.TIME_SCALE,time);
        GlobalTimeScale = time;
    }

    /// <summary>
    /// Matches on the role's object index, not the dictionary key, so this is a linear scan;
    /// returns null when nothing matches.
    /// </summary>
    public static BattleRole GetRole(int objindex)   {

        foreach (var battleRole in BattleRoleDic.Values)
        {
            if (battleRole.RoleData.Char.Objindex==objindex)
            {
                return battleRole;
            }
        }
        return null;
    }

    public static void AllRoleReturn()
    {
        foreach (var battleRole in BattleRoleDic.Values)
        {
            battleRole.DestroyAction();
            battleRole.Entity.DisplaySys.PlaySpeed = 1;
            battleRole.StopRotateLoop();
            battleRole.SetAttackCallback(null);
            // Roles already at their start or off-screen position stay there; any other role snaps
            // back to its start position.
            if (battleRole.CurrentPosition != battleRole.InitPosition && battleRole.CurrentPosition != battleRole.OutScreenPosition)
            {
                battleRole.CurrentPosition = battleRole.InitPosition;
                battleRole.IsInPosition = true;
            }
            if (!battleRole.IsDead)
            {
                battleRole.PlayIdle();
                battleRole.StopShake();
            }
            else
            {
                battleRole.Hide();
                battleRole.NeedWaitDeadAction = false;
            }
            
        }
    }
}
