using System;
using UnityEngine;

/// <summary>
/// Tracks progress toward unlocking one outfit.
/// </summary>
[Serializable]
public class UnlockItem
{
        public Sprite img;
        public Skin_Type outfitId;
        public float progress;
}
