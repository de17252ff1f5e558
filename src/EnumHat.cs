/*
 * Names thirteen hats and then Default, which comes last and so has the underlying value 13.
 */
using UnityEngine;

public enum EnumHat
{
    Hat_Amongus_Red,Hat_Amongus_Yellow,Hat_Chicken,
    Hat_Corgi,Hat_Goku,Hat_Ninja,Hat_Pineapple,Hat_Thor,
    Hat_Viking,Hat_Minecraft,Hat_Pikachu,Hat_Glasses,Hat_Horse,Default
}
