/*
 * Serializable shop records for skins, weapons and dances, plus a generic save of the worn type
 * and the unlocked and boosted indices. JsonIgnore keeps the sprites, textures, objects and alias
 * properties out of Newtonsoft.Json output, leaving prices, flags, indices and prefab names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerSkin
{
    [JsonIgnore]
    public Texture texture;
    public Skin_Type skinType;
    public int cost;
    [JsonIgnore]
    public Sprite sprAvatar;
    public bool isLock;
    public bool isWearing;
    public bool isClaim, IsHasFreeOffer, IsHasFreeNormal;
    public int rank;
    public string namePrefab;
}
[Serializable]
public class PlayerWeapon
{
    [JsonIgnore]
    public GameObject obj;
    public Weapon_Type type;
    public int price;
    [JsonIgnore]
    public Sprite sprAvatar;
    public bool isLocked;
    public bool isWearing;
    /// <summary>
    /// Read-only alias of type, ignored so the JSON does not carry it twice.
    /// </summary>
    [JsonIgnore] public Weapon_Type weaponType => type;
    public int indexSkm;
    [JsonIgnore] public Sprite face, iconLocked, IconSkm;
    [JsonIgnore] public Texture IconTexture_Required;
    public string nameprefab;
}
[Serializable]
public class PlayerDance
{
    [JsonIgnore]
    public GameObject obj;
    public Dance_Type type;
    public int price;
    [JsonIgnore]
    public Sprite sprAvatar;
    public bool isLocked;
    public bool isWearing;
    [JsonIgnore] public Dance_Type danceType => type;
    public int indexInListSkm;
    [JsonIgnore] public Sprite face, iconLocked, IconSkm;
    [JsonIgnore] public Texture IconTexture_Required;
    public string namePrefab;
}

/// <summary>
/// Saved state of one shop (dances or guns): the worn type, the unlocked and the boosted indices.
/// </summary>
[Serializable]
public class SkinSave<T>
{
    public T curType;
    public List<int> listUnLock = new List<int>();
    public List<int> listBooster = new List<int>();
    /// <summary>The last unlocked index, or 0 when none is unlocked.</summary>
    public int LastUnlock() { return listUnLock.Count > 0 ? listUnLock[listUnLock.Count - 1] : 0; }
    /// <summary>
    /// Separates an empty list from one whose last entry is 0.
    /// </summary>
    public bool IsUnlockFirst() { return listUnLock.Count > 0; }
}

public enum Skin_Type
{
    /// <summary>
    /// Values run from skin1 = 0 to skin36 = 35, then None = 36; Newtonsoft writes them as numbers
    /// by default.
    /// </summary>
    skin1,skin2,skin3,skin4,skin5,skin6,skin7,skin8,skin9,skin10,skin11,skin12,skin13,skin14,skin15,skin16,skin17,skin18,skin19,skin20,skin21,skin22,skin23,skin24,skin25,skin26,skin27,skin28,skin29,skin30,skin31,skin32,skin33,skin34,skin35,skin36,None
}
public enum Weapon_Type
{
    /// <summary>
    /// DEFAULT is 0, so each skinN equals N; Start is 28.
    /// </summary>
    DEFAULT,skin1,skin2,skin3,skin4,skin5,skin6,skin7,skin8,skin9,skin10,skin11,skin12,skin13,skin14,skin15,skin16,skin17,skin18,skin19,skin20,skin21,skin22,skin23,skin24,skin25,skin26,skin27,Start
}
