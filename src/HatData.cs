using System;
using UnityEngine;

[System.Serializable]

public class HatData
{
    public EnumHat id;
    /// <summary>
    /// Gold price of the hat.
    /// </summary>
    public int priceGold;
    /// <summary>
    /// Number of ad views that unlock the hat.
    /// </summary>
    public int priceAds;
    /// <summary>
    /// Shop state of the hat at run time (not saved): its icon, equipped and locked flags, and the
    /// ad views counted so far.
    /// </summary>
    public Sprite spr;
    public bool isEquip;
    public bool isLock;
    public int adsWatched;
}
