/*
 * Loads materials from a fixed asset path pattern, caches them by name and supplies a default
 * sprite material as the fallback. OnInit reads defaultMat so the default asset is loaded up
 * front. The animation-id overload tries an explicit name first, then a per-animation config
 * entry, then the default.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// 材质管理
/// </summary>
public class MaterialManager : Singleton<MaterialManager>
{
    // 默认材质
    private Material s_DefaultMat;
    private Material _defaultSceneTMPFontMat;

    private string matPathF = "assets/res/art/materials/{0}.mat";
    
    /// <summary>
    /// Failed loads are cached too, as null entries, so a missing name is not loaded again and
    /// GetMaterial keeps returning null for it.
    /// </summary>
    private Dictionary<string, Material> m_MaterialDic = new Dictionary<string, Material>();
    private AssetBundle m_MaterialAB;

    protected override void OnInit()
    {
        base.OnInit();
        var mat = defaultMat; // 确保预加载ab
    }

    public Material defaultMat
    {
        get
        {
            if (s_DefaultMat == null)
            {
                string key = "Sprites_Default";
                s_DefaultMat = ResourceManager.Instance.LoadAsset(string.Format(matPathF, key), typeof(Material)) as Material;
                // DontSaveInEditor keeps the editor from writing the runtime-loaded material back
                // into assets.
                s_DefaultMat.hideFlags = HideFlags.DontSaveInEditor; // 不需要保存
                m_MaterialDic.Add(key, s_DefaultMat);
            }

            return s_DefaultMat;
        }
    }

    public Material defaultSceneTMPFontMat
    {
        get
        {
            if (_defaultSceneTMPFontMat == null)
            {
                // Built once as a copy of the TextMeshPro default font material, so enabling
                // RECEIVE_WEATHER leaves the shared font asset untouched.
                _defaultSceneTMPFontMat = new Material(TMP_Settings.defaultFontAsset.material);
                _defaultSceneTMPFontMat.EnableKeyword("RECEIVE_WEATHER");
            }

            return _defaultSceneTMPFontMat;
        }
    }

    public Material GetMaterial(string name)
    {
        if (!m_MaterialDic.TryGetValue(name, out var mat))
        {
            mat = ResourceManager.Instance.LoadAsset(string.Format(matPathF, name), typeof(Material)) as Material;
            if (mat != null)
                mat.hideFlags = HideFlags.DontSaveInEditor; // 不需要保存
            m_MaterialDic.Add(name, mat);
            return mat;
        }
        return mat;
    }

    /// <summary>
    /// Example: with an empty materialName and no config row for animId, the result is defaultMat;
    /// a name whose load fails falls through to the config lookup.
    /// </summary>
    public Material GetMaterial(uint animId, string materialName)
    {
        Material mat = null;
        if (!string.IsNullOrEmpty(materialName))
        {
            mat = GetMaterial(materialName);
        }
        if (mat == null)
        {
            var pefectPetMatConfig = Manager<cfg.ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault((int)animId);
            if (pefectPetMatConfig != null)
            {
                mat = GetMaterial(pefectPetMatConfig.Material);
            }
        }
        if (mat == null)
        {
            mat = defaultMat;
        }

        return mat;
    }
}
