using UnityEngine;

public static class Util
{
    /// <summary>
    /// A copy of the template under parent, keeping the template's local placement.
    /// </summary>
    public static GameObject Clone(GameObject template, Transform parent)
    {
        GameObject obj = Object.Instantiate(template, parent);
        obj.name = template.name;
        obj.transform.localPosition = template.transform.localPosition;
        obj.transform.localRotation = template.transform.localRotation;
        obj.transform.localScale = template.transform.localScale;
        return obj;
    }

    /// <summary>
    /// The world position of a point given in the transform's local space.
    /// </summary>
    public static Vector3 TransformPoint(Transform transform, Vector3 localPoint)
    {
        return transform.TransformPoint(localPoint);
    }

    /// <summary>
    /// The sprite's area in its texture as UV: (xMin, yMin, xMax, yMax).
    /// </summary>
    public static Vector4 GetSpriteUVRect(Sprite sprite)
    {
        Texture texture = sprite.texture;
        if (texture == null || texture.width == 0 || texture.height == 0)
        {
            return new Vector4(0, 0, 1, 1);
        }
        Rect rect = sprite.textureRect;
        return new Vector4(rect.xMin / texture.width, rect.yMin / texture.height, rect.xMax / texture.width, rect.yMax / texture.height);
    }
}
