using UnityEngine;

/// <summary>
/// Shared materials for sprites and UI images.
/// </summary>
public static class SpriteMaterialProvider
{
    private static Material greyscale;

    /// <summary> The material that draws an image in grey. </summary>
    public static Material GetGreyscale()
    {
        if (greyscale == null)
            greyscale = new Material(Shader.Find("UI/Greyscale"));
        return greyscale;
    }
}
