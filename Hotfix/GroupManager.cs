/*
 * Keeps a visual follow chain for the party and a set of object indices of active team members,
 * both rebuilt each time PlayerDataHolder raises OnPartyInfoChanged once Init has subscribed. The
 * rebuild stops every current follower and clears the set. It then walks teamData in order, adding
 * each member with a nonzero UseFlag who is not AFK, and makes each member with an entity follow
 * the one placed before it. The public CheckGroupMember(int) answers from that set, so it reflects
 * only the last rebuild; Destroy unsubscribes.
 */
using System.Collections.Generic;

public class GroupManager
{
    private static GroupManagementConfig groupConfig;
    /// <summary>
    /// Slot order is follow order: slot 0 leads, and each later slot follows the slot before it.
    /// </summary>
    private static CharacterEntity[] groupEntities = new CharacterEntity[5];

    /// <summary>
    /// Holds every active member's index, including members whose entity is not loaded.
    /// </summary>
    private static HashSet<int> groupObjIndexSet = new HashSet<int>();

    public static void Init()
    {
        PlayerDataHolder.OnPartyInfoChanged += CheckGroupMember;
    }

    public static void Destroy()
    {
        PlayerDataHolder.OnPartyInfoChanged -= CheckGroupMember;
    }

    public static bool CheckGroupMember(int objindex)
    {
        return groupObjIndexSet.Contains(objindex);
    }

    /// <summary>
    /// 检查队员
    /// </summary>
    private static void CheckGroupMember()
    {
        var team = PlayerDataHolder.teamData;
        // The player runs only when walkSpeed is over 100, e.g. 120 runs while 100 walks.
        Manager<PlayerManager>.Instance.playerEntity.Running = PlayerDataHolder.playerData.walkSpeed > 100;

        //队伍表现

        for (int i = 0; i < groupEntities.Length; i++)
        {
            // The old chain is released first so no entity keeps following a stale target.
            var entity = groupEntities[i];
            if (entity != null)
            {
                entity.StopFollow();
                groupEntities[i] = null;
            }
        }

        groupObjIndexSet.Clear();

        // j counts only members that got an entity, so skipped members leave no gap: with members
        // A, B (not loaded) and C, the slots are A and C, and C follows A.
        var j = 0;
        for (var i = 0; i < team.Length; i++)
        {
            if (team[i] != null && team[i].UseFlag != 0 && !team[i].IsAfk)
            {
                groupObjIndexSet.Add(team[i].ObjIndex);
                if (EntityContainer.Contains(team[i].ObjIndex))
                {
                    var e = EntityContainer.entities[team[i].ObjIndex] as CharacterEntity;
                    if (e != null)
                    {
                        groupEntities[j] = e;
                        if(j > 0)
                        {
                            var target = groupEntities[j - 1];
                            e.StartFollow(target);
                        }
                        j++;
                    }
                }
                else if(team[i].ObjIndex == Manager<PlayerManager>.Instance.playerEntity.data.objindex)
                {
                    groupEntities[j] = Manager<PlayerManager>.Instance.playerEntity;
                    if(j > 0)
                    {
                        var target = groupEntities[j - 1];
                        Manager<PlayerManager>.Instance.playerEntity.StartFollow(target);
                    }
                    j++;
                }
            }
        }
    }
}
