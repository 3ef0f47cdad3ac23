using System.Collections.Generic;

/// <summary>
/// One attacker-defender pair of a battle command. The command's top entry holds the sub entries
/// (one per hit) in EntryList; indexes are battle slots, resolved to roles by CheckBattleRole.
/// </summary>
public class CommandEntry
{
    public int attackerIndex = -1;
    public int defenderindex = -1;
    public BattleRole attacker;
    public BattleRole defender;
    public BM_FLAG CommandFlag;
    /// <summary>
    /// HP change on the defender (negative for damage).
    /// </summary>
    public int damage;
    public List<CommandEntry> EntryList = new List<CommandEntry>();
}
