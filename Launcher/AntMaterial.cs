/*
 * Wraps one Unity Material whose texture slots (channels) can be shared by several AntCanvas
 * owners, keyed by InstanceId. Owners add, update and remove usage; each channel keeps a reference
 * count, and its texture is set on the material while in use and cleared when the count reaches
 * zero. A texture id of 0 marks an empty channel, and two materials are compatible when no channel
 * holds two different textures. Once a channel empties, the getter is asked to merge this material
 * into a compatible one; once no owner remains, it goes back to the getter's idle pool or is
 * destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AntMaterial
{
    public AntTextureChannel[] channels { get; private set; }
    public Material material { get; private set; }
    private int channelCount;
    private Dictionary<int, AntCanvas> dicOwners;
    private AntMaterialGetter matGetter;
    public AntMaterial(AntMaterialGetter matGetter, Material mat)
    {
        this.matGetter = matGetter;
        this.channelCount = matGetter.supportChannelCount;
        this.material = mat;
        this.channels = new AntTextureChannel[channelCount];
        for (int i = 0; i < channelCount; i++)
        {
            // One channel per texture property the getter supports, created with that property's
            // shader id.
            channels[i] = AntTextureChannel.Create(matGetter.ChannelPropertyIds[i]);
        }
        this.dicOwners = new Dictionary<int, AntCanvas>();
    }
    public bool IsCompatible(int[] idB)
    {
        if (idB.Length != channels.Length)
        {
            return false;
        }
        for (int i = 0, l = idB.Length; i < l; i++)
        {
            int idA = channels[i].textureId;
            int id = idB[i];
            // Example: channels [5,0] accept [5,7] or [0,3] but not [6,0]; the lengths must match
            // first.
            if (idA != 0 && id != 0 && id != idA)
            {
                return false;
            }
        }
        return true;
    }
    public bool IsCompatible(AntTextureChannel[] channelsB)
    {
        if (channelsB.Length != channels.Length)
        {
            return false;
        }
        for (int i = 0, l = channelsB.Length; i < l; i++)
        {
            int idA = channels[i].textureId;
            int id = channelsB[i].textureId;
            if (idA != 0 && id != 0 && id != idA)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Owner count, used to decide which material survives a merge.
    /// </summary>
    public int GetUserCount()
    {
        return dicOwners.Count;
    }
    public void MergeMaterial(AntMaterial mat)
    {
        for (int i = 0; i < channelCount; i++)
        {
            AntTextureChannel channel = channels[i];
            // Each channel of mat is merged into the matching channel here; the material's texture
            // is reset only where MergeChannel reports a change.
            if (channel.MergeChannel(mat.channels[i]))
            {
                material.SetTexture(matGetter.ChannelPropertyIds[i], channel.texture);
            }
        }
        foreach (KeyValuePair<int, AntCanvas> item in mat.dicOwners)
        {
            // Dictionary.Add throws on a key already present, so the two materials are expected to
            // have distinct owners.
            dicOwners.Add(item.Key, item.Value);
        }
    }
    public void Replace(AntMaterial replaceMat)
    {
        // Every owner is told to switch to replaceMat before the owner table is emptied.
        foreach (KeyValuePair<int, AntCanvas> item in dicOwners)
        {
            item.Value.ReplaceMaterial(replaceMat);
        }
        dicOwners.Clear();
        // Kept for reuse with emptied channels if the getter accepts it; otherwise released.
        if (matGetter.RecycleAntMaterial(this))
        {
            clear();
        }
        else
        {
            Destroy();
        }
    }
    public void UpdateUsage(AntCanvas renderer)
    {
        bool isMaterialChange = false;
        for (int i = 0; i < channelCount; i++)
        {
            AntTextureChannel channel = channels[i];
            Texture t = renderer.channelTextures[i];
            // Bit i of channelFlag records whether the canvas had a texture in channel i before;
            // comparing it with the current texture finds gains and losses. Example: flag 0b01
            // with textures [null, t] removes a reference from channel 0 and adds one to channel
            // 1.
            bool hasTexture = (renderer.channelFlag >> i & 1) == 1;
            //之前有贴图引用，更新后没有贴图了
            if (hasTexture && t == null)
            {
                channel.SubReference();
                //材质是否需要更新
                if (channel.useCount == 0)
                {
                    channel.texture = null;
                    material.SetTexture(channel.propertyId, null);
                    isMaterialChange = true;
                }
            }
            else if (!hasTexture && t != null)
            {
                channel.AddReference();
                //原来无贴图
                if (channel.textureId == 0)
                {
                    // Only an empty channel takes the new texture; a channel already holding one
                    // keeps it, and the new user only adds to the count.
                    channel.texture = t;
                    material.SetTexture(channel.propertyId, t);
                }
            }
        }
        if (isMaterialChange)
        {
            // An emptied channel may make this material compatible with another one, so a merge is
            // tried.
            matGetter.TryMergeAntMaterial(this);
        }
    }
    public void AddUsage(AntCanvas renderer)
    {
        // A canvas already registered is ignored, so its references are never counted twice.
        if (!dicOwners.ContainsKey(renderer.InstanceId))
        {
            for (int i = 0; i < channelCount; i++)
            {
                Texture t = renderer.channelTextures[i];
                if (t != null)
                {
                    AntTextureChannel channel = channels[i];
                    if (channel.textureId == 0)
                    {
                        channel.texture = t;
                        material.SetTexture(matGetter.ChannelPropertyIds[i], t);
                    }
                    channel.AddReference();
                }
            }
            dicOwners.Add(renderer.InstanceId, renderer);
        }
    }
    public void RemoveUsage(AntCanvas renderer)
    {
        if (dicOwners == null)
        {
            return;
        }
        if (dicOwners.ContainsKey(renderer.InstanceId))
        {
            dicOwners.Remove(renderer.InstanceId);
            bool isMaterialChange = false;
            for (int i = 0; i < channelCount; i++)
            {
                // Only channels the canvas marked as used give back a reference.
                if ((renderer.channelFlag >> i & 1) == 1)
                {
                    AntTextureChannel channel = channels[i];
                    channel.SubReference();
                    if (channel.useCount == 0)
                    {
                        channel.texture = null;
                        material.SetTexture(channel.propertyId, null);
                        isMaterialChange = true;
                    }
                }
            }
            //使用这个材质的组件为零需要回收这个材质
            if (dicOwners.Count == 0)
            {
                
                // With the last owner gone, the material is recycled or destroyed and no merge is
                // attempted.
                if (matGetter.RecycleAntMaterial(this))
                {
                    clear();
                }
                else
                {
                    Destroy();
                }
            }
            else if (isMaterialChange)
            {
                //如果使用者为零则不再更新使用率
                matGetter.TryMergeAntMaterial(this);
            }
        }
    }
    private void clear()
    {
        for (int i = 0; i < channelCount; i++)
        {
            channels[i].Clear();
            material.SetTexture(matGetter.ChannelPropertyIds[i], null);
        }
    }
    public void Destroy()
    {
        // Releases the Unity material and the channels; dicOwners becomes null, which RemoveUsage
        // checks for.
        Object.Destroy(material);
        material = null;
        for (int i = 0; i < channelCount; i++)
        {
            channels[i].Destroy();
        }
        channels = null;
        dicOwners = null;
        matGetter = null;
    }
}
