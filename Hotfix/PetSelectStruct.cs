using System;
using System.Collections.Generic;

/// <summary>A pet offered in the pet picker, by its slot index (with its level when the picker sorts by level), and whether it starts out marked.</summary>
public class SelectPetData
{
    public int Index;
    public int Level;
    public bool IsSelected;
}

/// <summary>
/// What the pet picker (PetSelectPanel) is opened with: whose pets, the callback that gets the
/// chosen pet (its slot index for EPetSelectType.INDEX), the pets offered (all pets when null), the
/// pet id required (-1 for any), the requirement text shown, and whether to sort by level.
/// </summary>
public class PetSelectStruct
{
    public string uid;
    public Action<int> callback;
    public EPetSelectType type;
    public List<SelectPetData> showPetTogs;
    public int needpetid = -1;
    public string needStr;
    public bool sortByLevel;
}
