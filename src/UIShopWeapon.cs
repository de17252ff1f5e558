/*
 * Runs the weapon shop page along the same lines as the dance page. StartShop draws distinct
 * random prices and sets locks from the gun section of the save. RefreshShop rebuilds each tab's
 * item buttons, and the buy and ad buttons unlock a random weapon and then show it. texturePlayer,
 * skinContainers and listDots share indexes, and curTab picks the visible one. State passes
 * through the gun save data, coinNeed and timesUnlock on GameManager, and skinPicked. StartShop
 * must run before ReLoad and SetBtnUnlockRandomStage, which use skinDefault and priceRandom.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIShopWeapon : MonoBehaviour
{
    [SerializeField] Text txtPrice;
    [SerializeField] GameObject btnUnlock;
    [SerializeField] GameObject btnAdsUnlock;
    [SerializeField] GameObject uiSkin;
    [SerializeField] GameObject uiHome;
    [SerializeField] GameObject txt;

    public CanvasGroup grUnlock;
    /// <summary>
    /// Weapon records per tab. Index i goes with skinContainers[i] and listDots[i].
    /// </summary>
    [SerializeField] List<ShopTab<PlayerWeapon>> texturePlayer;
    [SerializeField] List<Transform> skinContainers;
    [SerializeField] List<GameObject> listDots;
    [SerializeField] GameObject skinItem;

    /// <summary>
    /// Built again by RefreshShop. A type already mapped reuses its item instead of getting a new
    /// one.
    /// </summary>
    Dictionary<Weapon_Type, SkinItem> dicSkin;
    /// <summary>
    /// Selected item, set by RefreshShop for the saved type and by Show_Weapon on an accepted tap.
    /// </summary>
    SkinItem skinPicked;
    SkinItem skinPickedDefault;

    /// <summary>
    /// ReLoad uses this record when the saved type is DEFAULT.
    /// </summary>
    PlayerWeapon skinDefault;
    /// <summary>
    /// SetBtnUnlockRandomStage reads the entry at the unlocked count minus one.
    /// </summary>
    public List<int> priceRandom;


    public int curTab;
    public GameObject btnNext;
    public GameObject btnPrev;
    public RectTransform contentContainer;
    private bool _isFistShow = false;

    /// <summary>
    /// Every read builds a new list of new UITab wrappers.
    /// </summary>
    public List<UITab> uiTabs => skinContainers.ConvertAll(x => new UITab { container = x });

    // The page that ShopAutoRefresh scrolls: the marker of the shown item, the items, and the one shown.
    public GameObject isShowCurr;
    public UIItem uiItem;
    public int current;

    public void StartShop()
    {
        txtPrice.text = GameManager.Instance.coinNeed.ToString();

        skinPicked = null;
        skinPickedDefault = null;

        // Read before the loop sorts tab 0, so this is whatever entry is first at this point.
        skinDefault = texturePlayer[0].m_listDance[0];

        priceRandom = new List<int>();
        for (int i = 0; i < texturePlayer.Count; i++)
        {
            // Cleared for each tab, so only the prices drawn for the last tab remain when the loop
            // ends.
            priceRandom.Clear();
            int priceRdm = Cons.Price_IAPTimesUse;
            // One price per entry except the first and last: 5 entries give 3 prices.
            for (int k = 1; k < texturePlayer[i].m_listDance.Count - 1; k++)
            {
                do
                {
                    // The + 1 makes 2050 reachable, since int Range excludes its upper bound. A
                    // repeated value is drawn again.
                    priceRdm = UnityEngine.Random.Range(Cons.Price_IAPTimesUse, 2050 + 1);
                } while (priceRandom.Exists(x => x == priceRdm));
                priceRandom.Add(priceRdm);
            }
            // Sort and configure Skin Content
            texturePlayer[i].m_listDance.Sort((x, y) => ((int)x.type).CompareTo((int)y.type));
            // Odd-index entries that are not DEFAULT are forced unlocked below.
            List<PlayerWeapon> alwaysUnlocked = texturePlayer[i].m_listDance.FindAll(x => x.type != Weapon_Type.DEFAULT && x.indexSkm % 2 == 1);
            // The first and last entries are skipped and keep their earlier isLocked.
            for (int k = 1; k < texturePlayer[i].m_listDance.Count - 1; k++)
            {
                var skin = texturePlayer[i].m_listDance[k];

                var gun = DataManager.Instance.playerData.gun;
                // Locked unless the type number is in listUnLock, and always locked while the type
                // is in listBooster.
                if (!alwaysUnlocked.Contains(skin))
                    skin.isLocked = !gun.listUnLock.Contains((int)skin.type) || gun.listBooster.Contains((int)skin.type);
                else
                    skin.isLocked = false;
            }
        }

    }

    /// <summary>
    /// The locks StartShop sets, worked out again from the save; a weapon owned from a gate or the offer is unlocked too.
    /// </summary>
    void LoadLocks()
    {
        var gun = DataManager.Instance.playerData.gun;
        foreach (ShopTab<PlayerWeapon> tab in texturePlayer)
        {
            for (int k = 0; k < tab.m_listDance.Count; k++)
            {
                var skin = tab.m_listDance[k];
                bool unlocked = gun.listUnLock.Contains((int)skin.type) || DataManager.Instance.playerData.weapons.Exists(x => x.type == skin.type);
                // Index 0 and the last index always come out unlocked, and so does an odd-index
                // entry that is not DEFAULT. Any other entry is locked when it is neither in
                // listUnLock nor among the owned weapons, or when it is in listBooster.
                skin.isLocked = k > 0 && k < tab.m_listDance.Count - 1 && (skin.type == Weapon_Type.DEFAULT || skin.indexSkm % 2 != 1) && (!unlocked || gun.listBooster.Contains((int)skin.type));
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
    /// Handles a pick of a weapon item with the same flags as Show_Dance, but opens no face popup.
    /// showNoFaceWarning toggles between taps, isLocked blocks selection, showTick runs the coin
    /// check, isRoll lets it select, and isUse applies the weapon.
    /// </summary>
    public void Show_Weapon(SkinItem _skinItem, bool showTick = true, bool isUse = false, bool isRoll = false)
    {
        // Only the first bound record is read.
        var weapon = (PlayerWeapon)_skinItem.skins[0];

        if (weapon.type > Weapon_Type.DEFAULT)
        {
            // Taken before curType changes below, so it is the previous selection minus one.
            // Example: curType 3 gives 2, and the tick of the index-2 entry on the current tab is
            // hidden.
            int curWeapon = (int)DataManager.Instance.playerData.gun.curType - 1;
            if (weapon.indexSkm % 2 == 1 && weapon.face == null) // Weapon without face
            {
                Resources.UnloadUnusedAssets();
                _skinItem.iconSkin.GetComponent<Image>().SetNativeSize();

                // A tap with the flag already set plays the error sound, and this happens even for
                // locked items.
                if (_skinItem.showNoFaceWarning == true)
                    SoundController.PlaySoundEffect(SoundController.Instance.UI_Error);

                if (_skinItem.isLocked )
                    return;

                // Selection happens on the first tap; the following tap only clears the flag.
                if (_skinItem.showNoFaceWarning == false)
                {
                    DataManager.Instance.playerData.gun.curType = (Weapon_Type)(weapon.indexSkm);
                    ShopManager.Ins.skinShop.RefreshStateUnlocked();
                    Skin_Unlock();

                    _skinItem.showNoFaceWarning = true;
                }
                else
                    _skinItem.showNoFaceWarning = false;

                if (curWeapon > 0)
                {
                    // Find returns null when the current tab has no weapon with that index, and
                    // then no tick is cleared.
                    PlayerWeapon weaponItem = texturePlayer[curTab].m_listDance.Find(x => x.indexSkm == curWeapon);
                    if (weaponItem != null)
                        skinContainers[curTab].Find(weaponItem.type.ToString()).Find("TickIcon").gameObject.SetActive(false);
                }

                skinPicked = _skinItem;

                if (isUse)
                    GameManager.Instance.UseWeapon(weapon.indexSkm);
            }
            else // With faces weapon and faces
            {
                Resources.UnloadUnusedAssets();
                _skinItem.iconSkin.GetComponent<Image>().SetNativeSize();

                _skinItem.showNoFaceWarning = false;

                // Unlike the dance page, a selected weapon is applied whenever isUse is set, with
                // no check on game state.
                if (!_skinItem.isLocked )
                {
                    if (curWeapon > 0)
                    {
                        PlayerWeapon weaponItem = texturePlayer[curTab].m_listDance.Find(x => x.indexSkm == curWeapon);
                        if (weaponItem != null)
                            skinContainers[curTab].Find(weaponItem.type.ToString()).Find("TickIcon").gameObject.SetActive(false);
                    }

                    // weapon.type > DEFAULT always holds here, so showTick alone gates the coin
                    // check.
                    if (weapon.type > Weapon_Type.DEFAULT && showTick)
                    {
                        // Short of coins: the item shows the locked icon and the saved type is
                        // left alone.
                        if (DataManager.Instance.playerData.gold < GameManager.Instance.coinNeed)
                        {
                            SoundController.PlaySoundEffect(SoundController.Instance.UI_Error);
                            _skinItem.iconSkin.GetComponent<Image>().sprite = weapon.iconLocked;
                            _skinItem.iconSkin.GetComponent<Image>().SetNativeSize();
                        }
                        else
                        {
                            // Only a roll changes the saved type; a plain tap with enough coins
                            // changes nothing in the save.
                            if (isRoll)
                            {
                                DataManager.Instance.playerData.gun.curType = weapon.type;
                                _ = ShopManager.Ins.skinShop.RefreshStateUnlocked();
                                Skin_Unlock();
                            }
                        }
                    }

                    skinPicked = _skinItem;

                    if (isUse)
                        GameManager.Instance.UseWeapon(weapon.indexSkm);
                }
                else
                {
                    SoundController.PlaySoundEffect(SoundController.Instance.UI_Error);

                    // The shared locked sprite takes the weapon icon's name before it is shown.
                    weapon.iconLocked.name = weapon.IconSkm.name;
                    _skinItem.iconSkin.GetComponent<Image>().sprite = weapon.iconLocked;
                    _skinItem.iconSkin.GetComponent<Image>().SetNativeSize();
                }

                _skinItem.showNoFaceWarning = true;
            }
        }
        else
        {
            // DEFAULT and lower types: a tap with the flag clear selects the weapon, and either
            // way the flag ends up false, so every such tap can select.
            if (_skinItem.showNoFaceWarning == false)
            {
                _skinItem.showNoFaceWarning = false;

                DataManager.Instance.playerData.gun.curType = weapon.type;
                _ = ShopManager.Ins.skinShop.RefreshStateUnlocked();
                Skin_Unlock();
            }
            else
                _skinItem.showNoFaceWarning = false;
        }
    }

    /// <summary>
    /// Swaps the home page for the shop and picks the tab for the saved weapon.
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
    /// Charges coinNeed only when the balance covers it; the paid purchase unlocks a weapon as UnLockRandom does, and the
    /// ad's reward pays for one.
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
    /// Passes AddCoin as the first callback to ShowVideo and an empty action as the second.
    /// </summary>
    public void Button_Buy_Ads()
    {
        SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
        MaxSdkManager.ins.ShowVideo(AddCoin, () => { }, "UnlockSkin");
    }

    /// <summary>
    /// Adds coinNeed and then spends the same amount, so gold ends unchanged while the unlock still
    /// runs.
    /// </summary>
    public void AddCoin()
    {
        DataManager.Instance.playerData.gold += GameManager.Instance.coinNeed;

        Button_Buy_Gold();
    }

    /// <summary>
    /// Unlocks one weapon and shows it. It locks all of tab 0, adds an index to the gun listUnLock
    /// and updates the buy area. The UseWeapon callback then saves the type, reloads, rebuilds the
    /// items and taps the new item with isRoll set.
    /// </summary>
    public void UnLockRandom()
    {
        // After 0.15 s, Fx_Boom plays once preStage has reached unlockStageMax and Game_Yay plays
        // before that.
        DOVirtual.DelayedCall(0.15f, () => {
            if (GameManager.Instance.preStage >= GameManager.Instance.unlockStageMax)
                SoundController.PlaySoundEffect(SoundController.Instance.Fx_Boom);
            else
                SoundController.PlaySoundEffect(SoundController.Instance.Game_Yay);
        });

        txt.SetActive(true);
        grUnlock.blocksRaycasts = false;
        // LoadLocks in RefreshShop later works these locks out again from the save.
        for (int i = 0; i < texturePlayer[0].m_listDance.Count; i++)
        {
            texturePlayer[0].m_listDance[i].isLocked = true;
        }
        if (GameManager.Instance.preStage == 5)
        {
            DataManager.Instance.playerData.gun.listUnLock.Add(2);
        }
        else
        {
            // Candidates are indexes 1 to Count - 2 missing from listUnLock, one of them picked at
            // random. When none is left, 0 is added. At preStage 5, index 2 is added directly.
            List<int> lockedIndexes = new List<int>();
            for (int i = 1; i < texturePlayer[0].m_listDance.Count - 1; i++)
            {
                if (!DataManager.Instance.playerData.gun.listUnLock.Contains(i))
                    lockedIndexes.Add(i);
            }
            int indexLock = 0;
            if (lockedIndexes.Count > 0)
                indexLock = lockedIndexes[UnityEngine.Random.Range(0, lockedIndexes.Count)];
            DataManager.Instance.playerData.gun.listUnLock.Add(indexLock);
        }

        // Called after the add, so the price reflects the new unlocked count.
        SetBtnUnlockRandomStage();

        // LastUnlock() is the index added to listUnLock just above, so the weapon applied is the one unlocked.
        GameManager.Instance.UseWeapon(GameManager.Instance.preStage == 5 ? 2 : DataManager.Instance.playerData.gun.LastUnlock(), true, () => {
            _ = ShopManager.Ins.skinShop.RefreshStateUnlocked();
            DataManager.Instance.playerData.gun.curType = (Weapon_Type)(GameManager.Instance.preStage == 5 ? 2 : DataManager.Instance.playerData.gun.LastUnlock());
            ReLoad();
            RefreshShop();

            // Delayed so the item lookup runs after the old items passed to Destroy are gone.
            DOVirtual.DelayedCall(0.2f, () =>
            {
                Show_Weapon(skinContainers[0].Find(((Weapon_Type)(GameManager.Instance.preStage == 5 ? 2 : DataManager.Instance.playerData.gun.LastUnlock())).ToString()).GetComponent<SkinItem>(), true, false, true);
            });
        });
    }

    /// <summary>
    /// At unlockStageMax shows MAX and hides both buttons. Otherwise coinNeed is priceRandom[count
    /// - 1] when IsUnlockFirst returns true, else 1. Example: 2 unlocked entries read
    /// priceRandom[1].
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
            int totalWeaponUnlocked = DataManager.Instance.playerData.gun.listUnLock.Count;

            txtPrice.text = "0";
            if (DataManager.Instance.playerData.gun.IsUnlockFirst())
                GameManager.Instance.coinNeed = priceRandom[totalWeaponUnlocked - 1];
            else
                GameManager.Instance.coinNeed = 1;

            grUnlock.interactable = true;
            grUnlock.blocksRaycasts = true;
            txt.transform.localPosition = new Vector3(-65, 0, 0);
            // preStage 0 offers only the ad button and hides the coin group. Later stages show the
            // ad button only when timesUnlock is above 1.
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
    /// Increments timesUnlock, read by SetBtnUnlockRandomStage, shows the price and hides both
    /// unlock buttons.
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
    /// Unlike the dance page, no click sound is played. The index is clamped to the last tab.
    /// </summary>
    public void NextTab()
    {
        curTab++;
        if (curTab >= skinContainers.Count - 1)
            curTab = skinContainers.Count - 1;

        SetTab(curTab);
    }

    /// <summary>
    /// Clamped at 0, so tab 0 stays 0.
    /// </summary>
    public void PrevTab()
    {
        curTab--;
        if (curTab <= 0)
            curTab = 0;

        SetTab(curTab);
    }

    /// <summary>
    /// Shows one tab. The arrows hide at the ends, every container is hidden and every dot dimmed,
    /// and then the chosen dot and container are highlighted. listDots must be at least as long as
    /// skinContainers.
    /// </summary>
    public void SetTab(int tab)
    {
        curTab = tab;

        btnPrev.SetActive(curTab > 0);

        btnNext.SetActive(curTab != skinContainers.Count - 1);

         // Example: 10 children on tab 1 give x = -427 * ((10 - 7) * 1) = -1281.
         contentContainer.anchoredPosition = new Vector2(-427f * ((contentContainer.childCount - 7) * curTab), 0);

        for (int i = 0; i < skinContainers.Count; i++)
        {
            skinContainers[i].gameObject.SetActive(false);
            listDots[i].transform.localScale = Vector3.one;
            listDots[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
        }

        listDots[tab].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        listDots[tab].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        skinContainers[tab].gameObject.SetActive(true);
    }

    /// <summary>
    /// On the first match in RefreshShop: with DEFAULT or nothing picked, it takes the first child
    /// of the visible container. Otherwise, for a digit of 2 or 4, it shows the tick of the child
    /// named after the saved type.
    /// </summary>
    void OpenFirstTabSkin()
    {
        Transform container = skinContainers[curTab];
        Transform child = container.GetChild(0);

        if (DataManager.Instance.playerData.gun.curType == Weapon_Type.DEFAULT || skinPicked == null)
        {
            skinPicked = child.GetComponent<SkinItem>();
        }
        else
        {
            if (DataManager.Instance.playerData.gun.curType.GetLastDigitInFloat() == 2 || DataManager.Instance.playerData.gun.curType.GetLastDigitInFloat() == 4)
            {
                skinContainers[curTab].Find(DataManager.Instance.playerData.gun.curType.ToString()).Find("TickIcon").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Unlike the dance page, preStage is not reset here. The tab is chosen before the rebuild.
    /// </summary>
    public void OnRefreshBoard()
    {
        RefreshShopOpen();
        RefreshShop();
    }

    /// <summary>
    /// Rebuilds the item buttons after LoadLocks so that BindData gets current locks. Containers 1
    /// to 3 are reset by index, so at least four are expected.
    /// </summary>
    public void RefreshShop()
    {
        LoadLocks();
        dicSkin = new Dictionary<Weapon_Type, SkinItem>();
        for (int i = 1; i <= 3; i++)
        {
            skinContainers[i].GetComponent<ScrollRect>().content.anchoredPosition = Vector2.zero;
        }
        // Integer division on the old child count: 14 children give 416 + 20 * 1 = 436.
        skinContainers[0].GetComponent<ScrollRect>().content.anchoredPosition = Vector2.right * (416 + (20 * ((skinContainers[0].childCount - 12) / 2)));

        bool isFirst = true;

        for (int i = 0; i < skinContainers.Count; i++)
        {
            // Destroy is deferred to the end of the frame, so the count holds steady and every old
            // child is removed.
            for (int j = 0; j < skinContainers[i].childCount; j++)
                Destroy(skinContainers[i].GetChild(j).gameObject);

            for (int j = 0; j < texturePlayer[i].m_listDance.Count; j++)
            {
                GameObject itemSkinObj;
                SkinItem skinItem;

                // A type met before, on any tab, reuses its item. Entries with
                // IconTexture_Required set are never mapped and always get a new item.
                if (!dicSkin.ContainsKey(texturePlayer[i].m_listDance[j].type))
                {
                    itemSkinObj = Instantiate(this.skinItem, skinContainers[i]);

                    skinItem = itemSkinObj.GetComponent<SkinItem>();

                    itemSkinObj.name = texturePlayer[i].m_listDance[j].type.ToString();
                    skinItem.name = itemSkinObj.name;

                    skinItem.BindData(texturePlayer[i].m_listDance[j]);
                    if (texturePlayer[i].m_listDance[j].IconTexture_Required == null)
                        dicSkin.Add(texturePlayer[i].m_listDance[j].type, skinItem);
                    if (texturePlayer[i].m_listDance[j].type == DataManager.Instance.playerData.gun.curType)
                    {
                        skinPicked = skinItem;
                    }
                }
                else
                {
                    skinItem = dicSkin[texturePlayer[i].m_listDance[j].type];
                }

                if (texturePlayer[i].m_listDance[j].type == DataManager.Instance.playerData.gun.curType)
                {
                    skinItem.tickItm.SetActive(true);
                    // The first match opens the tab's pick instead. Later matches apply the weapon
                    // when the type is DEFAULT or the digit is neither 2 nor 4.
                    if ((DataManager.Instance.playerData.gun.curType == Weapon_Type.DEFAULT || floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.gun.curType) != 2 && floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.gun.curType) != 4) && !isFirst)
                    {
                        GameManager.Instance.UseWeapon(texturePlayer[i].m_listDance[j].indexSkm);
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
        _ = ShopManager.Ins.skinShop.RefreshStateUnlocked();
        Debug.Log("REFRESH: RefreshShopOpen");

        // For a digit of 2 or 4: tab 3 unless tab 1 holds an odd-index entry whose type is one
        // below the saved type, in which case digit 2 picks tab 2 and digit 4 picks tab 3. Types 0
        // to 8 otherwise go to tab 2, and the rest to tab 1.
        if (floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.gun.curType) == 2 || floatExtension.GetLastDigitInFloat(DataManager.Instance.playerData.gun.curType) == 4)
        {
            List<PlayerWeapon> textures = new List<PlayerWeapon>();
            for (int i = 0; i < texturePlayer[1].m_listDance.Count; i++)
            {
                PlayerWeapon x = texturePlayer[1].m_listDance[i];
                if (x.indexSkm % 2 != 0)
                    textures.Add(x);
            }

            if (!textures.Exists(x => (int)x.type == (int)DataManager.Instance.playerData.gun.curType - 1))
                curTab = 3;
            else
                curTab = (DataManager.Instance.playerData.gun.curType.GetLastDigitInFloat() == 2) ? 2 : 3;
        }
        else if ((int)DataManager.Instance.playerData.gun.curType >= 0 && (int)DataManager.Instance.playerData.gun.curType <= 8)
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
    /// Applies the weapon for the saved type to the player: the default one, or the saved type's record in the current tab.
    /// </summary>
    public void ReLoad()
    {
        Weapon_Type type = DataManager.Instance.playerData.gun.curType;
        // skinDefault must come from StartShop. Other types are searched only in the current tab.
        PlayerWeapon skm = type == Weapon_Type.DEFAULT ? skinDefault : texturePlayer[curTab].m_listDance.Find(x => x.type == type);

        if (GameManager.Instance.player != null)
        {
            // Only the weapon is refreshed. No animation or face step follows.
            GameManager.Instance.player.RefreshWeapon(skm.type);
        }
    }
}
