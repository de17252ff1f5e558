using System.Collections;
using UnityEngine;

public partial class ChestController
{
    /// <summary>
    /// After the delay, hides the key spent on a chest; index is one-based.
    /// </summary>
    private IEnumerator ChestActionDisable(int index, float delay)
    {
        yield return new WaitForSeconds(delay);
        lstkey[index - 1].SetActive(false);
    }
}

public partial class ChestLucky
{
    /// <summary>
    /// An outfit offer: the chest shows the skin's avatar and no amount.
    /// </summary>
    public void Init(PlayerSkin skin)
    {
        rewardIcon.sprite = skin.sprAvatar;
        rewardValue.text = "";
    }
}
