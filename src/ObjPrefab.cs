using System;
using UnityEngine;

/// <summary>
/// Pairs an EnumPrefab key with the prefab it spawns.
/// </summary>
[Serializable]
public class ObjPrefab
{
    public EnumPrefab id;
    public GameObject prefab;
}
