using System.Collections.Generic;
using cfg.Pet;

/// <summary>A tribe group of the pet book: its title, whether it is unfolded, and its pet types.</summary>
public class PetItemData
{
    public string Title;
    public bool IsExpanded;
    public int Tribe;
    public List<SubPetItemData> SubItems;
}

/// <summary>A pet type in a tribe group of the pet book, with the enemies of that type.</summary>
public class SubPetItemData
{
    public string Title;
    public List<EnemyCommBaseConfig> Configs;
}
