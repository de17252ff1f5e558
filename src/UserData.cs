using System;
using System.Collections.Generic;

/// <summary>
/// Serializable save model for level, gold, ad removal and hats.
/// </summary>
[Serializable]
public class UserData
{
    public int level;
    public  int gold;
    public bool isNoAds;
    public FirebaseData firebaseData;
    public List<HatPlayer> hats;
    public int haveHat, haveCar, carrotChance, adsCount;
    public bool isSoundVF, isSoundBG, isFarm;
    /// <summary>True while ads are shown (the opposite sense of isNoAds).</summary>
    public bool isAds;
}
