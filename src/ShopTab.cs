using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One tab of a shop page: the records it shows. The weapon shop keeps the dance shop's field name.
/// </summary>
[Serializable]
public class ShopTab<T>
{
    public List<T> m_listDance = new List<T>();
}

/// <summary>
/// A shop tab as its tiles see it: the container and the SkinItems among its children.
/// </summary>
public class UITab
{
    public Transform container;

    public List<SkinItem> skins
    {
        get
        {
            List<SkinItem> list = new List<SkinItem>();
            for (int i = 0; i < container.childCount; i++)
            {
                SkinItem item = container.GetChild(i).GetComponent<SkinItem>();
                if (item != null)
                    list.Add(item);
            }
            return list;
        }
    }

    /// <summary>
    /// Redraws the ticks: only the skin tile whose skin the player wears (in the saved data) is ticked.
    /// </summary>
    public void LoadTabs()
    {
        foreach (SkinItem x in skins)
            x.ShowTick(x.skin != null && DataManager.Instance.playerData.skins.Exists(t => t.skinType == x.skin.skinType && t.isWearing));
    }
}

/// <summary>
/// The items of a scrolling shop page, in their order.
/// </summary>
[Serializable]
public class UIItem
{
    public GameObject[] pers;
}
