using UnityEngine;

/// <summary>
/// The look of the barrage lines by level: background, text colour and padding (left, right, top,
/// bottom) at the same index.
/// </summary>
[System.Serializable]
public class BarrageAsset
{
    public Sprite[] bgSprites = new Sprite[0];
    public Color[] contentColors = new Color[0];
    public Vector4[] padding = new Vector4[0];
}

/// <summary>
/// The barrage settings asset that BattleWatchManager loads.
/// </summary>
public class BarrageConfig : ScriptableObject
{
    public BarrageAsset barrageAssets = new BarrageAsset();
}
