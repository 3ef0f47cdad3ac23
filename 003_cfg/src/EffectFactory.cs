using System.Collections.Generic;

/// <summary>
/// Makes and reuses effects. Halos below id 100 are small frame animations, one prefab an id,
/// kept in a pool by id when recycled.
/// </summary>
public class EffectFactory : Manager<EffectFactory>
{
    private const string HaloPathFormat = "assets/res/prefabs/effect/halo/halo_{0}.prefab";

    private readonly Dictionary<int, Stack<HaloEffect>> idleHalos = new Dictionary<int, Stack<HaloEffect>>();
    private readonly Dictionary<HaloEffect, int> haloIds = new Dictionary<HaloEffect, int>();

    public HaloEffect GetHaloEffect(int haloId)
    {
        if (idleHalos.TryGetValue(haloId, out var stack) && stack.Count > 0)
        {
            var idle = stack.Pop();
            idle.gameObject?.SetActive(true);
            return idle;
        }
        var halo = new HaloEffect(string.Format(HaloPathFormat, haloId));
        haloIds[halo] = haloId;
        return halo;
    }

    /// <summary>
    /// The halo stops and waits, hidden, for the next GetHaloEffect of its id.
    /// </summary>
    public void RecycleHaloEffect(HaloEffect halo)
    {
        if (halo == null || !haloIds.TryGetValue(halo, out int haloId))
        {
            return;
        }
        halo.OnRecycle();
        halo.gameObject?.SetActive(false);
        if (!idleHalos.TryGetValue(haloId, out var stack))
        {
            idleHalos[haloId] = stack = new Stack<HaloEffect>();
        }
        stack.Push(halo);
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        foreach (var halo in haloIds.Keys)
        {
            halo.Destroy();
        }
        haloIds.Clear();
        idleHalos.Clear();
    }
}
