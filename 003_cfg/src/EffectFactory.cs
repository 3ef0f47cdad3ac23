using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns battle effects under one root, one child per drawing layer ("Top", "Tile"...), and takes
/// them back.
/// </summary>
public static class EffectFactory
{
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
