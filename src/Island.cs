/*
 * Serializable pairing of an island type with an object ID.
 */
using UnityEngine;

[System.Serializable]
public class Island
{
    public IslandType islandType;
    public ID id;
}
