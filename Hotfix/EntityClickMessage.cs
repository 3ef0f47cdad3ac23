/// <summary>
/// Published through MessageBroker when a map entity is clicked: the entity and its grid location.
/// </summary>
public class EntityClickMessage
{
    public EntityBase sender;
    public UnityEngine.Vector2Int body;
}
