/// <summary>
/// An entity of the map as the entity buttons and heads show it (Com_EntityBtn, Com_Item, Com_PetHead,
/// Com_PlayerHead): its kind, name, look and, for an item on the ground, its ItemEntityData.
/// </summary>
public class MyEntity
{
    public EntityType entityType;
    public string name;
    public uint avatarID;
    public int headFrame;
    public int level;
    public int itemType;
    public object objectData;
}
