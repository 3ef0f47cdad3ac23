using UnityEngine;

public static class RectTransformExtension
{
    /// <summary>
    /// The RectTransform of a UI object (its transform).
    /// </summary>
    public static RectTransform rectTransform(this Component component)
    {
        return component.transform as RectTransform;
    }
}
