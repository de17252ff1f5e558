/*
 * Builds the save key and defines the serializable PlayerData profile that DataManager writes as
 * JSON. KEY's static constructor runs once, on first use, and builds GAME_DATA from TT.CURRENT and
 * GameManager.PACKAGE_NAME, so the key depends on those values at that moment. PlayerData holds
 * currency, progress, owned items and equipped choices, with helpers that create missing nested
 * objects on demand.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
public static class KEY
{
    public static string GAME_DATA;

    static KEY()
    {
        string str = $"KD52{TT.CURRENT}{GameManager.PACKAGE_NAME}{TT.CURRENT}ER";
        GAME_DATA = $"{str}_GAME_DATA";
    }
}
[Serializable]
public class PlayerData
{

    public int level;
    public int gold;
    public int key;
    public int level_Weapon;
    public int level_Earning;
    public int levelMini;
    public bool isNoAds;
    public List<PlayerSkin> skins;
    public List<PlayerWeapon> weapons;
    public List<PlayerDance> dances;
    public bool isFirstIsland;
    public List<IslandGroup> island;
    public int islandLevel;
    public int islandHammer;
    public List<BuildComplete> buildComplete;
    public UnlockItem unlockItem;
    public FirebaseData firebaseData;
    /// <summary>
    /// Field initializers create both, so a new PlayerData has them even though Game_ClearData
    /// never sets them.
    /// </summary>
    public SkinSave<Dance_Type> dance = new SkinSave<Dance_Type>();
    public SkinSave<Weapon_Type> gun = new SkinSave<Weapon_Type>();
    public int WinStreak;
    /// <summary>
    /// Creates an empty list when it is missing, then returns the first entry, or null when there
    /// is none.
    /// </summary>
    public BuildComplete BuildComplete_Get()
    {
        if (buildComplete == null)
        {
            buildComplete = new List<BuildComplete>();
        }
        if (buildComplete.Count > 0 && buildComplete[0] != null)
        {
            return buildComplete[0];
        }
        return null;
    }
    /// <summary>
    /// True only when exactly four weapons are owned and none of them matches the equipped gun
    /// type.
    /// </summary>
    public bool ShowWeaponOffer()
    {
        if (weapons != null && weapons.Count == 4 && !weapons.Exists(x => x.type == gun.curType))
        {
            return true;
        }
        return false;
    }
    public UnlockItem GetUnLockItem()
    {
        if (unlockItem == null)
        {
            unlockItem = new UnlockItem();
            unlockItem.Randome();
        }
        return unlockItem;
    }
    /// <summary>
    /// With no unlockItem, creates one and returns Randome's result. Otherwise it rerolls and
    /// returns true only when the number of owned skins isn't 5 and the current outfit is already
    /// owned.
    /// </summary>
    public bool RefreshUnlockItem()
    {
        if (unlockItem == null)
        {
            unlockItem = new UnlockItem();
            return unlockItem.Randome();
        }
        if (skins.Count != 5)
        {
            if (skins.Exists(x => x.skinType == this.unlockItem.outfitId))
            {
                unlockItem.Randome();
                return true;
            }
        }
        return false;
    }
}
