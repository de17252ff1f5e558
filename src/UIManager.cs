/*
 * Runs the game's menus, popups and upgrade buttons through one static instance that other scripts
 * reach. Each upgrade button takes its price from DataManager's PlayerData. Upgraded then saves,
 * refreshes the gold label and redraws both buttons through ReloadUpgrade. ShowUnlockPanel either
 * starts the chest sequence or opens the unlock panel. The chest sequence closes the end-of-level
 * panels, hides the top bar, waits a second and opens the chest. ShowComplete hides the main menu
 * at once and shows the complete panel two seconds later.
 */
using System.Collections;
using MoreMountains.NiceVibrations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so a UIManager that wakes later replaces it.
    /// </summary>
    public static UIManager Ins;
    public GameObject mainMenu;
    public LosePanel losePanel;
    public SettingPopup SettingPopup;
    public CompletePanel completePanel;
    public UnlockPanel unlockPanel;
    public ClaimOutfitPanel claimPanel;
    public ChestController chestPanel;
    public WarningPopup info;
    public WarningPopup warning;
    public RatePopup rate;
    public GameObject goldPanel, keyPanel, levelName;
    public GameObject btnBuild;
    public TextMeshProUGUI txt_LevelWeapon, txt_CostWeapon;
    public GameObject obj_UpgradeWeapon;
    public Image img_Weapon, img_BGWeapon;
    public TextMeshProUGUI txt_LevelEarning, txt_CostEarning;
    public GameObject obj_UpgradeEarning;
    public Image img_BGEarning;
    /// <summary>
    /// Button background when DataManager's IsGoldUpgrade flag for that upgrade is true;
    /// BGUpgradeOff is used when the flag is false.
    /// </summary>
    public Sprite BGUpgradeOn;
    public Sprite BGUpgradeOff;
    public Text txtOnScene;
    public GameObject btnSound;
    public Text txtKey;

    void Awake()
    {
        Ins = this;
    }

    public void Start()
    {
        // Runs in Start, not Awake, because it reads DataManager.Instance, which must already be
        // assigned by its own Awake.
        ReloadUpgrade();
    }

    /// <summary>
    /// Raises the weapon level for its gold cost, or for a key when the button shows the key (gold too short).
    /// </summary>
    public void BtnUpgradeWeapon()
    {
        PlayerData data = DataManager.Instance.playerData;
        // The gold path is checked first, and the key path runs only when the gold flag is false.
        // With neither, the method returns before anything changes or is saved.
        if (DataManager.Instance.IsGoldUpgradeWeapon)
            data.gold -= DataManager.Instance.weaponCost;
        else if (data.key > 0)
            data.key--;
        else
            return;
        // The level rises only after one of the two payments has been taken.
        data.level_Weapon++;
        Upgraded();
    }
    public void BtnUpgradeEarning()
    {
        // Earning has no key path, so without the gold flag a tap does nothing.
        if (!DataManager.Instance.IsGoldUpgradeEarning)
            return;
        DataManager.Instance.playerData.gold -= DataManager.Instance.earningCost;
        DataManager.Instance.playerData.level_Earning++;
        Upgraded();
    }
    public void ReloadUpgrade()
    {
        if (DataManager.Instance.IsGoldUpgradeWeapon)
        {
            img_Weapon.sprite = DataManager.Instance.weaponIconGold;
            img_BGWeapon.sprite = BGUpgradeOn;
        }
        else
        {
            img_Weapon.sprite = DataManager.Instance.weaponIconKey;
            img_BGWeapon.sprite = BGUpgradeOff;
        }
        txt_LevelWeapon.SetText("Lv." + DataManager.Instance.weaponLevel.ToString());
        txt_CostWeapon.SetText(DataManager.Instance.weaponCost.Currency());

        if (DataManager.Instance.IsGoldUpgradeEarning)
        {
            img_BGEarning.sprite = BGUpgradeOn;
        }
        else
        {
            img_BGEarning.sprite = BGUpgradeOff;
        }
        txt_LevelEarning.SetText("Lv." + DataManager.Instance.earningLevel.ToString());
        txt_CostEarning.SetText(DataManager.Instance.earningCost.Currency().ToString());
        // The key label too: a key may have paid for the weapon.
        KeyManager.Ins.UpdateKey();
    }
    public void ShowRate()
    {
        SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
        MMVibrationManager.Haptic(HapticTypes.LightImpact);
        rate.Show();
    }

    public void ShowLose()
    {
        losePanel.gameObject.SetActive(true);
    }
    public void ShowSetting()
    {
        SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
        MMVibrationManager.Haptic(HapticTypes.LightImpact);
        SettingPopup.gameObject.SetActive(true);
        // The sound button stays hidden while settings are open; HideAll shows it again.
        btnSound.SetActive(false);
    }
    public void ShowComplete()
    {
        mainMenu.SetActive(false);
        // The delay runs as a coroutine on this component, so deactivating its GameObject during
        // the two seconds stops the complete panel from appearing.
        StartCoroutine(Ie_ShowComplete(2f));
    }
    public void ShowInfo(string title, string btn = "complete")
    {
        info.ShowInfo(title);
    }
    public void ShowWarning(string title)
    {
        warning.ShowInfo(title);
    }
    IEnumerator Ie_ShowComplete(float time)
    {
        yield return new WaitForSeconds(time);
        completePanel.gameObject.SetActive(true);
    }
    public void ShowUnlockPanel()
    {
        // Three keys open the chest room in place of both panels.
        if (chestPanel.CheckCanOpen())
        {
            ShowFx();
            return;
        }
        // The weapon offer takes the place of the outfit progress when PlayerData says so.
        if (DataManager.Instance.playerData.ShowWeaponOffer())
            unlockPanel.OpenUnlockWeapon(DataManager.Instance.GetOfferWeapon());
        else
            unlockPanel.OpenUnlockPanel();
    }
    public void HideEndgame()
    {
        // The end panels close first, then the popups and side panels, and the sound button comes
        // back.
        ResetGame();
        HideAll();
    }
    public void ShowClaimPanel()
    {
        claimPanel.gameObject.SetActive(true);
    }

    public void ShowFx()
    {
        StartCoroutine(Ie_ShowFx());
    }
    IEnumerator Ie_ShowFx()
    {
        // Clears the end panels and hides the top bar while the chest plays; ShowTopBar(true) or
        // ShowHome(true) brings the bar back.
        ResetGame();
        ShowButtonBuild(true);
        levelName.SetActive(false);
        goldPanel.SetActive(false);
        keyPanel.SetActive(false);

        // A one-second pause comes before the chest opens.
        yield return new WaitForSeconds(1f);

        ShowChest();
    }

    public void ShowGold(bool b)
    {
        goldPanel.SetActive(b);
    }
    public void ShowKey(bool b)
    {
        keyPanel.SetActive(b);
    }
    public void ShowLevelName(bool b)
    {
        levelName.SetActive(b);
    }
    public void ShowTopBar(bool b)
    {
        ShowGold(b);
        ShowKey(b);
        ShowLevelName(b);
    }
    public void ShowHome(bool b)
    {
        mainMenu.SetActive(b);
        ShowTopBar(b);
        // Upgrade buttons are redrawn only when home is shown, so their prices and states match
        // the gold left after a level.
        if (b) ReloadUpgrade();
    }

    public void ShowChest()
    {
        chestPanel.gameObject.SetActive(true);
        // The panel is activated before Open runs, so it is live when Open starts.
        chestPanel.Open();
}
public void ShowButtonBuild(bool b)
{
    btnBuild.SetActive(b);
}
public void HideAll()
{
    // Both popups close through their own button handler rather than by direct deactivation.
    info.BtnClick();
    warning.BtnClick();
    unlockPanel.gameObject.SetActive(false);
    claimPanel.gameObject.SetActive(false);
    SettingPopup.gameObject.SetActive(false);
    btnSound.SetActive(true);

}
public void ResetGame()
    {
        // The end-of-level panels close; the next level starts clean.
        losePanel.gameObject.SetActive(false);
        completePanel.gameObject.SetActive(false);
    }
    public void ShowBanner()
    {
        // A banner is shown only when PlayerData has no-ads off.
        if (!DataManager.Instance.playerData.isNoAds)
        {
            MaxSdkManager.ins.ShowBanner();
        }
    }
    public void Show_TextOnScene(string _str, bool _b)
    {
        // The text is set even when _b is false, so hiding keeps the last string for the next
        // show.
        txtOnScene.text = _str;
        txtOnScene.gameObject.SetActive(_b);
    }

    private void Upgraded()
    {
        SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
        // Saving comes before the redraw, so stored data already holds the new level and reduced
        // gold or keys.
        DataManager.Instance.Game_Save();
        // The gold label goes through UIControl because the payment changed the gold.
        UIControl.Instance.Update_Gold(0);
        ReloadUpgrade();
    }
}
