/// <summary>
/// Values of EntityBase.valid: Init and OnSpawned each add one, OnDespawned resets it to 0.
/// </summary>
public static class ValidType
{
    /// <summary>
    /// Initialised and spawned, the state a despawn clears (EntityBase.clearOnDespawn checks 2).
    /// </summary>
    public const int Despawned = 2;
}
