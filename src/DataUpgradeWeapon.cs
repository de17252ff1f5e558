/*
 * Asset type, created from the EZ menu, that stores one weapon's sprite, its object and the cost
 * of the next level.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "EZ/DataUpgradeWeapon")]
public class DataUpgradeWeapon : ScriptableObject
{
    public Sprite sprite_Weapon;
    public GameObject obj_Weapon;
    public int costNextLevel;
}
