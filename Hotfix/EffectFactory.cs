using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes and reuses effects. Halos below id 100 are small frame animations, one prefab an id,
/// kept in a pool by id when recycled. Battle effects are spawned under one root, one child per
/// drawing layer ("Top", "Tile"...), and taken back.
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

    private static GameObject s_Root;
    private static readonly Dictionary<string, Transform> s_Layers = new Dictionary<string, Transform>();

    private static Transform GetLayer(string layer)
    {
        if (!s_Root)
        {
            s_Root = new GameObject("Effects");
            s_Layers.Clear();
        }
        if (!s_Layers.TryGetValue(layer, out var parent) || !parent)
        {
            parent = new GameObject(layer).transform;
            parent.SetParent(s_Root.transform, false);
            s_Layers[layer] = parent;
        }
        return parent;
    }

    public static T Spawn<T>(Vector3 position, string layer) where T : EffectEntityBase
    {
        var go = new GameObject(typeof(T).Name);
        // Drawn on the field as the figures are: its RenderSystem takes the sprite renderer.
        go.AddComponent<SpriteRenderer>();
        go.transform.SetParent(GetLayer(layer), false);
        go.transform.position = position;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A named effect (e.g. "DeathEffect") with no animation data of its own.
    /// </summary>
    public static EffectEntityBase Spawn(string name, Vector3 position, string layer)
    {
        var effect = Spawn<EffectEntity>(position, layer);
        effect.name = name;
        return effect;
    }

    public static void Despawn(EffectEntityBase effect, bool immediately)
    {
        if (!effect)
        {
            return;
        }
        if (immediately)
        {
            effect.gameObject.SetActive(false);
        }
        Object.Destroy(effect.gameObject);
    }
}
