using System;
using System.Collections.Generic;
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
        /// Rolls a new outfit to unlock among the catalog skins not yet owned and restarts its progress;
        /// false when every skin is owned.
        /// </summary>
        public bool Randome()
        {
                DataManager data = DataManager.Instance;
                List<PlayerSkin> list = data.skins.FindAll(x => x.skinType != Skin_Type.None && !data.playerData.skins.Exists(t => t.skinType == x.skinType));
                if (list.Count == 0)
                {
                        return false;
                }
                outfitId = list[UnityEngine.Random.Range(0, list.Count)].skinType;
                progress = 0f;
                return true;
        }
}
