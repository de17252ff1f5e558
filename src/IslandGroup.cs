/*
 * Serializable group of Island objects with a completion flag, plus four island kinds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class IslandGroup
{
    public List<Island> group;

    public bool isComplete;

    /// <summary>
    /// Leaves group null; only the one-island constructor creates the list.
    /// </summary>
    public IslandGroup()
    {
    }

    /// <summary>
    /// A new group holding one island.
    /// </summary>
    public IslandGroup(Island island)
    {
        group = new List<Island>() { island };
    }
}

public enum IslandType
{
    House,
    Animal,
    Statue,
    Fly
}
