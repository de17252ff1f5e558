/*
 * Keeps the player's saved progress in a PlayerData object, alongside the serialized catalogs of
 * skins, weapons, dances and build prefabs that the player's items are taken from. The Awake of
 * the persisting instance loads the JSON save, or builds a starting profile when the load gives
 * null. The add, wear and unwear methods edit playerData and then write the whole object back
 * through Game_Save. Pausing and quitting also save, while Start and resuming hand ad loading and
 * showing to MaxSdkManager. The lookup helpers scan lists in order and return null or a new empty
 * object when nothing matches.
 */
using DisneyMobile.CoreUnitySDK;
using Newtonsoft.Json;
using SubjectNerd.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine;

[DefaultExecutionOrder(-100)]
public partial class DataManager : MonoBehaviour
{
    /// <summary>
    /// Static handle to the persisting instance, set in Awake.
    /// </summary>
    public static DataManager Instance;
    public PlayerData playerData;
    /// <summary>
    /// Catalog of every skin; playerData.skins holds only the owned ones, and claiming a skin adds
    /// the catalog object itself.
    /// </summary>
    public List<PlayerSkin> skins;
    /// <summary>
    /// Weapon catalog: Weapon_Default takes its Start entry and GetOfferWeapon draws unowned
    /// weapons from it.
    /// </summary>
    [Reorderable] public List<PlayerWeapon> weapons;
    /// <summary>
    /// Dance catalog; Dance_Default takes its Idle entry for a new profile.
    /// </summary>
    public List<PlayerDance> dances;
    public Dictionary<Skin_Type, PlayerSkin> dicSkin;
    public List<IslandDataScriptable> island;
    public List<DataUpgradeWeapon> listWeapon;
    public List<DataUpgradeEarning> listEarning;
    public Dictionary<ID, Prefab> dicPrefab;
    public PrefabScriptable prefabsBuild;
    public bool isLoad;
    public LoadingScreen loadingScreen;
    [SerializeField]
    private bool isTest;
    public BuildScriptable buildAnimal;
    public bool isShowingInter;
    private void Awake()
    {
        // Only the first instance registers and persists across scenes; the copy a reloaded scene
        // brings destroys itself, so its empty data is never saved over the player's.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            // Loaded here (DataManager runs first) so playerData is set before the other Awakes.
            Game_Load();
        }
        else
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Ads run here only when MaxSdkCallbacks.Instance exists; isTest or the no-ads purchase skips
    /// the full-screen ad but still shows the banner.
    /// </summary>
    private void Start()
    {
        if (MaxSdkCallbacks.Instance != null)
        {
            MaxSdkManager.ins.OnPreLoad();
            if (!isTest && !playerData.isNoAds)
            {
                MaxSdkManager.ins.ShowWithCheckTime();
            }
            UIManager.Ins.ShowBanner();
            // Registers ShowInterLevelEnd under the Level event's name in the dispatcher's cache.
            EventDispatcher.CacheEvent[EventID.Level.ToString()] = ShowInterLevelEnd;
        }
        Application.targetFrameRate = 90;
    }
    private void OnApplicationPause(bool pause)
    {
        // A paused app may be killed in the background, so pausing saves the progress; the rest is for resuming.
        if (pause)
        {
            Game_Save();
            return;
        }
        // On resume, an ad that isn't loaded is requested again; a loaded one is shown only with
        // network access and without no-ads.
        if (!MaxSdkManager.ins.IsLoaded())
        {
            MaxSdkManager.ins.OnPreLoad();
        }
        else
        {
            if (Application.internetReachability != NetworkReachability.NotReachable && !playerData.isNoAds)
            {
                MaxSdkManager.ins.ShowWithCheckTime();
            }
        }
    }
    private void OnApplicationQuit()
    {
        Game_Save();
    }

    /// <summary>
    /// Serializes the whole playerData on every call and writes the same JSON under two keys;
    /// Game_Load reads back only the first key.
    /// </summary>
    public void Game_Save()
    {
        string json = JsonConvert.SerializeObject(playerData);
        AANC.writeLocalFile(V4.DataResource, KEY.GAME_DATA, json);
        AANC.writeLocalFile(V4.DataResource, KEY.GAME_DATA + "_2", json);
    }

