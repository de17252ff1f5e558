/*
 * Serializable record pairing an IslandType with its list of ID values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class IslandData
{
    public IslandType type;
    public List<ID> id;
}
