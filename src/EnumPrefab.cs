/*
 * Keys for effect prefabs, marked with the Fx_ prefix (fx_Swim is lower case), followed by
 * Prefab_Arrow, Etc and Man.
 */
using UnityEngine;

public enum EnumPrefab
{
    Fx_Explosive, Fx_ExplosiveEnemy, Fx_Text, Fx_Gold, Fx_Remove
    , Fx_Tnt, Fx_Build, Fx_Build_Island, Fx_JumpBoots,
    Fx_Explosive_Island, Fx_Explosive_TreeFake, Fx_GoldEarn, Fx_ExplosiveEnemy_Yellow, fx_Swim,

    Prefab_Arrow, Etc, Man
}
