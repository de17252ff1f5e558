/*
 * Serializable data holding an icon texture, a list of names and a House list of Prefab entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Country
{
    public Texture icon;
    public List<string> names;
    public List<Prefab> House;
}
