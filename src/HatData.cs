using System;
using UnityEngine;

[System.Serializable]

public class HatData
{
    public EnumHat id;
    /// <summary>
    /// Gold price of the hat.
    /// </summary>
    public int gold;
    /// <summary>
    /// Number of ad views that unlock the hat.
    /// </summary>
    public int ads;
}
