/*
 * Runs one hat row in the shop. CreateNew fills the price labels and works out from the saved
 * equip ID and the purchase record whether the hat is locked and whether it is equipped. A locked
 * hat is bought with gold or with ten rewarded ads; both paths call Buy_Success and then Pick.
 * Pick changes SkinManager.hatEquip. Hat_Equip and UnEquip set the button sprite, the label and
 * the marker, and write the saved equip ID.
 */
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;

public class HatItem : MonoBehaviour
{
    [SerializeField]
    private Image imgItem;

    [SerializeField]
    private Text txtGold;

    [SerializeField]
    private Text txtAds;

    [SerializeField]
    private GameObject groupBuy;

    [SerializeField]
    private Image btnEquip;

    [SerializeField]
    private Text txtEquip;

    [SerializeField]
    private RectTransform recTrans;

    [SerializeField]
    private Sprite sprEquip;

    [SerializeField]
    private Sprite sprUnequip;

    [SerializeField]
    private GameObject imgEquip;

    public HatData hatData;

    public Animation hatPlayer;

    private SkinManager skinManager;

    public void CreateNew(HatData _hatData, SkinManager _skinManager)
    {
        this.hatData = _hatData;
        this.skinManager = _skinManager;
        this.imgItem.sprite = this.hatData.spr;
        // A price of zero or below reads "Free". The ads label is overwritten further down when
        // the hat is locked and has an ads price.
        this.txtGold.text = ((this.hatData.priceGold <= 0) ? "Free" : this.hatData.priceGold.ToString());
        this.txtAds.text = ((this.hatData.priceAds <= 0) ? "Free" : this.hatData.priceAds.ToString());
        // The saved equip ID is compared against this hat's id value.
        this.hatData.isEquip = (PlayerPrefs.GetInt("EquipHat_ID", -1) == (int)this.hatData.id);
        // A hat is unlocked outright only when both prices are exactly zero. Any other hat stays
        // locked unless the purchase record for its id says it was bought, so a gold price of 0
        // with an ads price of 5 still needs a purchase.
        bool flag = this.hatData.priceGold == 0 && this.hatData.priceAds == 0;
        if (flag)
        {
            this.hatData.isLock = false;
        }
        else
        {
            bool flag2 = !EM_IAPConstants.IsIAPProductPurchased(this.hatData.id);
            if (flag2)
            {
                this.hatData.isLock = true;
            }
            else
            {
                this.hatData.isLock = false;
            }
        }
        if (this.hatData.isLock)
        {
            this.btnEquip.sprite = this.sprUnequip;
            this.txtEquip.text = "Buy";
            if (this.hatData.priceAds > 0)
            {
                // The label shows how many ads are still needed out of a fixed 10, not out of
                // priceAds. With adsWatched at 3 it reads "7".
                this.txtAds.text = (10 - this.hatData.adsWatched).ToString();
            }
        }
        else
        {
            if (this.hatData.isEquip)
            {
                this.btnEquip.sprite = this.sprEquip;
                this.txtEquip.text = "Equip";
            }
            else
            {
                this.btnEquip.sprite = this.sprUnequip;
                this.txtEquip.text = "UnEquip";
            }
        }
    }

    public void Pick()
    {
        // Tapping the hat that is already equipped does nothing, so Pick never takes a hat off.
        if (this.hatData.isEquip)
        {
            return;
        }
        if (this.hatData.isLock)
        {
            // A locked hat is not equipped, and the equipped hat stays selected.
            return;
        }
        else
        {
            // The previous hat is unequipped first because UnEquip writes -1 as the saved ID.
            // Hat_Equip then writes this hat's id; in the reverse order -1 would stay saved. The
            // hat animation plays only when another hat was equipped.
            if (this.skinManager.hatEquip != null)
            {
                this.skinManager.hatEquip.UnEquip();
                this.hatPlayer.wrapMode = WrapMode.Once;
                this.hatPlayer.Play();
            }
            this.skinManager.hatEquip = this;
            this.Hat_Equip();
        }
    }

    public void Button_Buy_Gold()
    {
        bool flag = DataManager.Instance.playerData.gold >= this.hatData.priceGold;
        if (flag)
        {
            // Gold equal to the price is enough. After the deduction, Update_Gold(0) only redraws
            // the label, because a zero value skips the earn animation and the earn event.
            DataManager.Instance.playerData.gold -= this.hatData.priceGold;
            if (UIControl.Instance != null)
            {
                UIControl.Instance.Update_Gold(0);
            }
            // Buy_Success has to run before Pick, since Pick returns early while the hat is still
            // locked.
            this.Buy_Success();
            this.Pick();
            SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
            FirebaseManager.Instance.Event_Spend_Virtual_Currency(this.hatData.priceGold, this.hatData.id.ToString());
        }
    }

    public void Button_Buy_Ads()
    {
        // An ad purchase needs 10 completed ads; until then each tap shows one more rewarded ad.
        bool flag = this.hatData.adsWatched >= 10;
        if (flag)
        {
            this.Buy_Success();
            this.Pick();
            SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
        }
        else
        {
            MaxSdkManager.ins.ShowVideo(this.Watch_ads_Complete, null, "Hat");
        }
    }

    /// <summary>
    /// Runs when a rewarded ad completes. It counts the ad and updates the remaining label. On the
    /// tenth ad (adsWatched goes from 9 to 10 and the label shows "0") it calls Button_Buy_Ads
    /// again, which now takes the purchase branch.
    /// </summary>
    private void Watch_ads_Complete()
    {
        this.hatData.adsWatched++;
        this.txtAds.text = (10 - this.hatData.adsWatched).ToString();
        bool flag = this.hatData.adsWatched >= 10;
        if (flag)
        {
            this.Button_Buy_Ads();
        }
    }

    public void Buy_Success()
    {
        this.hatData.isLock = false;
        EasyMobileSample.Instance.ExecuteNonConsumableProduct(this.hatData.id);
    }

    public void Hat_Equip()
    {
        // Only this row changes, so the caller has to unequip the previous hat first, as Pick and
        // SkinManager.Equip_Hat do.
        this.hatData.isEquip = true;
        this.btnEquip.sprite = this.sprEquip;
        this.txtEquip.text = "Equip";
        this.imgEquip.SetActive(true);
        PlayerPrefs.SetInt("EquipHat_ID", (int)this.hatData.id);
    }

    public void UnEquip()
    {
        this.hatData.isEquip = false;
        this.btnEquip.sprite = this.sprUnequip;
        this.txtEquip.text = "UnEquip";
        this.imgEquip.SetActive(false);
        // -1 is written as the saved ID. CreateNew marks a hat equipped only when its id
        // matches the saved value.
        PlayerPrefs.SetInt("EquipHat_ID", -1);
    }
}
