/*
 * Shows a reward sprite in a panel and, on Close, logs a view_outfit_home event with the current
 * skin item before hiding the panel; ColorManager declares three static color arrays and a
 * getColor lookup.
 */
using AppsFlyerSDK;
using UnityEngine;
using UnityEngine.UI;

public class ClaimOutfitPanel : MonoBehaviour
{
    public Image rewardImg;

    public void Init(Sprite s, bool b = true)
    {
        rewardImg.sprite = s;
    }

    public void Close()
    {
        FirebaseManager.Instance.LogEvent("view_outfit_home", "skin", DataManager.Instance.GetSkinItem());
        gameObject.SetActive(false);
    }
}

public class ColorManager : MonoBehaviour
{
    private static Color32[] foxColors;

    private static Color32[] chickenColors;

    private static Color32[] emptyColors;

    public static Color32[] getColor(string colorDescription)
    {
        return null;
    }
}
