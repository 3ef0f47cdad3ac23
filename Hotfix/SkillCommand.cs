using System.Collections;

/**
 * 战斗指令-攻击/技能: attacker, tech id, tech level, hit count, then per hit defender, flag and HP change.
 * Tech id 0 is a plain attack. The skill's action kind (TechConfig.Action) picks the action that plays it.
 */
public class SkillCommand : BattleCommandBase
{
    private cfg.Skill.TechConfig m_Tech;
    private BaseAction m_Action;

    protected override void ParseCommand(ref int subCmdIndex)
    {
        topEntry = new CommandEntry
        {
            attackerIndex = getIntNum(subCmdArr[subCmdIndex++])
        };
        actionRoleSet.Add(topEntry.attackerIndex);
        int techId = getIntNum(subCmdArr[subCmdIndex++]);
        int techLevel = getIntNum(subCmdArr[subCmdIndex++]);
        if (techId > 0)
        {
            m_Tech = Manager<cfg.ConfigManager>.Instance.GetTbTechConfig()?.Get(techId, techLevel);
        }
        int count = getIntNum(subCmdArr[subCmdIndex++]);
        for (int i = 0; i < count; i++)
        {
            var entry = new CommandEntry
            {
                attackerIndex = topEntry.attackerIndex,
                defenderindex = getIntNum(subCmdArr[subCmdIndex++]),
                CommandFlag = (BM_FLAG)getIntNum(subCmdArr[subCmdIndex++]),
                damage = getIntNum(subCmdArr[subCmdIndex++]),
            };
            actionRoleSet.Add(entry.defenderindex);
            topEntry.EntryList.Add(entry);
        }
    }

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        CheckBattleRole(topEntry);
        // A unit that left the battle before its turn, or a hit on a slot nobody holds, plays nothing.
        topEntry.EntryList.RemoveAll(entry => entry.defender == null);
        if (topEntry.attacker != null && !topEntry.attacker.IsDead && topEntry.EntryList.Count > 0)
        {
            m_Action = ActionFactory.GetAction(m_Tech);
            m_Action.Tech = m_Tech;
            m_Action.topEntry = topEntry;
            yield return m_Action.DoAction();
        }
        IsFinished = true;
    }

    public override void SetGlobalTimeScale(float value)
    {
        m_Action?.SetGlobalTimeScale(value);
    }
}
