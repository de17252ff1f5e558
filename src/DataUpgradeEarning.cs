/*
 * Asset type, created from the EZ menu, that stores the cost of the next upgrade level.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "EZ/DataUpgradeEarning")]
public class DataUpgradeEarning : ScriptableObject
{
    public int costNextLevel;
}
