/*
 * Empty base for modules attached to character entities.
 */
using UnityEngine;

public class CharacterModuleBase : EntityModuleBase<CharacterEntity>
{

}
