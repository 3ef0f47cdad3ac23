using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

/// <summary>
/// The numbers that float up over a battle unit (HP and MP changes): a signed number in the
/// style's colour at the unit, offset in UI units, rising and then removed.
/// </summary>
public static class FloatingTextCreater
{
    public const float FLOAT_TIME = 0.8f;
    public const float FLOAT_HEIGHT = 0.5f;

    private static readonly Dictionary<FontStyleColor, Color> s_Colors = new Dictionary<FontStyleColor, Color>
    {
        { FontStyleColor.Blue, new Color(0.2f, 0.6f, 1f) },
        { FontStyleColor.Green, Color.green },
        { FontStyleColor.Red, Color.red },
        { FontStyleColor.Yellow, Color.yellow },
        { FontStyleColor.Orange, new Color(1f, 0.55f, 0f) },
        { FontStyleColor.White, Color.white },
        { FontStyleColor.Gray, Color.gray },
    };

    public static TextMeshProUGUI CreateAndShowMultiTexts(int value, FontStyleColor style, Transform target, Vector2 offset = default)
    {
        var go = new GameObject("FloatingText");
        var text = go.AddComponent<TextMeshProUGUI>();
        text.text = value > 0 ? "+" + value : value.ToString();
        text.color = s_Colors.TryGetValue(style, out var color) ? color : Color.white;
        // Offsets are given in UI units, 100 to a world unit.
        go.transform.position = target.position + (Vector3)(offset / 100f);
        go.transform.DOMoveY(FLOAT_HEIGHT, FLOAT_TIME).SetRelative().OnComplete(() => Object.Destroy(go));
        return text;
    }
}
