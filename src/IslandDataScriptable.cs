/*
 * Asset, created from the Create menu, holding a list of IslandData records.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = nameof(IslandDataScriptable))]
public class IslandDataScriptable : ScriptableObject
{
    public List<IslandData> island;
}
