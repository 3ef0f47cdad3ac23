using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A battle command read from the fields of a command string: Parse reads its fields from an index
/// on, Execute plays it and sets IsFinished when done. actionRoleSet holds the role indexes it uses.
/// </summary>
public abstract class BattleCommandBase
{
    protected string[] subCmdArr;
    protected CommandEntry topEntry;
    protected readonly HashSet<int> actionRoleSet = new HashSet<int>();

    public bool IsFinished { get; protected set; }

    /// <summary>
    /// Reads this command's fields from subCmdIndex on and leaves the index after them.
    /// </summary>
    public void Parse(string[] cmdArr, ref int subCmdIndex)
    {
        subCmdArr = cmdArr;
        IsFinished = false;
        actionRoleSet.Clear();
        ParseCommand(ref subCmdIndex);
    }

    protected abstract void ParseCommand(ref int subCmdIndex);

    public abstract IEnumerator Execute();

    /// <summary>
    /// A field as a number; a field that is no number counts as 0.
    /// </summary>
    protected static int getIntNum(string field)
    {
        return int.TryParse(field, out int value) ? value : 0;
    }

    /// <summary>
    /// Binds the entry's attacker and defender to the roles of its indexes in the battle.
    /// </summary>
    protected void CheckBattleRole(CommandEntry entry)
    {
        BattleRoleContainer.BattleRoleDic.TryGetValue(entry.attackerIndex, out var attacker);
        BattleRoleContainer.BattleRoleDic.TryGetValue(entry.defenderindex, out var defender);
        entry.attacker = attacker;
        entry.defender = defender;
    }
}
