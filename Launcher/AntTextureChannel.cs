using UnityEngine;

/// <summary>
/// One texture slot of an AntMaterial: the texture it holds and how many canvases use it.
/// </summary>
public class AntTextureChannel
{
    public int propertyId { get; private set; }
    public Texture texture;
    public int useCount { get; private set; }

    /// <summary> The held texture's instance id, 0 when the slot is empty. </summary>
    public int textureId => texture == null ? 0 : texture.GetInstanceID();

    public static AntTextureChannel Create(int propertyId)
    {
        return new AntTextureChannel { propertyId = propertyId };
    }

    public void AddReference()
    {
        useCount++;
    }

    public void SubReference()
    {
        if (useCount > 0)
            useCount--;
    }

    /// <summary> Takes over the other slot's users; true if this slot got the other's texture. </summary>
    public bool MergeChannel(AntTextureChannel other)
    {
        useCount += other.useCount;
        if (textureId == 0 && other.textureId != 0)
        {
            texture = other.texture;
            return true;
        }
        return false;
    }

    public void Clear()
    {
        texture = null;
        useCount = 0;
    }

    public void Destroy()
    {
        Clear();
    }
}
