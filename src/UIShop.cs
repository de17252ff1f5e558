using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class UIShop : MonoBehaviour
{
    [SerializeField] private Text txtPrice;
    [SerializeField] private GameObject btnUnlock;
    [SerializeField] private GameObject btnAdsUnlock;
    [SerializeField] private GameObject uiSkin;
    [SerializeField] private GameObject uiHome;
    [SerializeField] private GameObject txt;
    /// <summary>
    /// Public so other scripts can fade or block the unlock controls through its alpha and
    /// interactable flags.
    /// </summary>
    public CanvasGroup grUnlock;

    [SerializeField] private List<PlayerSkin> texturePlayer;
    [SerializeField] private List<Transform> skinContainers;
    [SerializeField] private List<GameObject> listDots;
    [SerializeField] private GameObject skinItem;

    /// <summary>
    /// Holds at most one SkinItem per Skin_Type; Dictionary.Add with a key already present throws,
    /// while the indexer overwrites.
    /// </summary>
    private Dictionary<Skin_Type, SkinItem> dicSkin;
    private SkinItem skinPicked;
    private SkinItem skinPickedDefault;
    private PlayerSkin skinDefault;

    public List<int> priceRandom;
    public int curTab = 0;

    public GameObject btnNext;
    public GameObject btnPrev;
    public RectTransform contentContainer;

    private bool _isFistShow;

    public List<UITab> uiTabs => skinContainers.ConvertAll(x => new UITab { container = x });

    // The page that ShopAutoRefresh scrolls: the marker of the shown item, the items, and the one shown.
    public GameObject isShowCurr;
    public UIItem uiItem;
    public int current;

    /// <summary>
    /// Builds one tile per catalog skin, the catalog split over the tabs in its order, and dresses the runner in the worn skin.
    /// </summary>
    public void StartShop()
    {
        dicSkin = new Dictionary<Skin_Type, SkinItem>();
        for (int i = 0; i < texturePlayer.Count; i++)
        {
            int tab = i * skinContainers.Count / texturePlayer.Count;
            SkinItem item = Instantiate(skinItem, skinContainers[tab]).GetComponent<SkinItem>();
            item.name = texturePlayer[i].skinType.ToString();
            item.CreateNew(texturePlayer[i], this, null, tab);
            dicSkin[texturePlayer[i].skinType] = item;
        }
        Refresh();
        GameManager.Instance.SetLevelCharacterSkin();
    }

    /// <summary>
    /// Redraws the ticks of every tab from the saved skins.
    /// </summary>
    public void Refresh()
    {
        uiTabs.ForEach(x => x.LoadTabs());
    }

    /// <summary>
    /// Called by the weapon and dance shops after their choice changed; the result only lets them discard it.
    /// </summary>
    public bool RefreshStateUnlocked()
    {
        Refresh();
        return true;
    }

    public void GetCurTab()
    {
        SetTab(curTab);
    }

    /// <summary>
    /// An owned skin is worn and loaded on the player; one not owned shows its price and the unlock button.
    /// </summary>
    public void Show_Skin(SkinItem _skinItem, bool showTick = true, bool isUse = false, bool isRoll = false)
    {
        skinPicked = _skinItem;
        PlayerSkin skin = _skinItem.skin;
        bool owned = Owned(skin);
        txtPrice.text = skin.cost.ToString();
        btnUnlock.SetActive(!owned);
        btnAdsUnlock.SetActive(!owned);
        if (!owned)
            return;
        DataManager.Instance.Wear_Skin(skin);
        if (GameManager.Instance.player != null)
            GameManager.Instance.player.Skin_Load(DataManager.Instance.Get_Skin(skin.skinType));
        if (showTick)
            Refresh();
    }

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
    /// Buys the picked skin for its cost (SkinItem.Unlock takes the gold); too little gold buys nothing.
    /// </summary>
    public void Button_Buy_Gold()
    {
        if (skinPicked == null || DataManager.Instance.playerData.gold < skinPicked.skin.cost)
        {
            SoundController.PlaySoundEffect(SoundController.Instance.UI_Error);
            return;
        }
        SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
        skinPicked.Unlock();
        Skin_Unlock();
    }

    public void Button_Buy_Ads()
    {
        SoundController.PlaySoundEffect(SoundController.Instance.UI_Click);
        MaxSdkManager.ins.ShowVideo(AddCoin, null, "UnlockSkin");
    }

    /// <summary>
    /// The rewarded ad's reward: the picked skin, without gold.
    /// </summary>
    public void AddCoin()
    {
        Skin_Unlock();
    }

    /// <summary>
    /// Unlocks and wears one skin not yet owned, chosen at random.
    /// </summary>
    public void UnLockRandom()
    {
        List<SkinItem> locked = new List<SkinItem>(dicSkin.Values).FindAll(x => !Owned(x.skin));
        if (locked.Count == 0)
            return;
        skinPicked = locked[Random.Range(0, locked.Count)];
        Skin_Unlock();
    }

    private void SetBtnUnlockRandomStage()
    {
    }

    /// <summary>
    /// As an iterator this does nothing when called directly and must be started with
    /// StartCoroutine; it waits one frame, then ends.
    /// </summary>
    private IEnumerator ChooseRandom()
    {
        yield return null;
    }

    private void Skin_Unlock()
    {
        if (!Owned(skinPicked.skin))
            DataManager.Instance.Game_Add_Skin(skinPicked.skin);
        Show_Skin(skinPicked);
    }

    /// <summary>
    /// The ContextMenu attribute lets Next be run from this component's context menu in the Unity
    /// Editor without entering Play mode.
    /// </summary>
    [ContextMenu("Next")]
    public void Next()
    {
        NextTab();
    }

    public void NextTab()
    {
        SetTab(Mathf.Min(curTab + 1, skinContainers.Count - 1));
    }

    public void PrevTab()
    {
        SetTab(Mathf.Max(curTab - 1, 0));
    }

    /// <summary>
    /// Shows only the chosen tab and highlights its dot.
    /// </summary>
    public void SetTab(int tab)
    {
        curTab = tab;
        btnPrev.SetActive(curTab > 0);
        btnNext.SetActive(curTab != skinContainers.Count - 1);
        for (int i = 0; i < skinContainers.Count; i++)
        {
            skinContainers[i].gameObject.SetActive(i == tab);
            listDots[i].transform.localScale = i == tab ? new Vector3(1.2f, 1.2f, 1.2f) : Vector3.one;
            listDots[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, i == tab ? 1f : 0.2f);
        }
    }

    /// <summary>
    /// Opens the tab that holds the worn skin (the first tab when none is worn).
    /// </summary>
    private void OpenFirstTabSkin()
    {
        PlayerSkin worn = DataManager.Instance.playerData.skins.Find(x => x.isWearing);
        int index = worn == null ? 0 : Mathf.Max(0, texturePlayer.FindIndex(x => x.skinType == worn.skinType));
        SetTab(index * skinContainers.Count / texturePlayer.Count);
    }

    public void OnRefreshBoard()
    {
        RefreshShopOpen();
        RefreshShop();
    }

    public void RefreshShop()
    {
        Refresh();
    }

    public void RefreshShopOpen()
    {
        OpenFirstTabSkin();
    }

    private bool Owned(PlayerSkin skin)
    {
        return DataManager.Instance.playerData.skins.Exists(x => x.skinType == skin.skinType);
    }
}
