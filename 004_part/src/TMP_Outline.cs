using UnityEngine;

/// <summary>
/// The outline of a TextMeshPro text (colour and width); the text's look is drawn by the renderer.
/// </summary>
public class TMP_Outline : MonoBehaviour
{
    public Color OutlineColor = Color.black;
    public float OutlineWidth = 0.2f;
}
