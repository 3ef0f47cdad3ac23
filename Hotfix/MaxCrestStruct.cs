/*
 * Pairs one max-crest effect config row with whether the pet owns it.
 */
using cfg.Pet;
using System.Numerics;


public struct MaxCrestStruct
{
    public PetMaxCrestEffectConfig config;
    public bool isHave;
}
