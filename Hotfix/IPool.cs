/// <summary>
/// An object that a spawn pool hands out and takes back: OnSpawned runs when it is handed out,
/// OnDespawned when it returns to the pool.
/// </summary>
public interface IPool
{
    void OnSpawned();
    void OnDespawned();
}
