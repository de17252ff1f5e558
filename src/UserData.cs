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
}