    private void Game_Load()
    {
        string json = AANC.readLocalFile(V4.DataResource, KEY.GAME_DATA);
        playerData = JsonConvert.DeserializeObject<PlayerData>(json);
        // A null result from deserializing replaces the profile with a fresh one, which
        // Game_ClearData also saves.
        if (playerData == null)
        {
            Game_ClearData();
        }
    }
    /// <summary>
    /// The default weapon, skin and dance come from the catalogs, so those serialized lists must be
    /// filled before Awake runs.
    /// </summary>
    public void Game_ClearData()
    {
        playerData = new PlayerData();
        // Levels are 0-based; the HUD shows level + 1.
        this.playerData.level = 0;
        this.playerData.gold = 1000;
        this.playerData.weapons = new List<PlayerWeapon>() { Weapon_Default() };
        this.playerData.skins = new List<PlayerSkin>() { Skin_Default() };
        this.playerData.buildComplete = new List<BuildComplete>() { Complete_Default() };
        this.playerData.dances = new List<PlayerDance>() { Dance_Default() };
        this.playerData.island = new List<IslandGroup>();
        Game_Save();
    }

    public void Game_Add_Skin(PlayerSkin _skinNew)
    {
        this.playerData.skins.Add(_skinNew);
        Game_Save();
    }
    /// <summary>
    /// The loop counts owned skins already flagged as claimed and notes whether this type is owned.
    /// Example: with three claimed skins owned, claim + 1 is 4, so this fourth claimed skin gets
    /// rank 5; a third or fifth one keeps its catalog rank.
    /// </summary>
    public void Game_Add_Skin_Claim(Skin_Type _skinType)
    {
        int claim = 0;
        int index = -1;
        for (int i = 0; i < playerData.skins.Count; i++)
        {
            if (playerData.skins[i].isClaim)
            {
                claim++;
            }
            if (playerData.skins[i].skinType == _skinType)
            {
                index = i;
            }
        }
        // The claimed skin is the catalog's, added once; one already owned is not added again.
        PlayerSkin skin = skins.Find(x => x.skinType == _skinType);
        if (index < 0 && skin != null)
        {
            skin.isClaim = true;
            if (claim + 1 == 4)
            {
                skin.rank = 5;
            }
            Game_Add_Skin(skin);
        }
    }
    public void UnWear()
    {
        this.playerData.skins.ForEach(t => t.isWearing = false);
        Game_Save();
    }
    /// <summary>
    /// The skin must already be owned, since its entry is looked up in playerData.skins by type
    /// after every wearing flag is cleared.
    /// </summary>
    public void Wear_Skin(PlayerSkin skin)
    {
        UnWear();
        playerData.skins.Find(t => t.skinType == skin.skinType).isWearing = true;
        Game_Save();
    }

    public PlayerSkin GetFreeSkinReward()
    {
        // Candidates are catalog skins the player doesn't own that are flagged for the free offer.
        List<PlayerSkin> list = skins.FindAll(x => !playerData.skins.Exists(t => t.skinType == x.skinType) && x.IsHasFreeOffer);
        // As in GetFreeSkinNormal, an empty list falls back to the last catalog entry of type None.
        if (list.Count == 0)
        {
            list.Add(skins.FindLast(t => t.skinType == Skin_Type.None));
        }
        // Random.Range with int bounds excludes the maximum.
        return list[UnityEngine.Random.Range(0, list.Count)];
    }
    public PlayerSkin GetFreeSkinNormal()
    {
        List<PlayerSkin> list = skins.FindAll(x => !playerData.skins.Exists(t => t.skinType == x.skinType) && x.IsHasFreeNormal);
        if (list.Count == 0)
        {
            list.Add(skins.FindLast(t => t.skinType == Skin_Type.None));
        }
        // Unlike the reward version, this returns the first candidate in catalog order, not a
        // random one.
        return list[0];
    }

    /// <summary>
    /// A weapon type that is already owned is not added again, and nothing is saved in that case.
    /// </summary>
    public void Game_Add_Weapon(PlayerWeapon _new)
    {
        PlayerWeapon playerWeapon = playerData.weapons.Find(t => t.weaponType == _new.weaponType);
        if (playerWeapon != null)
        {
            if (playerWeapon.weaponType == _new.weaponType)
            {
                return;
            }
        }
        playerData.weapons.Add(_new);
        Game_Save();
    }

