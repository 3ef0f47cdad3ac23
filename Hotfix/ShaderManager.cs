/*
 * Keeps a stack of returned materials per shader name so GetMaterial can hand one back instead of
 * building a new Material. GetMaterial pops from that name's stack and only creates a material,
 * via Shader.Find, when the stack is missing or empty; ReleaseMaterial files a material under its
 * shader's name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Materials by shader name, reused: GetMaterial hands out a free one (or makes one), and
/// ReleaseMaterial gives it back.
/// </summary>
public static class ShaderManager
{
    private static readonly Dictionary<string, Stack<Material>> freeMaterials = new Dictionary<string, Stack<Material>>();

    public static Material GetMaterial(string shaderName)
    {
        if (freeMaterials.TryGetValue(shaderName, out Stack<Material> free) && free.Count > 0)
        {
            return free.Pop();
        }
        Shader shader = Shader.Find(shaderName);
        // An unknown shader name logs an error and returns null, so callers must handle null.
        if (shader == null)
        {
            Debug.LogError(string.Format("Shader不存在:{0}", shaderName));
            return null;
        }
        return new Material(shader);
    }

    public static void ReleaseMaterial(Material material)
    {
        if (material == null || material.shader == null)
        {
            return;
        }
        if (!freeMaterials.TryGetValue(material.shader.name, out Stack<Material> free))
        {
            free = new Stack<Material>();
            freeMaterials.Add(material.shader.name, free);
        }
        // Contains keeps a double release from stacking the same material twice, which would let
        // two callers receive it.
        if (!free.Contains(material))
        {
            free.Push(material);
        }
    }
}
