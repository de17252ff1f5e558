/*
 * Holds the shop's hat rows. Start makes one HatItem per catalog entry, indexes the rows by id in
 * dicHat and keeps the equipped row in hatEquip, which HatItem.Pick reads and replaces. Equip_Hat
 * sets the equipped hat by id.
 */
using System.Collections.Generic;
using DG.Tweening;
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;

public class SkinManager : MonoBehaviour
{
    public static SkinManager Instance;

    [SerializeField]
    private GameObject panelShop;

    [SerializeField]
    private GameObject hatItem;

    [SerializeField]
    private Transform hatContainer;

    public HatItem hatEquip;

    public Dictionary<EnumHat, HatItem> dicHat;

    private bool isLoad;

    private void Awake()
    {
        SkinManager.Instance = this;
    }

    /// <summary>
    /// Makes one shop row per hat of the catalog (LegoData.hats) and keeps the equipped one.
    /// </summary>
    private void Start()
    {
        this.dicHat = new Dictionary<EnumHat, HatItem>();
        foreach (HatData hat in LegoData.Instance.hats)
        {
            HatItem item = Instantiate(this.hatItem, this.hatContainer).GetComponent<HatItem>();
            item.CreateNew(hat, this);
            // A repeated id overwrites the earlier row in dicHat, but both rows stay in the
            // container.
            this.dicHat[hat.id] = item;
            if (hat.isEquip)
                this.hatEquip = item;
        }
    }

    [ContextMenu("Equip_Hat")]
    public void Equip_Hat(EnumHat _id)
    {
        // Every row is unequipped, and each one writes -1 as the saved ID. With EnumHat.Default no
        // hat ends up equipped and -1 stays saved. Any other id must be in dicHat, or the lookup
        // throws KeyNotFoundException.
        foreach (KeyValuePair<EnumHat, HatItem> keyValuePair in this.dicHat)
        {
            keyValuePair.Value.UnEquip();
        }
        this.hatEquip = null;
        if (_id != EnumHat.Default)
        {
            this.hatEquip = this.dicHat[_id];
            this.hatEquip.Hat_Equip();
        }
    }
}
