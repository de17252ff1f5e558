using System;
using UnityEngine;

/// <summary>
/// An unlockable skin with its price and its locked and equipped state.
/// </summary>
[Serializable]
public class PlayerSkin
{
    public Texture texture;
    public Skin_Type type;
    public int price;
    public Sprite avatar;
    public bool isLock;
    public bool isEquip;
}
/// <summary>
/// Same shape as PlayerSkin, but keyed by Weapon_Type and holding a GameObject in place of a
/// texture.
/// </summary>
[Serializable]
public class PlayerWeapon
{
    public GameObject obj;
    public Weapon_Type type;
    public int price;
    public Sprite avatar;
    public bool isLock;
    public bool isEquip;
}
[Serializable]
public class PlayerDance
{
    public GameObject obj;
    public Dance_Type type;
    public int price;
    public Sprite avatar;
    public bool isLock;
    public bool isEquip;
}

/// <summary>
/// Stored by index, so new skins go at the end to keep saved selections.
/// </summary>
public enum Skin_Type
{
    skin1,skin2,skin3,skin4,skin5,skin6,skin7,skin8,skin9,skin10,skin11,skin12,skin13,skin14,skin15,skin16,skin17,skin18,skin19,skin20,skin21,skin22,skin23,skin24,skin25,skin26,skin27,skin28,skin29,skin30,skin31,skin32,skin33,skin34,skin35,skin36
}
/// <summary>
/// Member names repeat the skin pattern but form a separate type from Skin_Type.
/// </summary>
public enum Weapon_Type
{
    skin1,skin2,skin3,skin4,skin5,skin6,skin7,skin8,skin9,skin10,skin11,skin12,skin13,skin14,skin15,skin16,skin17,skin18,skin19,skin20,skin21,skin22,skin23,skin24,skin25,skin26,skin27
}
public enum Dance_Type
{
    skin1,skin2,skin3,skin4,skin5,skin6,skin7,skin8,skin9
}
