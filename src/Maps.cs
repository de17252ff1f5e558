/*
 * ScriptableObject holding an ordered list of MapInfo assets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Maps : ScriptableObject
{
    public List<MapInfo> LstMaps;
}
