using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Catalog defaults, the worn records by name, the weapon/earning upgrade values the HUD shows, and
/// the level-end interstitial.
/// </summary>
public partial class DataManager
{
    /// <summary>
    /// Upgrade button icons: gold when the upgrade is affordable, key otherwise.
    /// </summary>
    public Sprite weaponIconGold, weaponIconKey;

    public PlayerSkin Skin_Default()
    {
        PlayerSkin skin = skins.Find(x => x.skinType == Skin_Type.skin1);
        return skin ?? new PlayerSkin();
    }

    /// <summary>
    /// The first build of the animal catalog, not yet begun.
    /// </summary>
    public BuildComplete Complete_Default()
    {
        return new BuildComplete { id = buildAnimal.builds.Count > 0 ? buildAnimal.builds[0] : ID.NONE };
    }

    /// <summary>
    /// Prefab name of the worn skin, or null when none is worn.
    /// </summary>
    public string GetSkinItem()
    {
        PlayerSkin skin = playerData.skins.Find(x => x.isWearing);
        return skin != null ? skin.namePrefab : null;
    }

    public string GetWeaponSkinItem()
    {
        PlayerWeapon weapon = playerData.weapons.Find(x => x.type == playerData.gun.curType);
        return weapon != null ? weapon.nameprefab : null;
    }

    public string GetDanceSkinItem()
    {
        PlayerDance dance = playerData.dances.Find(x => x.isWearing);
        return dance != null ? dance.namePrefab : null;
    }

    public int weaponLevel => playerData.level_Weapon;

    public int weaponCost => UpgradeCost(listWeapon.ConvertAll(x => x.costNextLevel), weaponLevel);

    public bool IsGoldUpgradeWeapon => playerData.gold >= weaponCost;

    public int earningLevel => playerData.level_Earning;

    public int earningCost => UpgradeCost(listEarning.ConvertAll(x => x.costNextLevel), earningLevel);

    public bool IsGoldUpgradeEarning => playerData.gold >= earningCost;

    /// <summary>
    /// A level's gold reward raised by the earnings level: each level adds a tenth (level 2 pays 120 %).
    /// </summary>
    public int EarningReward(int reward)
    {
        return reward * (10 + earningLevel) / 10;
    }

    // The last row of the list prices every level past its end.
    private static int UpgradeCost(List<int> costs, int level)
    {
        return costs[Mathf.Min(level, costs.Count - 1)];
    }

    /// <summary>
    /// The interstitial at the end of a level: CharacterLego posts EventID.Level with TypeAds.InterLevelEnd.
    /// </summary>
    private void ShowInterLevelEnd(EventParam param)
    {
        if (!(param.value is TypeAds.InterLevelEnd) || playerData.isNoAds) return;
        if (!MaxSdkManager.ins.IsLoaded())
        {
            MaxSdkManager.ins.OnPreLoad();
            return;
        }
        MaxSdkManager.ins.ShowInterstitial(TypeAds.InterLevelEnd.ToString());
        FirebaseManager.Instance.Event_Ads_Inter_Show();
    }
}
