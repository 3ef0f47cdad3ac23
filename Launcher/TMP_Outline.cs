using UnityEngine;

/// <summary>
/// The outline of a TextMeshPro text (colour and width); Refresh puts them on the text beside it,
/// whose look the renderer draws.
/// </summary>
public class TMP_Outline : MonoBehaviour
{
    public Color effectColor = Color.black;
    public float OutlineWidth = 0.2f;

    public void Refresh()
    {
        TMPro.TMP_Text text = GetComponent<TMPro.TMP_Text>();
        if (text != null)
        {
            text.outlineColor = effectColor;
            text.outlineWidth = OutlineWidth;
        }
    }
}
