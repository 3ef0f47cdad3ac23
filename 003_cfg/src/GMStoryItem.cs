/// <summary>
/// An item of the GM store catalogue (GmManager): from the item table.
/// </summary>
public class GMStoryItem
{
    public int Id;
    public string SecretName;
    public int Type;
    public int ImageNumber;
    public int Quality;
}

/// <summary>
/// A creature of the GM pet catalogue (GmManager): from the enemy table, grouped by tribe.
/// </summary>
public class GMPetStoryItem
{
    public int Id;
    public string Name;
    public int ImageNumber;
    public int Type;
}
