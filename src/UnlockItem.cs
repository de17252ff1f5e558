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
        /// <summary>
        /// Rolls a new outfit to unlock and restarts its progress.
        /// </summary>
        public bool Randome()
        {
                outfitId = (Skin_Type)UnityEngine.Random.Range(0, (int)Skin_Type.None);
                progress = 0f;
                return true;
        }
}
