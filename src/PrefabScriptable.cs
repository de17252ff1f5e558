/*
 * Asset listing Prefab entries, each tying an ID to a game object and an icon sprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Prefab
{
    public ID id;
    public GameObject prefab;
    public Sprite icon;
}

[CreateAssetMenu(menuName = nameof(PrefabScriptable))]
public class PrefabScriptable : ScriptableObject
{
    public List<Prefab> prefabs;
}
