/*
 * Serializable record per player hat: the hat id, equipped and locked flags, and an ads count.
 */
using System;
using UnityEngine;

[System.Serializable]
public class HatPlayer
{
    public EnumHat id;
    public bool isEquip;
    public bool isLock;
    public int ads;
}
