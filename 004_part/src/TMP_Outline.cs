using UnityEngine;

/// <summary>
/// The outline of a TextMeshPro text (colour and width); the text's look is drawn by the renderer.
/// </summary>
public class TMP_Outline : MonoBehaviour
{
    public Color OutlineColor = Color.black;
    public float OutlineWidth = 0.2f;

    public Color effectColor { get => OutlineColor; set => OutlineColor = value; }

    /// <summary> Puts the outline colour on the text of this object. </summary>
    public void Refresh()
    {
        var text = GetComponent<TMPro.TMP_Text>();
        if (text != null)
            text.outlineColor = OutlineColor;
    }
}
