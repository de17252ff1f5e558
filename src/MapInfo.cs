/*
 * Asset holding four separate Element lists, grouped as food, trees, traps and roads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MapInfo : ScriptableObject
{
    public List<Element> elementsFood;

    public List<Element> elementsTree;

    public List<Element> elementsTrap;

    public List<Element> elementsRoad;
}
