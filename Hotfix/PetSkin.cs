/*
 * Holds one pet skin's config, its unlock flag, and the skin indices currently equipped for looks
 * and for attributes; each Get method reports whether this skin's SkinIndex matches one of those
 * indices.
 */
using UnityEngine;
using cfg.Pet;
using Google.Protobuf.Collections;
public class PetSkin
{
    public bool IsUnlock;
    public int EquipSkinIdx;
    public int EquipSkinAttrIdx;

    public PetSkinConfig PetSkinConfig;

    public bool GetEquipSkinState() 
    {
        return EquipSkinIdx == PetSkinConfig.SkinIndex;    
    }

    public bool GetEquipAttrState() 
    {
        return EquipSkinAttrIdx == PetSkinConfig.SkinIndex;
    }

    public PetSkin(PetSkinConfig config, bool isUnlock,int skinIdx, int attrIdx)
    {
        PetSkinConfig = config;
        IsUnlock = isUnlock;
        EquipSkinIdx = skinIdx;
        EquipSkinAttrIdx = attrIdx;
    }

}
