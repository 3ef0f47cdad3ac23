/// <summary>
/// Holds one skill entry: its config row, level and experience progress, slot, operation and cost
/// figures, and battle flags. Each instance is created with a ten-slot tech array whose slots are
/// empty.
/// </summary>
public class MagicData
{
    public int useFlag;
    public int index;
    public short @field;
    public short target;
    public short deadTargetFlag;
    public int skillId;
    public string name;
    public string memo;
    public string Icon;
    public cfg.Skill.SkillConfig entry;
    public int level;
    public int Exp;
    public int maxLevel;
    public int nextExp;
    public int requireSlot;
    public int operation;
    public int consumption;
    public bool forgetInBatlle;
    public bool isCD;
    public int tribe;
    public bool limitedUse;
    public Proto_TechData[] techs = new Proto_TechData[10];
}
