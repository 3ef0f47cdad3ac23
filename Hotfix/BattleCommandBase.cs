using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One command of a battle action string. The runner splits the string at '|' and hands every
/// command the whole array; ParseCommand reads the command's own fields from subCmdIndex on and
/// leaves the index at the next command. Numbers are hexadecimal, as in the commands the client sends.
/// </summary>
public abstract class BattleCommandBase
{
    protected string[] subCmdArr;
    protected CommandEntry topEntry;
    /// <summary>
    /// Slots that this command touches.
    /// </summary>
    protected HashSet<int> actionRoleSet = new HashSet<int>();
    protected Dictionary<int, BattleRole> roleDic;

    public bool IsFinished { get; protected set; }

    public void Parse(string[] arr, ref int subCmdIndex, Dictionary<int, BattleRole> roles)
    {
        subCmdArr = arr;
        roleDic = roles;
        ParseCommand(ref subCmdIndex);
    }

    protected abstract void ParseCommand(ref int subCmdIndex);

    public abstract IEnumerator Execute();

    public virtual void SetGlobalTimeScale(float value)
    {
    }

    /// <summary>
    /// Hexadecimal field, with an optional leading '-'; 0 when unreadable.
    /// </summary>
    protected static int getIntNum(string str)
    {
        bool negative = str.StartsWith("-");
        if (!int.TryParse(negative ? str.Substring(1) : str, System.Globalization.NumberStyles.HexNumber, null, out var value))
        {
            return 0;
        }
        return negative ? -value : value;
    }

    /// <summary>
    /// Resolves the entry's slots (and its sub entries') to the roles of the battle.
    /// </summary>
    protected void CheckBattleRole(CommandEntry entry)
    {
        var roles = roleDic ?? BattleRoleContainer.BattleRoleDic;
        roles.TryGetValue(entry.attackerIndex, out entry.attacker);
        roles.TryGetValue(entry.defenderindex, out entry.defender);
        foreach (var sub in entry.EntryList)
        {
            CheckBattleRole(sub);
        }
    }
}
