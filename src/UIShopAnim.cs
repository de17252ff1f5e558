/*
 * Runs the dance shop page. StartShop draws a set of distinct random prices and sets each dance's
 * lock from the save. RefreshShop rebuilds the item buttons for every tab, and the buy and ad
 * buttons unlock a random dance and then show it. texturePlayer, skinContainers and listDots are
 * matched by index, and curTab picks the visible tab. State passes between methods through the
 * save's current dance type, coinNeed and timesUnlock on GameManager, and the shared PopupFaceSkin
 * object. StartShop has to run first, because ReLoad needs the default dance it captures and
 * SetBtnUnlockRandomStage reads the prices it draws.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIShopAnim : MonoBehaviour
{
    [SerializeField] Text txtPrice;
    [SerializeField] GameObject btnUnlock;
    [SerializeField] GameObject btnAdsUnlock;
    [SerializeField] GameObject uiSkin;
    [SerializeField] GameObject uiHome;
    [SerializeField] GameObject txt;

    public CanvasGroup grUnlock;

    /// <summary>
    /// One tab of dance records per page. Index i here goes with skinContainers[i] and listDots[i],
    /// and RefreshShop and SetTab index all three lists with the same value.
    /// </summary>
    [SerializeField] List<ShopTab<PlayerDance>> texturePlayer;
    [SerializeField] List<Transform> skinContainers;
    [SerializeField] List<GameObject> listDots;

    [SerializeField] GameObject skinItem;

    /// <summary>
    /// Built again on each RefreshShop call. It maps a type to the item already made for it, so a
    /// later entry of that type reuses that button instead of creating another.
    /// </summary>
    Dictionary<Dance_Type, SkinItem> dicSkin;
    /// <summary>
    /// The item treated as selected. RefreshShop sets it for the saved type, and Show_Dance sets it
    /// on each tap it accepts.
    /// </summary>
    SkinItem skinPicked;
    SkinItem skinPickedDefault;

    /// <summary>
    /// ReLoad applies this record when the saved type is DEFAULT.
    /// </summary>
    PlayerDance skinDefault;

    /// <summary>
    /// Prices drawn by StartShop, all different. SetBtnUnlockRandomStage reads the entry at the
    /// unlocked count minus one.
    /// </summary>
    public List<int> priceRandom;

    /// <summary>
    /// Index of the visible tab. NextTab and PrevTab keep it between 0 and skinContainers.Count -
    /// 1.
    /// </summary>
    public int curTab;
    public GameObject btnNext;
    public GameObject btnPrev;
    public RectTransform contentContainer;
    private bool _isFistShow = false;

    /// <summary>
    /// Each read wraps every container in a new UITab, so callers get a fresh list and changing it
    /// does not touch skinContainers.
    /// </summary>
    public List<UITab> uiTabs => skinContainers.ConvertAll(x => new UITab { container = x });

    public void StartShop()
    {
        txtPrice.text = GameManager.Instance.coinNeed.ToString();

        skinPicked = null;
        skinPickedDefault = null;

        // Read before the loop below sorts tab 0, so this is whatever entry is first in that list
        // at this point.
        skinDefault = texturePlayer[0].m_listDance[0];

        priceRandom = new List<int>();
        for (int i = 0; i < texturePlayer.Count; i++)
        {
            // Cleared for each tab, so when the loop ends the list holds only the prices drawn for
            // the last tab.
            priceRandom.Clear();
            int priceRdm = Cons.Price_IAPTimesUse;
            // One price per entry except the first and last: a tab of 8 entries gets 6 prices.
            for (int k = 1; k < texturePlayer[i].m_listDance.Count - 1; k++)
            {
                do
                {
                    // Range with int bounds excludes the upper bound, hence the + 1, so values run
                    // from Price_IAPTimesUse to 3250 inclusive. The loop redraws until the value
                    // is not already in the list.
                    priceRdm = UnityEngine.Random.Range(Cons.Price_IAPTimesUse, 3250 + 1);
                } while (priceRandom.Exists(x => x == priceRdm));

                priceRandom.Add(priceRdm);
            }

            // Sort and configure Skin Content
            texturePlayer[i].m_listDance.Sort((x, y) => ((int)x.type).CompareTo((int)y.type));
            // Entries with an odd indexInListSkm and a type other than DEFAULT are forced unlocked
            // below, whatever the save says.
            List<PlayerDance> alwaysUnlocked = texturePlayer[i].m_listDance.FindAll(x => x.type != Dance_Type.DEFAULT && x.indexInListSkm % 2 == 1);

            // The same ends are skipped as in the price loop, so the first and last entries keep
            // the isLocked value they already had.
            for (int k = 1; k < texturePlayer[i].m_listDance.Count - 1; k++)
            {
                var skin = texturePlayer[i].m_listDance[k];

                var dance = DataManager.Instance.playerData.dance;

                // Any other entry is locked unless its type number is in listUnLock, and a type
                // also found in listBooster stays locked. Example: type 4 with listUnLock {4} and
                // an empty listBooster is unlocked; with listBooster {4} it is locked.
                if (!alwaysUnlocked.Contains(skin))
                    skin.isLocked = !dance.listUnLock.Contains((int)skin.type) || dance.listBooster.Contains((int)skin.type);
                else
                    skin.isLocked = false;
            }
        }
    }

    /// <summary>
    /// The locks StartShop sets, worked out again from the save.
    /// </summary>
    void LoadLocks()
    {
        var dance = DataManager.Instance.playerData.dance;
        foreach (ShopTab<PlayerDance> tab in texturePlayer)
        {
            for (int k = 0; k < tab.m_listDance.Count; k++)
            {
                var skin = tab.m_listDance[k];
                // One expression per entry. Index 0 and the last index always come out unlocked.
                // Otherwise an odd-index entry that is not DEFAULT is unlocked, and every other
                // entry follows the listUnLock and listBooster rule. Unlike StartShop, this also
                // rewrites the first and last entries.
                skin.isLocked = k > 0 && k < tab.m_listDance.Count - 1 && (skin.type == Dance_Type.DEFAULT || skin.indexInListSkm % 2 != 1) && (!dance.listUnLock.Contains((int)skin.type) || dance.listBooster.Contains((int)skin.type));
            }
        }
    }

    public void Refresh()
    {
        txtPrice.text = GameManager.Instance.coinNeed.ToString();
    }

    public void GetCurTab()
    {
        SetTab(curTab);
    }

    /// <summary>
    /// Handles a pick of a dance item. showNoFaceWarning toggles between taps, isLocked blocks
    /// selection, showTick turns on the coin check, isRoll lets a passed coin check select the
    /// dance, and isUse applies the dance to the player.
    /// </summary>
    public void Show_Dance(SkinItem _skinItem, bool showTick = true, bool isUse = false, bool isRoll = false)
    {
        // Only the item's first bound record is read.
        var dance = _skinItem.skins[0] as PlayerDance;

        // The search includes inactive objects. Its sprite and isFaceSequence are carried into any
        // popup this method creates.
        var popupFaceSkin = GameObject.FindObjectOfType<PopupFaceSkin>(true);

        if (dance.type > Dance_Type.DEFAULT)
        {
            // Read before any branch below changes curType, so it is the previous selection minus
            // one. It is matched against indexInListSkm to find the tick to hide. Example: curType
            // 5 gives 4, and the entry with index 4 on the current tab loses its tick.
            int curDance = (int)DataManager.Instance.playerData.dance.curType - 1;

            if (dance.indexInListSkm % 2 == 1 && dance.face == null) // Dance without face
            {
                Resources.UnloadUnusedAssets();

                _skinItem.iconSkin.GetComponent<Image>().SetNativeSize();

                // A tap with the flag already set plays the error sound. This check comes before
                // the lock check, so locked items play it too.
                if (_skinItem.showNoFaceWarning == true)
                    SoundController.PlaySoundEffect(SoundController.Instance.UI_Error);

                if (_skinItem.isLocked )
                    return;

                // The first tap selects the dance by its index and sets the flag; the next tap
                // only clears the flag. Selection therefore happens on every other tap.
                if (_skinItem.showNoFaceWarning == false)
                {
                    DataManager.Instance.playerData.dance.curType = (Dance_Type)dance.indexInListSkm;
                    ShopManager.Ins.skinShop.RefreshStateUnlocked();
                    Skin_Unlock();

                    _skinItem.showNoFaceWarning = true;
                }
                else
                    _skinItem.showNoFaceWarning = false;

                if (curDance > 0)
                {
                    // Find returns null when no dance on the current tab has that index, and then
                    // no tick is cleared.
                    PlayerDance danceItem = texturePlayer[curTab].m_listDance.Find(x => x.indexInListSkm == curDance);
                    if (danceItem != null)
                        skinContainers[curTab].Find(danceItem.type.ToString()).Find("TickIcon").gameObject.SetActive(false);
                }

                skinPicked = _skinItem;

                if (isUse)
                    GameManager.Instance.UseDance(dance.indexInListSkm);
            }
            else // With faces dance and faces
            {
                // Captured before assets are unloaded and before a new popup is made, so the new
                // popup can show the same face.
                Sprite curSprite = popupFaceSkin.currentSprite;
                bool isFaceSequence = popupFaceSkin.isFaceSequence;

                GameObject faceSkinPopupObj;

                Resources.UnloadUnusedAssets();

                _skinItem.iconSkin.GetComponent<Image>().SetNativeSize();

                _skinItem.showNoFaceWarning = false;

                if (!_skinItem.isLocked)
                {
                    if (curDance > 0)
                    {
                        PlayerDance danceItem = texturePlayer[curTab].m_listDance.Find(x => x.indexInListSkm == curDance);
                        if (danceItem != null)
                            skinContainers[curTab].Find(danceItem.type.ToString()).Find("TickIcon").gameObject.SetActive(false);
                    }

                    // dance.type > DEFAULT always holds in this branch, so only showTick decides
                    // whether the coin check runs.
                    if (dance.type > Dance_Type.DEFAULT && showTick)
                    {
                        // When coins are short, the item shows its locked icon and nothing is
                        // selected, though skinPicked is still set below.
                        if (DataManager.Instance.playerData.gold < GameManager.Instance.coinNeed)
                        {
                            SoundController.PlaySoundEffect(SoundController.Instance.UI_Error);
                            _skinItem.iconSkin.GetComponent<Image>().sprite = dance.iconLocked;
                            _skinItem.iconSkin.GetComponent<Image>().SetNativeSize();
                        }
                        else
                        {
                            // Only a roll, as sent by UnLockRandom, changes the saved type. A
                            // plain tap with enough coins only opens the popup.
                            if (isRoll)
                            {
                                DataManager.Instance.playerData.dance.curType = dance.type;
                                _ = ShopManager.Ins.skinShop.RefreshStateUnlocked();
                                Skin_Unlock();
                            }

                            // Each pass instantiates a new popup from Resources and keeps it on
                            // GameManager.SkinPopupObj. The captured face values are assigned
                            // before RefreshContent so that it shows them.
                            faceSkinPopupObj = GameObject.Instantiate(Resources.Load<GameObject>("CanvasFaceSkin"));

                            GameManager.Instance.SkinPopupObj = faceSkinPopupObj;

                            var popupFace = faceSkinPopupObj.GetComponent<PopupFaceSkin>();

                            popupFace.currentSprite = curSprite;
                            popupFace.isFaceSequence = isFaceSequence;

                            popupFace.RefreshContent();
                        }
                    }

                    skinPicked = _skinItem;

                    var popup = GameObject.FindObjectOfType<PopupFaceSkin>(true);

                    // The dance is applied only in the Play state and only while some
                    // PopupFaceSkin object exists.
                    if (isUse && GameManager.Instance.GameState == GameState.Play && popup != null)
                        GameManager.Instance.UseDance(dance.indexInListSkm);
                }
                else
                {
                    SoundController.PlaySoundEffect(SoundController.Instance.UI_Error);

                    // The shared locked sprite is renamed to the dance icon's name before it is
                    // shown.
                    dance.iconLocked.name = dance.IconSkm.name;
                    _skinItem.iconSkin.GetComponent<Image>().sprite = dance.iconLocked;
                    _skinItem.iconSkin.GetComponent<Image>().SetNativeSize();
                }

                _skinItem.showNoFaceWarning = true;
            }
        }
        else
        {
            // DEFAULT and lower types. The popup found here is dereferenced below, so a
            // PopupFaceSkin object is expected to exist.
            var popup = GameObject.FindObjectOfType<PopupFaceSkin>(true);

            if (_skinItem.showNoFaceWarning == false)
            {
                // With a face sequence showing, the coin check decides. Otherwise the dance is
                // selected at once in the else branch.
                if (popup.currentSprite != null && popup.isFaceSequence == true)
                {
                    if (DataManager.Instance.playerData.gold < GameManager.Instance.coinNeed)
                    {
                        SoundController.PlaySoundEffect(SoundController.Instance.UI_Error);
                        _skinItem.iconSkin.GetComponent<Image>().sprite = dance.iconLocked;
                        _skinItem.iconSkin.GetComponent<Image>().SetNativeSize();

                        _skinItem.showNoFaceWarning = true;
                    }
                    else
                    {
                        _skinItem.showNoFaceWarning = false;

                        DataManager.Instance.playerData.dance.curType = dance.type;
                        _ = ShopManager.Ins.skinShop.RefreshStateUnlocked();
                        Skin_Unlock();

                        // Opens a fresh popup that carries the old popup's sprite and sequence
                        // flag.
                        GameObject faceSkinPopupObj = GameObject.Instantiate(Resources.Load<GameObject>("CanvasFaceSkin"));

                        GameManager.Instance.SkinPopupObj = faceSkinPopupObj;

                        var popupFace = faceSkinPopupObj.GetComponent<PopupFaceSkin>();

                        popupFace.currentSprite = popup.currentSprite;

                        popupFace.RefreshContent();

                        popupFace.isFaceSequence = popup.isFaceSequence;
                    }
                }
                else
                {
                    // No face sequence is showing, so the dance is selected with no coin check.
                    _skinItem.showNoFaceWarning = false;

                    DataManager.Instance.playerData.dance.curType = dance.type;
                    _ = ShopManager.Ins.skinShop.RefreshStateUnlocked();
                    Skin_Unlock();
                }

                var popupShop = GameObject.FindObjectOfType<PopupFaceSkin>(true);

                if (isUse && GameManager.Instance.GameState == GameState.Play && popupShop != null)
                    GameManager.Instance.UseDance(dance.indexInListSkm);
            }
            else
            {
                // A tap with the flag set never selects. During a face sequence with too few coins
                // it shows the locked icon with the coin sound. Otherwise it clears the flag so
                // the next tap selects again.
                if (popup.currentSprite != null && popup.isFaceSequence == true)
                {
                    if (DataManager.Instance.playerData.gold < GameManager.Instance.coinNeed)
                    {
                        SoundController.PlaySoundEffect(SoundController.Instance.Hit_Coin);
                        _skinItem.iconSkin.GetComponent<Image>().sprite = dance.iconLocked;
                        _skinItem.iconSkin.GetComponent<Image>().SetNativeSize();

                        _skinItem.showNoFaceWarning = true;
                    }
                    else
                    {
                        _skinItem.showNoFaceWarning = false;
                    }
                }
                else
                {
                    _skinItem.showNoFaceWarning = false;
                }
            }
        }
    }

    /// <summary>
    /// Swaps the home page for the shop and picks the tab for the saved dance.
    /// </summary>
    public void Button_Skins_Show()
    {
        uiSkin.SetActive(true);
        uiHome.SetActive(false);
        RefreshShopOpen();
    }

    public void Button_Skins_Hide()
    {
        uiSkin.SetActive(false);
        uiHome.SetActive(true);
    }

    /// <summary>
    /// Takes coinNeed from the balance only when it is covered. The balance can therefore never go
    /// negative here. The paid purchase unlocks a dance as UnLockRandom does.
    /// </summary>
    public void Button_Buy_Gold()
    {
        if (DataManager.Instance.playerData.gold >= GameManager.Instance.coinNeed)
        {
            SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
            DataManager.Instance.playerData.gold -= GameManager.Instance.coinNeed;
            Skin_Unlock();
            UnLockRandom();
        }
        else
        {
            SoundController.PlaySoundEffect(SoundController.Instance.UI_Error);
        }
    }

    /// <summary>
    /// The reward callback grants coinNeed coins, which pay for a gold purchase at once.
    /// </summary>
    public void Button_Buy_Ads()
    {
        SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
        MaxSdkManager.ins.ShowVideo(AddCoin, () => { }, "UnlockSkin");
    }

    /// <summary>
    /// Both steps read the same coinNeed, so the net change to gold is zero.
    /// </summary>
    public void AddCoin()
    {
        DataManager.Instance.playerData.gold += GameManager.Instance.coinNeed;

        Button_Buy_Gold();
    }

    /// <summary>
    /// Unlocks one dance and then shows it. It marks tab 0 locked, adds an index to listUnLock and
    /// updates the buy area. The UseDance callback then saves the type, reloads the player,
    /// rebuilds the items and taps the new item with isRoll set.
    /// </summary>
    public void UnLockRandom()
    {
        // The sound waits 0.15 s. Fx_Boom plays once preStage has reached unlockStageMax, and
        // Game_Yay plays before that.
        DOVirtual.DelayedCall(0.15f, () => {
            if (GameManager.Instance.preStage >= GameManager.Instance.unlockStageMax)
                SoundController.PlaySoundEffect(SoundController.Instance.Fx_Boom);
            else
                SoundController.PlaySoundEffect(SoundController.Instance.Game_Yay);
        });

        txt.SetActive(true);
        grUnlock.blocksRaycasts = false;
        // Every entry of tab 0 is marked locked. LoadLocks in RefreshShop works the locks out
        // again from the save afterwards.
        for (int i = 0; i < texturePlayer[0].m_listDance.Count; i++)
        {
            texturePlayer[0].m_listDance[i].isLocked = true;
        }
        // At preStage 5 index 2 is added directly, with no random pick.
        if (GameManager.Instance.preStage == 5)
        {
            DataManager.Instance.playerData.dance.listUnLock.Add(2);
        }
        else
        {
            // Candidates are indexes 1 to Count - 2 that are not yet in listUnLock. Example: 6
            // entries with listUnLock {1, 3} give {2, 4}. When no candidate is left, 0 is added.
            List<int> lockedIndexes = new List<int>();
            for (int i = 1; i < texturePlayer[0].m_listDance.Count - 1; i++)
            {
                if (!DataManager.Instance.playerData.dance.listUnLock.Contains(i))
                    lockedIndexes.Add(i);
            }
            int indexLock = 0;
            if (lockedIndexes.Count > 0)
                indexLock = lockedIndexes[UnityEngine.Random.Range(0, lockedIndexes.Count)];
            DataManager.Instance.playerData.dance.listUnLock.Add(indexLock);
        }

        // Runs after the add, so the price it sets already counts the new unlock.
        SetBtnUnlockRandomStage();

        // LastUnlock() is the index added to listUnLock just above, so the dance shown is the one unlocked.
        GameManager.Instance.UseDance(GameManager.Instance.preStage == 5 ? 2 : DataManager.Instance.playerData.dance.LastUnlock(), true, () => {
            _ = ShopManager.Ins.skinShop.RefreshStateUnlocked();
            DataManager.Instance.playerData.dance.curType = (Dance_Type)(GameManager.Instance.preStage == 5 ? 2 : DataManager.Instance.playerData.dance.LastUnlock());
            ReLoad();
            RefreshShop();

            // Delayed so the lookup runs after the items passed to Destroy in RefreshShop are
            // gone. The new item is found by the type name RefreshShop gave it.
            DOVirtual.DelayedCall(0.2f, () =>
            {
                Show_Dance(skinContainers[0].Find(((Dance_Type)(GameManager.Instance.preStage == 5 ? 2 : DataManager.Instance.playerData.dance.LastUnlock())).ToString()).GetComponent<SkinItem>(), true, false, true);
            });
        });
    }

    /// <summary>
    /// Sets up the buy area for the next unlock. At unlockStageMax it shows MAX and hides both
    /// buttons. Otherwise coinNeed becomes priceRandom[unlocked count - 1] when IsUnlockFirst
    /// returns true, and 1 when it does not. Example: 3 unlocked entries read priceRandom[2].
    /// </summary>
    void SetBtnUnlockRandomStage()
    {
        if (GameManager.Instance.preStage == GameManager.Instance.unlockStageMax)
        {
            txtPrice.text = "MAX";
            grUnlock.interactable = false;
            grUnlock.blocksRaycasts = true;
            grUnlock.alpha = 1;
            btnAdsUnlock.SetActive(false);
            btnUnlock.SetActive(false);
            txt.transform.localPosition = Vector3.zero;
        }
        else
        {
            int totalUnlocked = DataManager.Instance.playerData.dance.listUnLock.Count;

            txtPrice.text = "0";
            if (DataManager.Instance.playerData.dance.IsUnlockFirst())
                GameManager.Instance.coinNeed = priceRandom[totalUnlocked - 1];
            else
                GameManager.Instance.coinNeed = 1;

            grUnlock.interactable = true;
            grUnlock.blocksRaycasts = true;
            txt.transform.localPosition = new Vector3(-65, 0, 0);
            // At preStage 0 only the ad button is offered, and the coin group is hidden and takes
            // no input. Later stages hide btnUnlock and show the ad button only once timesUnlock
            // is above 1.
            if (GameManager.Instance.preStage == 0)
            {
                btnAdsUnlock.SetActive(true);
                btnAdsUnlock.GetComponent<Button>().interactable = true;
                btnAdsUnlock.GetComponent<CanvasGroup>().blocksRaycasts = true;
                grUnlock.interactable = false;
                grUnlock.blocksRaycasts = false;
                grUnlock.alpha = 0;
                btnUnlock.SetActive(false);
                txt.transform.localPosition = Vector3.zero;
            }
            else
            {
                btnUnlock.SetActive(false);
                if (GameManager.Instance.timesUnlock > 1)
                {
                    btnAdsUnlock.SetActive(true);
                    btnAdsUnlock.GetComponent<Button>().interactable = true;
                    btnAdsUnlock.GetComponent<CanvasGroup>().blocksRaycasts = true;
                }
                else
                {
                    btnAdsUnlock.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Bumps timesUnlock, which SetBtnUnlockRandomStage checks, shows the current price and hides
    /// both unlock buttons.
    /// </summary>
    void Skin_Unlock()
    {
        GameManager.Instance.timesUnlock++;
        txtPrice.text = GameManager.Instance.coinNeed.ToString();
        btnUnlock.SetActive(false);
        btnAdsUnlock.SetActive(false);
        txt.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Steps one tab right and clamps at the last index: with 4 containers, tab 3 stays 3.
    /// </summary>
    public void NextTab()
    {
        SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);

        curTab++;
        if (curTab >= skinContainers.Count - 1)
            curTab = skinContainers.Count - 1;

        SetTab(curTab);
    }

    public void PrevTab()
    {
        SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);


        curTab--;
        if (curTab <= 0)
            curTab = 0;

        SetTab(curTab);
    }

    /// <summary>
    /// Shows one tab. The arrows hide at either end, the content slides, every container is hidden
    /// and every dot dimmed, and then the chosen dot is enlarged and its container shown. listDots
    /// needs at least as many entries as skinContainers.
    /// </summary>
    public void SetTab(int tab)
    {
        curTab = tab;

        btnPrev.SetActive(curTab > 0);

        btnNext.SetActive(curTab != skinContainers.Count - 1);

            // Example: 9 children on tab 2 give x = -427 * ((9 - 7) * 2) = -1708. Tab 0 always
            // gives 0.
            contentContainer.anchoredPosition = new Vector2(-427f * ((contentContainer.childCount - 7) * curTab), 0);

        for (int i = 0; i < skinContainers.Count; i++)
        {
            skinContainers[i].gameObject.SetActive(false);
            listDots[i].transform.localScale = Vector3.one;
            listDots[i].GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
        }

        listDots[tab].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        listDots[tab].GetComponent<Image>().color = new Color(1, 1, 1, 1);

        skinContainers[tab].gameObject.SetActive(true);
    }

    /// <summary>
    /// RefreshShop calls this on the first match of the saved type. With DEFAULT or nothing picked,
    /// it takes the first child of the visible container. Otherwise, when GetLastDigitInFloat gives
    /// 2 or 4, it turns on the tick of the child named after the saved type.
    /// </summary>
    void OpenFirstTabSkin()
    {
        Transform container = skinContainers[curTab];
        var child = container.GetChild(0);

        if (DataManager.Instance.playerData.dance.curType == Dance_Type.DEFAULT || skinPicked == null)
        {
             skinPicked = child.GetComponent<SkinItem>();
        }
        else
        {
            if (floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.dance.curType) == 2 || floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.dance.curType) == 4)
            {
                skinContainers[curTab].Find(DataManager.Instance.playerData.dance.curType.ToString()).Find("TickIcon").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// preStage is reset to 0 once it has passed level. RefreshShopOpen runs before RefreshShop so
    /// that OpenFirstTabSkin reads the right tab.
    /// </summary>
    public void OnRefreshBoard()
    {
        if (GameManager.Instance.preStage > GameManager.Instance.level)
        {
            GameManager.Instance.preStage = 0;
        }
        RefreshShopOpen();
        RefreshShop();
    }

    /// <summary>
    /// Rebuilds every tab's buttons from texturePlayer. LoadLocks runs first so that BindData sees
    /// current locks. Containers 1 to 3 have their scroll reset, so at least four containers are
    /// expected.
    /// </summary>
    public void RefreshShop()
    {
        LoadLocks();
        dicSkin = new Dictionary<Dance_Type, SkinItem>();
        for (int i = 1; i <= 3; i++)
        {
            skinContainers[i].GetComponent<ScrollRect>().content.anchoredPosition = Vector2.zero;
        }
        // Uses the child count from before the old items are destroyed, with integer division.
        // Example: 16 children give 416 + 20 * 2 = 456, and 10 children give 416 + 20 * -1 = 396.
        skinContainers[0].GetComponent<ScrollRect>().content.anchoredPosition = Vector2.right * (416 + (20 * ((skinContainers[0].childCount - 12) / 2)));

        bool isFirst = true;

        for (int i = 0; i < skinContainers.Count; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays the same during
            // this loop and each old child is reached.
            for (int j = 0; j < skinContainers[i].childCount; j++)
                Destroy(skinContainers[i].GetChild(j).gameObject);

            for (int j = 0; j < texturePlayer[i].m_listDance.Count; j++)
            {
                GameObject itemSkinObj;
                SkinItem skinItem;

                var skin = texturePlayer[i].m_listDance[j];

                // A type already in dicSkin, possibly from an earlier tab, reuses that item
                // instead of making a second one. Entries with IconTexture_Required set are never
                // added, so each of them gets its own item.
                if (!dicSkin.ContainsKey(skin.type))
                {
                    itemSkinObj = Instantiate(this.skinItem, skinContainers[i]);

                    skinItem = itemSkinObj.GetComponent<SkinItem>();

                    itemSkinObj.name = skin.type.ToString();
                    skinItem.name = itemSkinObj.name;

                    skinItem.BindData(skin);

                    if (skin.IconTexture_Required == null)
                        dicSkin.Add(skin.type, skinItem);

                    if (skin.type == DataManager.Instance.playerData.dance.curType)
                        skinPicked = skinItem;
                }
                else
                {
                    skinItem = dicSkin[skin.type];
                }

                if (skin.type == DataManager.Instance.playerData.dance.curType)
                {
                    skinItem.tickItm.SetActive(true);
                    // The first match only calls OpenFirstTabSkin. Later matches apply the dance
                    // when the type is DEFAULT or when GetLastDigitInFloat gives neither 2 nor 4.
                    if ((DataManager.Instance.playerData.dance.curType == Dance_Type.DEFAULT || floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.dance.curType) != 2 && floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.dance.curType) != 4) && !isFirst)
                    {
                        GameManager.Instance.UseDance(skin.indexInListSkm);
                    }

                    if (isFirst)
                    {
                        isFirst = false;
                        OpenFirstTabSkin();
                    }
                }
                else
                {
                    skinItem.tickItm.SetActive(false);
                }
            }
        }
    }

    public void RefreshShopOpen()
    {
        Debug.Log("REFRESH: RefreshShopOpen");
        _ = ShopManager.Ins.skinShop.RefreshStateUnlocked();

        // For a type whose GetLastDigitInFloat is 2 or 4: tab 3 is used unless an odd-index entry
        // of tab 1 has the type one below the saved type. In that case digit 2 goes to tab 2 and
        // digit 4 to tab 3. Other types from 0 to 8 go to tab 2, and the rest to tab 1.
        if (floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.dance.curType) == 2 || floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.dance.curType) == 4)
        {
            List<PlayerDance> textures = new List<PlayerDance>();
            for (int i = 0; i < texturePlayer[1].m_listDance.Count; i++)
            {
                PlayerDance x = texturePlayer[1].m_listDance[i];
                if (x.indexInListSkm % 2 != 0)
                    textures.Add(x);
            }

            if (!textures.Exists(x => (int)x.type == (int)DataManager.Instance.playerData.dance.curType - 1))
                curTab = 3;
            else
                curTab = (floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.dance.curType) == 2) ? 2 : 3;
        }
        else if ((int)DataManager.Instance.playerData.dance.curType >= 0 && (int)DataManager.Instance.playerData.dance.curType <= 8)
        {
            curTab = 2;
        }
        else
        {
            curTab = 1;
        }
        SetTab(curTab);
    }

    /// <summary>
    /// Applies the dance for the saved type to the player: the default one, or the saved type's record in the current tab.
    /// </summary>
    public void ReLoad()
    {
        // skinDefault comes from StartShop. For other types only the current tab is searched.
        Dance_Type type = DataManager.Instance.playerData.dance.curType;
        PlayerDance skm = type == Dance_Type.DEFAULT ? skinDefault : texturePlayer[curTab].m_listDance.Find(x => x.type == type);

        if (GameManager.Instance.player != null)
        {
            GameManager.Instance.player.RefreshDance(skm.type);
            // Whether an enemy exists is passed on as the animation flag.
            if (GameManager.Instance.enemy != null)
                GameManager.Instance.player.RefreshPlayerAnim(true);
            else
                GameManager.Instance.player.RefreshPlayerAnim(false);
        }

        // Runs even when there is no player.
        GameManager.Instance.CachePlayerFace();
    }
}