    /// <summary>
    /// The equipped weapon is kept only as gun.curType, not as flags on the weapon entries;
    /// unwearing resets it to DEFAULT.
    /// </summary>
    public void UnWearWeapon()
    {
        playerData.gun.curType = Weapon_Type.DEFAULT;
        Game_Save();
    }
    public void Wear_Weapon(PlayerWeapon weapon)
    {
        UnWearWeapon();
        playerData.gun.curType = weapon.weaponType;
        Game_Save();
    }
    /// <summary>
    /// An unowned type gives a new empty PlayerWeapon, not null, so a null check can't test
    /// ownership.
    /// </summary>
    public PlayerWeapon Weapon_Get(Weapon_Type _type)
    {
        for (int i = 0; i < playerData.weapons.Count; i++)
        {
            if (playerData.weapons[i].weaponType == _type)
            {
                return playerData.weapons[i];
            }
        }
        return new PlayerWeapon();
    }
    public PlayerWeapon Weapon_Default()
    {
        for (int i = 0; i < weapons.Count; i++)
        {
            if (weapons[i].weaponType == Weapon_Type.Start)
            {
                return weapons[i];
            }
        }
        return new PlayerWeapon();
    }
    /// <summary>
    /// Offers only while fewer than 5 weapons are owned, and returns null otherwise or when the
    /// list is null. Example: 3 owned out of 6 in the catalog leaves 3 candidates, and
    /// Random.Range(0, 3) picks index 0, 1 or 2; if the catalog adds nothing new, a random owned
    /// weapon is returned instead.
    /// </summary>
    public PlayerWeapon GetOfferWeapon()
    {
        if (playerData.weapons != null && playerData.weapons.Count < 5)
        {
            List<PlayerWeapon> list = new List<PlayerWeapon>();
            for (int i = 0; i < weapons.Count; i++)
            {
                if (!playerData.weapons.Exists(x => x.weaponType == weapons[i].weaponType))
                {
                    list.Add(weapons[i]);
                }
            }
            if (list.Count > 0)
            {
                return list[UnityEngine.Random.Range(0, list.Count)];
            }
            else
            {
                return playerData.weapons[UnityEngine.Random.Range(0, playerData.weapons.Count)];
            }
        }
        return null;
    }
    /// <summary>
    /// Unlike weapons, dances are added without a duplicate check.
    /// </summary>
    public void Game_Add_Dance(PlayerDance _new)
    {
        playerData.dances.Add(_new);
        Game_Save();
    }

    public void UnWearDance()
    {
        playerData.dances.ForEach(t => t.isWearing = false);
        Game_Save();
    }
    /// <summary>
    /// As with skins, the dance must already be owned, because its wearing flag is set on the owned
    /// entry of the same type.
    /// </summary>
    public void Wear_Dance(PlayerDance dance)
    {
        UnWearDance();
        playerData.dances.Find(t => t.danceType == dance.danceType).isWearing = true;
        Game_Save();
    }
    public PlayerDance Dance_Get(Dance_Type _type)
    {
        for (int i = 0; i < playerData.dances.Count; i++)
        {
            if (playerData.dances[i].danceType == _type)
            {
                return playerData.dances[i];
            }
        }
        return new PlayerDance();
    }
    public PlayerDance Dance_Default()
    {
        for (int i = 0; i < dances.Count; i++)
        {
            if (dances[i].danceType == Dance_Type.Idle)
            {
                return dances[i];
            }
        }
        return new PlayerDance();
    }
    /// <summary>
    /// The callback runs only after the new island group has been saved.
    /// </summary>
    public void Game_Add_Island(Island _islandNew, Action _action)
    {
        playerData.island.Add(new IslandGroup(_islandNew));
        Game_Save();
        _action?.Invoke();
    }
    /// <summary>
    /// Finds the first prefabsBuild entry with this ID by linear search, or null when none matches.
    /// </summary>
    public GameObject Get_Prefab_From_Island(ID _id)
    {
        for (int i = 0; i < prefabsBuild.prefabs.Count; i++)
        {
            if (prefabsBuild.prefabs[i].id == _id)
            {
                return prefabsBuild.prefabs[i].prefab;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads the texture from the catalog entry, so the skin need not be owned.
    /// </summary>
    public Texture Get_Skin(Skin_Type _type)
    {
        for (int i = 0; i < skins.Count; i++)
        {
            if (skins[i].skinType == _type)
            {
                return skins[i].texture;
            }
        }
        return null;
    }
    /// <summary>
    /// Counts the island catalog entries, not the islands in playerData.island.
    /// </summary>
    public int Island_Count() => island.Count;

   
}
