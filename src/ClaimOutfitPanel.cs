using AppsFlyerSDK;
using ArenaSurvive.BelreLin;
using ArenaSurvive.CES;
using UnityEngine;
using UnityEngine.UI;

public class ClaimOutfitPanel : MonoBehaviour
{
    public Image rewardImg;

    /// <summary>
    /// The b parameter is not used; only the sprite is set.
    /// </summary>
    public void Init(Sprite s, bool b = true)
    {
        rewardImg.sprite = s;
    }

    public void Close()
    {
        // The event is logged with the current skin name before the panel is hidden.
        CustomEventService.Invoke("view_outfit_home", new ParameterChestReward(MainMenuUI.ins.currentSkinName));
        gameObject.SetActive(false);
    }
}

public class ColorManager : MonoBehaviour
{
    private static Color32[] foxColors;

    private static Color32[] chickenColors;

    private static Color32[] emptyColors;

    /// <summary>
    /// This always returns null regardless of the description passed in.
    /// </summary>
    public static Color32[] getColor(string colorDescription)
    {
        return null;
    }
}
