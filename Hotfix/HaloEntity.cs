using UnityEngine;

/// <summary>
/// The halo under or behind a character: an animation entity with the HaloSystem that shows it.
/// </summary>
class HaloEntity : AnimationEntity
{
    public HaloSystem haloSys { get; private set; }

    public HaloEntity(GameObject gameObject) : base(gameObject)
    {
        haloSys = AddSystem<HaloSystem>();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        haloSys = null;
    }
}
