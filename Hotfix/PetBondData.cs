using System.Collections.Generic;

/// <summary>
/// A pet bond group as PetManager.InitBondData builds it from TbPetBondListConfig (group id =
/// BondId / 100): its levels by level number, and the pet it is shown for (Com_PetHeadBond).
/// </summary>
public class PetBondData
{
    public int Id;
    public Dictionary<int, PetBondSubData> SubData;
    public PetData PetData;
}

/// <summary>One level of a bond group: its attribute bonus, the pets it lists and what it needs.</summary>
public class PetBondSubData
{
    public int Level;
    public Dictionary<string, double> Attr;
    public List<int> PetList;
    public int NeedLevel;
    public int NeedPoint;
    public int costNums;
}
