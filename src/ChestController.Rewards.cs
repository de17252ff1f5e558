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

    /// <summary>
    /// A reward drawn from rewardDefine.
    /// </summary>
    private S_ChestRewardInfo DrawReward()
    {
        return rewardDefine.lstRewardDefine[Random.Range(0, rewardDefine.lstRewardDefine.Count)];
    }

    /// <summary>
    /// A tapped chest spends one key (saved) and gets a reward; false with no key left. After the last
    /// key the ad button offers one more chest and Continue leaves.
    /// </summary>
    public bool SpendKey(ChestLucky chest)
    {
        if (curKey <= 0) return false;
        curKey--;
        DataManager.Instance.playerData.key--;
        StartCoroutine(ChestActionDisable(curKey + 1, .2f));
        var rw = DrawReward();
        chest.Credit(rw, rw.value);
        DataManager.Instance.Game_Save();
        chest.SetSpecialReward(false);
        chest.isOpened = true;
        if (curKey == 0)
        {
            ShowAdsButton();
            ShowContinueBtn();
        }
        return true;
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

    /// <summary>
    /// Gives this chest its reward and credits it once: amount in gold, or for a lucky reward a skin
    /// the player does not own yet (none when no such skin is left).
    /// </summary>
    public void Credit(S_ChestRewardInfo rw, int amount)
    {
        value = amount;
        Init(rw);
        if (rw.type == LuckyReward.Gold) UIControl.Instance.Update_Gold(value);
        if (rw.type != LuckyReward.LUCKY) return;
        manager.skin = DataManager.Instance.GetFreeSkinNormal();
        if (manager.skin.skinType == Skin_Type.None) return;
        Init(manager.skin);
        DataManager.Instance.Game_Add_Skin(manager.skin);
    }
}
