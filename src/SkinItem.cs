/*
 * Drives one shop tile that holds a character skin, a weapon or a dance record, shows its avatar,
 * lock and pick or tick marks, and equips it on click. CreateNew or BindData store the record and
 * the owning shop panel. Button_Click then checks the fields in the order skin, weapon, dance and
 * acts on the first one set. On a click it clears the tick on the tile whose record matches the
 * name DataManager reports as equipped, hands this tile to that shop's show method, and ticks
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkinItem : MonoBehaviour
{
    public PlayerSkin skin;
    public PlayerWeapon skinWeapon;
    public PlayerDance skinDance;

    [SerializeField] private Image imgAvatar;
    [SerializeField] private GameObject objPick;
    [SerializeField] private GameObject objLock;

    private UIShop uiShop;
    private UIShopWeapon uiShopWeapon;
    private UIShopAnim uiShopAnim;

    public GameObject tick;

    public List<Sprite> spr = new List<Sprite>();
    public Image bg1;

    // The tile as the weapon and dance shops see it: its record, icon, tick and state flags.
    public List<object> skins = new List<object>();
    public Image iconSkin => imgAvatar;
    public GameObject tickItm => tick;
    public bool isLocked;
    public bool showNoFaceWarning;

    /// <summary>
    /// Leaves skinWeapon and skinDance as they were; since Button_Click tests skin first, a set
    /// skin takes priority anyway.
    /// </summary>
    public void CreateNew(PlayerSkin _skin, UIShop _uiShop, UIShopWeapon _uiShopWeapon, int tab)
    {
        skin = _skin;
        // The sprite picked by tab is written onto the record itself, so every holder of that
        // record sees it; a tab outside spr throws.
        skin.sprAvatar = spr[tab];
        uiShop = _uiShop;
        uiShopWeapon = _uiShopWeapon;
        imgAvatar.sprite = skin.sprAvatar;
    }

    public void CreateNew(PlayerWeapon _weapon, UIShop _uiShop, UIShopWeapon _uiShopWeapon, int tab)
    {
        skinWeapon = _weapon;
        skinWeapon.sprAvatar = spr[tab];
        uiShop = _uiShop;
        uiShopWeapon = _uiShopWeapon;
        imgAvatar.sprite = skinWeapon.sprAvatar;
    }

    public void CreateNew(PlayerDance _dance, UIShop _uiShop, UIShopAnim _uiShopAnim, int tab)
    {
        skinDance = _dance;
        uiShop = _uiShop;
        uiShopAnim = _uiShopAnim;
        skinDance.sprAvatar = spr[tab];
        imgAvatar.sprite = skinDance.sprAvatar;
    }

    public void BindData(PlayerDance _dance)
    {
        // The true argument lets the search include an inactive UIShopAnim, so binding works while
        // that panel is hidden.
        uiShopAnim = FindObjectOfType<UIShopAnim>(true);
        Bind(_dance, _dance.isLocked, _dance.sprAvatar);
    }

    public void BindData(PlayerWeapon _weapon)
    {
        uiShopWeapon = FindObjectOfType<UIShopWeapon>(true);
        Bind(_weapon, _weapon.isLocked, _weapon.sprAvatar);
    }

    // The tile holds this record alone: the serializer fills every record field of a new tile, and
    // Button_Click takes the first one set.
    private void Bind(object record, bool locked, Sprite avatar)
    {
        skin = null;
        skinWeapon = record as PlayerWeapon;
        skinDance = record as PlayerDance;
        skins = new List<object> { record };
        isLocked = locked;
        imgAvatar.sprite = avatar;
        objLock.SetActive(locked);
    }

    public void Unlock()
    {
        // Example: with gold 300 and cost 500 nothing changes; with gold 800 gold drops to 300,
        // then Update_Gold runs with 0 and the first skin tab reloads.
        if (DataManager.Instance.playerData.gold < skin.cost)
        {

        }
        else
        {
            DataManager.Instance.playerData.gold -= skin.cost;
            UIControl.Instance.Update_Gold(0);
            uiShop.uiTabs[0].LoadTabs();
        }
    }

    public void Button_Click()
    {
        if (skin != null)
        {
            // Clicking the tile already equipped returns before any mark changes.
            if (skin.namePrefab == DataManager.Instance.GetSkinItem()) return;
            Button_Show(false);

            // The lookup reads the equipped name before Show_Skin runs, so it finds the
            // previously chosen tile and clears its tick.
            bool hasPrevious = uiShop.uiTabs[0].skins.Exists(delegate (SkinItem x)
            {
                return x.skin.namePrefab == DataManager.Instance.GetSkinItem();
            });

            if (hasPrevious)
            {
                uiShop.uiTabs[0].skins.Find(delegate (SkinItem x)
                {
                    return x.skin.namePrefab == DataManager.Instance.GetSkinItem();
                }).Button_Hide();
            }

            uiShop.Show_Skin(this);

            Button_Show(true);
            return;
        }

        if (skinWeapon != null)
        {
            if (skinWeapon.nameprefab == DataManager.Instance.GetWeaponSkinItem()) return;
            Button_Show(false);

            // Same lookup as the skin path, keyed on the weapon name; every tile in the list needs
            // skinWeapon set.
            bool hasPrevious = uiShopWeapon.uiTabs[0].skins.Exists(delegate (SkinItem x)
            {
                return x.skinWeapon.nameprefab == DataManager.Instance.GetWeaponSkinItem();
            });

            if (hasPrevious)
            {
                uiShopWeapon.uiTabs[0].skins.Find(delegate (SkinItem x)
                {
                    return x.skinWeapon.nameprefab == DataManager.Instance.GetWeaponSkinItem();
                }).Button_Hide();
            }

            uiShopWeapon.Show_Weapon(this, true, true);

            Button_Show(true);
            return;
        }

        if (skinDance != null)
        {
            if (skinDance.namePrefab == DataManager.Instance.GetDanceSkinItem()) return;
            Button_Show(false);

            bool hasPrevious = uiShopAnim.uiTabs[0].skins.Exists(delegate (SkinItem x)
            {
                return x.skinDance.namePrefab == DataManager.Instance.GetDanceSkinItem();
            });

            if (hasPrevious)
            {
                uiShopAnim.uiTabs[0].skins.Find(delegate (SkinItem x)
                {
                    return x.skinDance.namePrefab == DataManager.Instance.GetDanceSkinItem();
                }).Button_Hide();
            }

            uiShopAnim.Show_Dance(this, true, true);

            Button_Show(true);
            return;
        }

    }

    /// <summary>
    /// True ticks the tile and hides its pick mark; false does the reverse, the same as
    /// Button_Hide.
    /// </summary>
    public void Button_Show(bool b)
    {
        objPick.SetActive(!b);
        tick.SetActive(b);
    }

    /// <summary>
    /// Unlike Button_Show, leaves the pick mark untouched.
    /// </summary>
    public void ShowTick(bool b)
    {
        tick.SetActive(b);
    }

    public void Button_Hide()
    {
        objPick.SetActive(true);
        tick.SetActive(false);
    }
}
