/*
 * Runs a screen where keys buy chest rewards. Open rebuilds the key icons from keyParent's
 * children, shows as many as the player holds and closes the opened chests. RandomReward then
 * gives one reward per key icon from a copy of rewardDefine, and DegKey takes three keys and
 * resets the chests. Each ChestLucky's isOpened flag is the shared state: rewards go to the first
 * chest with it clear, and that chest is then flagged. The ad path leaves one random closed chest
 * unflagged so its reward lands there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class ChestController : MonoBehaviour
{
    public S_ChestReward rewardDefine;

    public Image bestReward;
    public GameObject bestRewardGold;

    /// <summary>
    /// Count of visible key icons; DegKey subtracts three and writes the result back as the
    /// player's key total.
    /// </summary>
    public int curKey;
    public List<ChestLucky> lstChest = new List<ChestLucky>();
    public GameObject keyParent;
    /// <summary>
    /// Cleared and refilled from keyParent's children on each Open, so repeated opens don't stack
    /// duplicates.
    /// </summary>
    public List<GameObject> lstkey = new List<GameObject>();
    public GameObject btnAction;
    public GameObject btnContinue;

    public int openSpecial;

    public bool isGetSpecial;

    public PlayerSkin skin = null;

    private bool isViewAds;

    /// <summary>
    /// Editor menu shortcut for a special open.
    /// </summary>
    [ContextMenu("OPEN")]
    private void Open()
    {
        Open(true);
    }

    /// <summary>
    /// RandomReward and DegKey read the lstkey and curKey rebuilt here, so this runs first on each
    /// showing.
    /// </summary>
    public void Open(bool isSpecial = false)
    {
        isGetSpecial = false;
        openSpecial = isSpecial ? 1000 : 0;
        btnAction.SetActive(true);
        btnContinue.SetActive(false);
        lstkey.Clear();
        for (var i = 0; i < keyParent.transform.childCount; i++)
        {
            var child = keyParent.transform.GetChild(i);
            lstkey.Add(child.gameObject);
        }
        // The keys shown are the ones the player holds.
        for (var i = 0; i < lstkey.Count; i++) lstkey[i].SetActive(i < DataManager.Instance.playerData.key);

        // Only chests already flagged as opened are reset: Disable(false) shows them closed again.
        foreach (var c in lstChest)
        {
            if (!c.isOpened) continue;
            c.isOpened = false;
            c.Disable(false);
        }

        bestReward.gameObject.SetActive(false);
        bestRewardGold.SetActive(false);
        // Counted after the loop above: 5 keys held with 9 icons gives 5, while 12 held caps at 9.
        curKey = lstkey.Where(t => t.activeSelf).ToList().Count;
        UIManager.Ins.ShowTopBar(false);
        UIManager.Ins.ShowHome(false);
        // A stored sound flag of exactly 0 mutes the open sound; any other value, including
        // negative, plays it.
        var soundInGame = PlayerPrefs.GetInt("isMusic", 0);
        if (soundInGame != 0)
        {
            SoundController.PlaySoundEffect(SoundController.Instance.Open_Chest);
        }

        // Passing 0 refreshes the gold label without adding gold.
        UIControl.Instance.Update_Gold(0);
    }


    /// <summary>
    /// Both lists are copies, so removals here never touch rewardDefine.lstRewardDefine.
    /// </summary>
    public void RandomReward(bool isSpecial = false)
    {
        var allRw = new List<S_ChestRewardInfo>();
        var allLuckyRw = new List<S_ChestRewardInfo>();
        foreach (var srw in rewardDefine.lstRewardDefine)
        {
            allRw.Add(srw);

            if (srw.type == LuckyReward.LUCKY)
                allLuckyRw.Add(srw);
        }

        // nb starts at exactly 2000 or 500 with a 1 in 5000 chance each; any other value skips
        // both blocks and every key draws at random.
        var nb = Random.Range(0, 5000);
        var nbLucky = Random.Range(0, 10000);

        // every is true about 20% of the time; both lucky branches clear it, so at most one key
        // gets the guaranteed first lucky entry.
        var every = nbLucky < 2000;
        MMVibrationManager.Haptic(HapticTypes.Selection);

        // Each random draw adds 0.2s, so three plain draws disable their chests at 0.2, 0.4 and
        // 0.6s; a lucky draw resets it to 0.2s.
        var timeDelay = 0f;

        for (var i = 0; i < lstkey.Count; ++i)
        {
            if (nb == 2000)
            {
                // With no lucky entries left, nb flips to 500, the 500 block flips it back, and
                // the key falls through to a random draw.
                if (allLuckyRw.Count == 0)
                {
                    nb = 500;
                }

                else if (every)
                {
                    if (allLuckyRw.Count == 0)
                    {
                        nb = 500;
                    }
                    else
                    {
                        // This takes the first lucky entry and removes it from both lists.
                        var r0 = allLuckyRw[0];
                        allRw.Remove(r0);
                        allLuckyRw.RemoveAt(0);
                        StartCoroutine(IeVibrationChest());
                        timeDelay = .2f;
                        if (r0.type == LuckyReward.LUCKY)
                        {
                            GetLuckyReward(r0, r0.value, isSpecial);
                        }
                        else
                        {
                            GetLuckyReward(r0, r0.value, false);
                        }

                        // The chest just given the reward counts as opened, so the next key fills
                        // the next chest.
                        lstChest.Find(c => !c.isOpened).isOpened = true;
                        StartCoroutine(ChestActionDisable(i + 1, timeDelay));
                        every = false;
                        continue;
                    }
                }
                else if (Random.Range(0, 3) != 0)
                {
                    // Random.Range(0, 3) yields 0, 1 or 2, so two times in three nb switches to
                    // 500 before the random draw.
                    nb = 500;
                }
                else
                {
                    every = false;
                }
            }

            // Mirrors the 2000 block with 500 and 2000 swapped, so a key arriving from it can
            // bounce nb straight back.
            if (nb == 500)
            {
                if (allLuckyRw.Count == 0)
                {
                    nb = 2000;
                }
                else if (every)
                {
                    if (allLuckyRw.Count == 0)
                    {
                        nb = 2000;
                    }
                    else
                    {
                        // Here the first lucky entry is taken and removed from both lists.
                        var r0 = allLuckyRw[0];
                        allRw.Remove(r0);
                        allLuckyRw.RemoveAt(0);
                        StartCoroutine(IeVibrationChest());
                        timeDelay = .2f;
                        if (r0.type == LuckyReward.LUCKY)
                        {
                            GetLuckyReward(r0, r0.value, isSpecial);
                        }
                        else
                        {
                            GetLuckyReward(r0, r0.value, false);
                        }

                        // Crediting comes first because GetLuckyReward fills the first closed
                        // chest and this line flags that same one; swapped, the next chest would
                        // be filled.
                        lstChest.Find(c => !c.isOpened).isOpened = true;
                        StartCoroutine(ChestActionDisable(i + 1, timeDelay));
                        every = false;
                        continue;
                    }
                }
                else if (Random.Range(0, 3) != 0)
                {
                    nb = 2000;
                }
                else
                {
                    every = false;
                }
            }

            // Removing the pick from allRw, and from allLuckyRw if it is lucky, keeps one reward
            // from filling two chests.
            var randIndex = Random.Range(0, allRw.Count);
            var reward = allRw[randIndex];
            allRw.RemoveAt(randIndex);
            if (reward.type == LuckyReward.LUCKY)
                allLuckyRw.Remove(reward);
            timeDelay += .2f;
            StartCoroutine(IeVibrationChest());
            if (reward.type == LuckyReward.LUCKY)
            {
                GetLuckyReward(reward, reward.value, isSpecial);
            }
            else
            {
                GetLuckyReward(reward, reward.value, false);
            }

            lstChest.Find(c => !c.isOpened).isOpened = true;
            StartCoroutine(ChestActionDisable(i + 1, timeDelay));
        }

        isGetSpecial = false;
    }

    private IEnumerator IeVibrationChest()
    {
        yield return new WaitForSeconds(.1f);
        MMVibrationManager.Haptic(HapticTypes.Selection);
    }

    /// <summary>
    /// curKey is refreshed as a side effect, but the result depends only on playerData.key being at
    /// least 3.
    /// </summary>
    public bool CheckCanOpen()
    {
        curKey = lstkey.Where(t => t.activeSelf).ToList().Count;

        return DataManager.Instance.playerData.key >= 3;
    }

    /// <summary>
    /// Every chest goes back to closed and visible, and the stored key count is overwritten from
    /// curKey: 5 becomes 2, and 2 becomes 0.
    /// </summary>
    public void DegKey()
    {
        foreach (var c in lstChest)
        {
            c.isOpened = false;
            c.Disable(false);
        }

        curKey = Mathf.Max(curKey - 3, 0);
        DataManager.Instance.playerData.key = Mathf.Max(curKey, 0);

        for (var i = 0; i < lstkey.Count; ++i)
        {
            lstkey[i].SetActive(i < curKey);
            if (i >= 3) lstkey[i].GetComponent<ChestKeyItem>().Init(null);

            // Rewritten on each pass with the same text, e.g. 2/9 for 2 keys and 9 icons.
            UIManager.Ins.txtKey.text = DataManager.Instance.playerData.key + "/" +
                                                        lstkey.Count;
        }
    }

    /// <summary>
    /// Flags every chest but one random closed chest as opened, so GetLuckyReward and OnShowAds
    /// both land on that chest.
    /// </summary>
    public void ShowAdsButton()
    {
        isViewAds = false;
        var closed = lstChest.FindAll(c => !c.isOpened);
        var adChest = closed[Random.Range(0, closed.Count)];
        foreach (var c in lstChest)
        {
            if (c != adChest) c.isOpened = true;
        }

        btnAction.transform.parent.gameObject.SetActive(true);
        btnAction.SetActive(true);
        btnContinue.SetActive(false);
        PlayerPrefs.SetInt("HAS_OPEN_CHEST_AD", 1);
    }

    /// <summary>
    /// The return inside the loop means btnContinue is turned on here only when no closed chest was
    /// found.
    /// </summary>
    public void OnShowAds()
    {
        btnAction.SetActive(false);
        // The ad's chest gets its reward like a chest opened with a key.
        var rw = DrawReward();
        GetLuckyReward(rw, rw.value, false);
        DataManager.Instance.Game_Save();
        foreach (var c in lstChest)
        {
            if (c.isOpened) continue;

            c.Disable(true);
            c.SetSpecialReward(false);
            c.isOpened = true;
            return;
        }

        btnContinue.SetActive(true);
    }

    public void OnShowAdsDone()
    {
        MaxSdkManager.ins.ShowVideo(OnShowAds, () => { }, "Chest");
    }

    /// <summary>
    /// Undoes what Open hid: refreshes the gold and key displays, shows home and top bar, then
    /// deactivates this screen.
    /// </summary>
    public void Cancel()
    {
        var soundInGame = PlayerPrefs.GetInt("isMusic", 0);
        if (soundInGame != 0)
        {
            SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
        }
        UIControl.Instance.Update_Gold(0);
        KeyManager.Ins.UpdateKey();
        UIManager.Ins.ShowHome(true);
        UIManager.Ins.ShowTopBar(true);

        gameObject.SetActive(false);
    }

    public void ShowContinueBtn()
    {
        btnContinue.SetActive(true);
    }

    /// <summary>
    /// The first chest in lstChest not yet opened gets the reward, credited to the player.
    /// </summary>
    public void GetLuckyReward(S_ChestRewardInfo rw, int value, bool isSpecial)
    {
        foreach (var c in lstChest)
        {
            if (c.isOpened) continue;

            c.Credit(rw, value);
            c.SetSpecialReward(isSpecial);
            return;
        }
    }

    /// <summary>
    /// Both branches return, so only the first chest in lstChest is checked; if it is opened, no
    /// skin is offered.
    /// </summary>
    public void GetOutfitOffer()
    {
        foreach (var c in lstChest)
        {
            if (c.isOpened) return;

            c.Init(skin);
            return;
        }
    }
}

public partial class ChestLucky : MonoBehaviour
{
    public ChestController manager;
    public Animator anim;
    public Image specialRw;
    /// <summary>
    /// Shared with ChestController, which credits the first chest with this clear and then sets it.
    /// </summary>
    [HideInInspector] public bool isOpened = false;

    public Image rewardIcon;
    public Text rewardValue;
    [SerializeField] private int value;

    public S_ChestRewardInfo reward;

    public void Init(S_ChestRewardInfo rw, bool isBest = false)
    {
        reward = rw;
        rewardIcon.sprite = rw.icon;

        // The label shows this chest's own serialized value; rw supplies only the icon and the
        // stored reward.
        rewardValue.text = value.ToString();
        if (isBest)
        {
            manager.bestReward.sprite = rw.icon;
            manager.bestReward.gameObject.SetActive(true);
            manager.bestRewardGold.SetActive(false);
            manager.bestReward.color = new Color(1, 1, 1, 1);
        }
    }

    /// <summary>
    /// The || short-circuits, so SpendKey is never called for a chest already opened.
    /// </summary>
    public void OnClick()
    {
        // No key, no chest: a closed chest opens by spending one key.
        if (isOpened || !manager.SpendKey(this)) return;
        StartCoroutine(IeOnClick(false));
    }

    public void Vibration()
    {
        MMVibrationManager.Haptic(HapticTypes.Selection);
    }

    /// <summary>
    /// Waits 0.3s after the Open trigger before vibrating and flagging the chest, then reveals the
    /// icon for a special reward or hides the whole chest.
    /// </summary>
    private IEnumerator IeOnClick(bool isSpecialReward)
    {
        anim.SetTrigger("Open");
        yield return new WaitForSeconds(0.3f);
        Vibration();
        isOpened = true;
        if (isSpecialReward)
        {
            rewardIcon.gameObject.SetActive(true);
            specialRw.gameObject.SetActive(false);
        }
        else
        {
            Disable(true);
        }
        FirebaseManager.Instance.LogEvent("chest_open_count");
    }

    /// <summary>
    /// Setting isOpened from b goes with hiding an opened chest and showing a closed one.
    /// </summary>
    public void Disable(bool b)
    {
        isOpened = b;
        // Passing true deactivates the chest's GameObject, which also stops any coroutine running
        // on it.
        gameObject.SetActive(!b);
    }

    /// <summary>
    /// Exactly one of the two images stays visible: the special image for true, the reward icon for
    /// false.
    /// </summary>
    public void SetSpecialReward(bool b)
    {
        rewardIcon.gameObject.SetActive(!b);
        specialRw.gameObject.SetActive(b);
    }
}
