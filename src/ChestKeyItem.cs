using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One key of the chest room; Init sets its icon, or clears it with null.
/// </summary>
public class ChestKeyItem : MonoBehaviour
{
    public Image icon;

    public void Init(Sprite s)
    {
        icon.sprite = s;
    }
}
